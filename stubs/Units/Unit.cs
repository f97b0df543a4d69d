// Stand-in for the modelling program's Unit type (host framework, not part of this library).
// Each unit names its UnitsNet unit, and UnitsNet does the conversions.
using System;
using UnitsNet;
using UnitsNet.Units;

namespace Syrofen.Support.Units
{
    public enum UnitSystem
    {
        Si,
        UsCustomary,
    }

    /// <summary>
    /// A unit of measure, as the host displays it.
    /// </summary>
    public class Unit
    {
        #region Static Units

        public static readonly Unit Feet = new Unit(UnitConversionManager.UnitIndex.Feet, LengthUnit.Foot, UnitSystem.UsCustomary);
        public static readonly Unit PSI = new Unit(UnitConversionManager.UnitIndex.PSI, PressureUnit.PoundForcePerSquareInch, UnitSystem.UsCustomary);
        public static readonly Unit FeetOfH2O = new Unit(UnitConversionManager.UnitIndex.FeetOfWater, PressureUnit.FootOfHead, UnitSystem.UsCustomary);
        public static readonly Unit CubicFeet = new Unit(UnitConversionManager.UnitIndex.CubicFeet, VolumeUnit.CubicFoot, UnitSystem.UsCustomary);
        public static readonly Unit CFS = new Unit(UnitConversionManager.UnitIndex.CubicFeetPerSecond, VolumeFlowUnit.CubicFootPerSecond, UnitSystem.UsCustomary);
        public static readonly Unit VelocityFeetPerSecond = new Unit(UnitConversionManager.UnitIndex.FeetPerSecond, SpeedUnit.FootPerSecond, UnitSystem.UsCustomary);
        public static readonly Unit PercentPercent = new Unit(0, RatioUnit.Percent, UnitSystem.UsCustomary);

        #endregion Static Units

        #region Fields

        private readonly UnitConversionManager.UnitIndex m_Index;
        private readonly Enum m_QuantityUnit;
        private readonly UnitSystem m_UnitSystem;

        #endregion Fields

        /// <param name="index">The host's index of the unit.</param>
        /// <param name="quantityUnit">The UnitsNet unit, such as LengthUnit.Meter.</param>
        /// <param name="unitSystem">The unit system the unit belongs to.</param>
        public Unit(UnitConversionManager.UnitIndex index, Enum quantityUnit, UnitSystem unitSystem)
        {
            m_Index = index;
            m_QuantityUnit = quantityUnit;
            m_UnitSystem = unitSystem;
        }

        #region Properties

        public UnitSystem UnitSystem
        {
            get { return m_UnitSystem; }
        }

        internal UnitConversionManager.UnitIndex Index
        {
            get { return m_Index; }
        }

        #endregion Properties

        /// <summary>
        /// Converts a value given in the unit <paramref name="from"/> to this unit.
        /// </summary>
        public double ConvertFrom(double value, Unit from)
        {
            return UnitConverter.Convert(value, from.m_QuantityUnit, m_QuantityUnit);
        }
    }
}
