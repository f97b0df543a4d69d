/*
 * Builds HammerUnitManager instances through TestHost.UnitManager, where the unit on the
 * coordinate formatter picks the unit system: feet give US and metres give SI. Every other
 * formatter shows that same unit unless a test names another. The tests check the system, the unit
 * count, the index, precision and notation given per category, and the index of the unit each
 * category's formatter displays, with its fallbacks. They also check conversions from display
 * values into storage units, which are feet-based for lengths and diameters.
 */
using System.Collections.Generic;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Support.Units;
using UnitsNet.Units;
using Xunit;

namespace Syrofen.Calculations.Hammer.Tests
{
    /// <summary>
    /// Job 6: units, from the host's numeric formatters.
    /// </summary>
    public class HammerUnitManagerTests
    {
        [Fact]
        public void MetresOnTheCoordinateFormatterMeanSIAndLengthsAreStoredInFeet()
        {
            HammerUnitManager unitManager = TestHost.UnitManager(TestHost.Meters);

            Assert.Equal(HammerUnitSystem.SI, unitManager.CurrentSystem);
            // The float and double overloads give the same conversion, 10 m to 32.8084 ft,
            // compared to four and six places.
            Assert.Equal(32.8084f, unitManager.ConvertToStorageUnitValue(HammerUnitCategory.Length, 10.0f), 4);
            Assert.Equal(32.808399, unitManager.ConvertToStorageUnitValue(HammerUnitCategory.Length, 10.0), 6);
        }

        [Fact]
        public void GetHammerUnitGivesTheSystemsIndexAndTheFormattersPrecision()
        {
            HammerUnitManager us = TestHost.UnitManager(Unit.Feet);
            HammerUnitManager si = TestHost.UnitManager(TestHost.Meters);

            Assert.Equal(HammerUnitSystem.US, us.CurrentSystem);
            // The HOF unit section also holds 21 units for the US manager that TestHost.Reader
            // builds.
            Assert.Equal(21, us.GetUnitCount());
            HammerFlexUnit flow = si.GetHammerUnit(HammerUnitCategory.Flow);
            // SI flow is unit index 5, with the four places TestHost gives the flow formatter and
            // fixed notation from its "f" format; the US flow unit is index 1.
            Assert.Equal(new object[] { 5, 4, false }, new object[] { flow.HammerUnitIndex, flow.Precision, flow.UseScientificNotation });
            Assert.Equal(1, us.GetHammerUnit(HammerUnitCategory.Flow).HammerUnitIndex);
            // The "none" formatter uses the "e" format, so NoUnit reports scientific notation.
            Assert.True(us.GetHammerUnit(HammerUnitCategory.NoUnit).UseScientificNotation);

            // Index 10 is the category that has no formatter: three places, no scientific notation.
            HammerFlexUnit roughness = us.GetHammerUnit(10);
            Assert.Equal(new object[] { HammerUnitCategory.PipeDiameter_RoughnessHeight, 3, false },
                new object[] { roughness.HammerUnitDimension, roughness.Precision, roughness.UseScientificNotation });
        }

        [Fact]
        public void GetCurrentHammerUnitIndexFollowsTheDisplayUnitAndFallsBackToTheSystemDefault()
        {
            Unit centimeters = new Unit(UnitConversionManager.UnitIndex.Centimeters, LengthUnit.Centimeter, UnitSystem.Si);
            Unit liters = new Unit(UnitConversionManager.UnitIndex.Liters, VolumeUnit.Liter, UnitSystem.Si);
            HammerUnitManager unitManager = TestHost.UnitManager(TestHost.Meters,
                new Dictionary<string, Unit> { { "length", centimeters }, { "pressure", Unit.PSI }, { "velocity", liters } });

            // Centimetres on the length formatter give index 2, and elevation, which shows the
            // coordinate unit (metres), gives 1. Velocity's formatter shows litres, which is not a
            // velocity, so it falls back to the SI default velocity unit. SpecificSpeed has no
            // formatter key and gives 0.
            Assert.Equal(2, unitManager.GetCurrentHammerUnitIndex(HammerUnitCategory.Length));
            Assert.Equal(1, unitManager.GetCurrentHammerUnitIndex(HammerUnitCategory.Elevation));
            Assert.Equal(unitManager.GetHammerUnit(HammerUnitCategory.Velocity).HammerUnitIndex, unitManager.GetCurrentHammerUnitIndex(HammerUnitCategory.Velocity));
            Assert.Equal(0, unitManager.GetCurrentHammerUnitIndex(HammerUnitCategory.SpecificSpeed));
        }

        [Fact]
        public void StorageConversionsByCategoryAndSystem()
        {
            HammerUnitManager us = TestHost.UnitManager(Unit.Feet);
            HammerUnitManager si = TestHost.UnitManager(TestHost.Meters);

            // US diameters are divided by 12 (6 → 0.5) and SI diameters by 304.8 (304.8 → 1). SI
            // flow is multiplied by 35.314663, and an SI force of 100 becomes 22.4809. US flow and
            // SI area pass through unchanged.
            Assert.Equal(0.5f, us.ConvertToStorageUnitValue(HammerUnitCategory.Diameter, 6f), 5);
            Assert.Equal(0.5, us.ConvertToStorageUnitValue(HammerUnitCategory.Diameter, 6.0), 6);
            Assert.Equal(10f, us.ConvertToStorageUnitValue(HammerUnitCategory.Flow, 10f));
            Assert.Equal(1.0f, si.ConvertToStorageUnitValue(HammerUnitCategory.Diameter, 304.8f), 3);
            Assert.Equal(35.314663f, si.ConvertToStorageUnitValue(HammerUnitCategory.Flow, 1f), 4);
            Assert.Equal(22.4809f, si.ConvertToStorageUnitValue(HammerUnitCategory.Force, 100f), 3);
            Assert.Equal(7f, si.ConvertToStorageUnitValue(HammerUnitCategory.Area, 7f));
            // With these inputs, the pressure-head conversion gives 1 in both systems, to five
            // places.
            Assert.Equal(1f, us.ConvertPressureHeadToStorageUnitValue(2.3066587f, 1f), 5);
            Assert.Equal(1f, si.ConvertPressureHeadToStorageUnitValue(0.70306975f, 1f), 5);
        }
    }
}
