// Stand-in for the solver integration layer's UnitSystemOptions (host framework, not part of this
// library): the units the engine results are held in, which are the reader's storage units.
using Syrofen.Support.Units;
using UnitsNet.Units;

namespace Syrofen.Idaho.HAMMER.Integration.ResultImporter
{
    public class UnitSystemOptions
    {
        private static readonly Unit DecimalFraction = new Unit(0, RatioUnit.DecimalFraction, UnitSystem.UsCustomary);

        public Unit GetHeadUnit()
        {
            return Unit.Feet;
        }

        public Unit GetPressureUnit()
        {
            return Unit.PSI;
        }

        public Unit GetVolumeUnit()
        {
            return Unit.CubicFeet;
        }

        public Unit GetFlowUnit()
        {
            return Unit.CFS;
        }

        public Unit GetVelocityUnit()
        {
            return Unit.VelocityFeetPerSecond;
        }

        /// <summary>
        /// Percents are held as decimal fractions (0.05 for 5 %).
        /// </summary>
        public Unit GetPercentUnit()
        {
            return DecimalFraction;
        }
    }
}
