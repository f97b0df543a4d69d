using Syrofen.Calculations.Hammer.Support;
using Syrofen.Support.Units;
using Xunit;

namespace Syrofen.Calculations.Hammer.Tests
{
    public class HammerUnitManagerTests
    {
        [Fact]
        public void MetresOnTheCoordinateFormatterMeanSIAndLengthsAreStoredInFeet()
        {
            HammerUnitManager unitManager = TestHost.UnitManager(TestHost.Meters);

            Assert.Equal(HammerUnitSystem.SI, unitManager.CurrentSystem);
            Assert.Equal(32.8084f, unitManager.ConvertToStorageUnitValue(HammerUnitCategory.Length, 10.0f), 4);
            Assert.Equal(32.808399, unitManager.ConvertToStorageUnitValue(HammerUnitCategory.Length, 10.0), 6);
        }
    }
}
