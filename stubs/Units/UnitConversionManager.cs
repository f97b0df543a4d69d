// Stand-in for the modelling program's unit conversion manager (host framework, not part of this
// library): it tells which unit a Unit is.
namespace Syrofen.Support.Units
{
    public class UnitConversionManager
    {
        /// <summary>
        /// The units the host can display. Zero names no unit.
        /// </summary>
        public enum UnitIndex
        {
            AcreFeet = 1,
            Atmospheres = 2,
            Bars = 3,
            BestMetricDischargeCoefficient = 4,
            BestMetricPerPressureDrop = 5,
            Centimeters = 6,
            Cfm = 7,
            CubicFeet = 8,
            CubicFeetPerDay = 9,
            CubicFeetPerHour = 10,
            CubicFeetPerMinute = 11,
            CubicFeetPerSecond = 12,
            CubicFootPerSecondNonStandard = 13,
            CubicMeters = 14,
            CubicMetersPerDay = 15,
            CubicMetersPerHour = 16,
            CubicMetersPerSecond = 17,
            Feet = 18,
            FeetOfWater = 19,
            FeetPerSecond = 20,
            GPM = 21,
            Gallons = 22,
            GallonsPerDay = 23,
            GallonsPerHour = 24,
            GallonsPerSecond = 25,
            HectoCubicFeet = 26,
            Hectoliters = 27,
            ImperialGallons = 28,
            ImperialGallonsPerDay = 29,
            ImperialGallonsPerHour = 30,
            ImperialGallonsPerMinute = 31,
            ImperialGallonsPerSecond = 32,
            Inches = 33,
            KG = 34,
            KN = 35,
            KilogramsPerSquareCentimeter = 36,
            KilolitersPerDay = 37,
            KilolitersPerHour = 38,
            KilolitersPerSecond = 39,
            Kilometers = 40,
            Kilopascals = 41,
            LBF_FT = 42,
            LBS = 43,
            LBS_Inch = 44,
            Liters = 45,
            LitersPerDay = 46,
            LitersPerHour = 47,
            LitersPerMinute = 48,
            LitersPerSecond = 49,
            MegalitersPerDay = 50,
            MegalitersPerMinute = 51,
            Megapascals = 52,
            Meters = 53,
            MetersPerSecond = 54,
            Miles = 55,
            Milliliters = 56,
            Millimeters = 57,
            MillionGallons = 58,
            MillionGallonsPerDay = 59,
            MillionImperialGallons = 60,
            MillionLitersPerDay = 61,
            MillionUsGallons = 62,
            MillionUsgallonsPerDay = 63,
            N = 64,
            NEWTON_METER_SQUARED = 65,
            N_M = 66,
            N_METERS = 67,
            NauticalMiles = 68,
            NewtonsPerSquareMeter = 69,
            POUNDS_PER_SQUARE_INCH = 70,
            POUND_FOOT_SQUARED = 71,
            PSI = 72,
            Pascals = 73,
            PoundsPerSquareFoot = 74,
            PreferredDischargeCoefficient = 75,
            PreferredPerPressureDrop = 76,
            SquareCentimeters = 77,
            SquareFeet = 78,
            SquareInches = 79,
            SquareMeters = 80,
            SquareMillimeters = 81,
            Statute_miles = 82,
            ThousandCubicMeters = 83,
            ThousandImperialGallons = 84,
            Yards = 85,
        }

        private static readonly UnitConversionManager m_Current = new UnitConversionManager();

        public static UnitConversionManager Current
        {
            get { return m_Current; }
        }

        public UnitIndex UnitIndexFor(Unit unit)
        {
            return unit.Index;
        }
    }
}
