/*
 * Reads a dimension's display settings from a map of numeric formatters keyed by name, and
 * converts user-entered values into the US-based units used for storage. The US or SI system is
 * fixed once, at construction, from the unit of the "coordinate" formatter. Each unit category
 * then maps to a formatter name. That formatter gives the decimal digits and scientific-notation
 * flag for a HammerFlexUnit, and its display unit is turned into a small per-category unit index.
 * Conversions scale SI values to feet, cubic feet and pounds. US values pass through, except
 * diameters, which are turned from inches into feet.
 */
using System;
using System.Collections;

using Syrofen.Support.Units;
using Syrofen.Framework.Manager;

namespace Syrofen.Calculations.Hammer.Support
{
    /// <summary>
    /// Holds no state besides the presentation map, the category-to-formatter-name table and the
    /// chosen unit system. Both are set in Initialize and never changed afterwards.
    /// </summary>
    public class HammerUnitManager
    {
        /// <summary>
        /// Double-precision meter-to-feet factor, used only for Length in the double overload of
        /// ConvertToStorageUnitValue. The float form below serves every other meter-based
        /// conversion; for example, 10 m becomes about 32.8084 ft.
        /// </summary>
        public const double METER_TO_FEET_FACTOR_D = 3.2808399;
        public const float METER_TO_FEET_FACTOR = 3.28084f;
        public const float CUBIC_METERS_TO_CUBIC_FEET = 35.314663f;
        public const float NEWTONS_TO_POUNDS = 0.224809f;
        /// <summary>
        /// Used as a divisor in ConvertPressureHeadToStorageUnitValue for the US system; the M_H20
        /// constant below plays the same role for SI.
        /// </summary>
        public const float FT_H20_TO_PSI = 2.3066587f;
        public const float M_H20_TO_PSI = 0.70306975f;

        // US
        private const int SQUARE_FEET = 1;
        /// <summary>
        /// Each of these index constants is a position within a single category's list of units,
        /// not a global id. Equal numbers in different categories, such as SQUARE_FEET and
        /// FEET_PER_SECOND, are unrelated. Within each category the US and SI values differ, so the
        /// index alone tells the two systems apart.
        /// </summary>
        private const int INCHES = 5;
        private const int FEET_PER_SECOND = 1;
        private const int FEET = 5;
        private const int CUBIC_FEET_PER_SECOND = 1;
        private const int POUNDS = 1;
        private const int POUND_FOOT_SQUARED = 1;
        private const int INCHES_ROUGHNESS = 8;
        private const int FEET_OF_HEAD = 11;
        private const int RPM_US_GPM_FEET = 1;
        private const int POUND_INCH = 1;
        private const int POUND_FEET = 2;
        private const int SQUARE_FEET_PER_SECOND = 2;
        private const int CUBIC_FEET = 2;

        // SI
        private const int SQUARE_METERS = 2;
        /// <summary>
        /// SI indices follow the same per-category convention as the US ones above. GetHammerUnit
        /// picks between each US/SI pair according to CurrentSystem.
        /// </summary>
        private const int MILLIMETERS = 1;
        private const int METERS_PER_SECOND = 2;
        private const int METERS = 1;
        private const int CUBIC_METERS_PER_SECOND = 5;
        private const int NEWTONS = 2;
        private const int NEWTON_METER_SQUARED = 2;
        private const int MILLIMETERS_ROUGHNESS = 3;
        private const int METERS_OF_HEAD = 12;
        private const int RPM_CMS_METER = 2;
        private const int NEWTON_MILLIMETERS = 2;
        private const int NEWTON_METERS = 1;
        private const int SQUARE_METERS_PER_SECOND = 1;
        private const int CUBIC_METERS = 9;

        /// <summary>
        /// Keys are formatter name strings and values are NumericFormatter objects. Every lookup
        /// casts the value straight to NumericFormatter, so any formatter name that is used must be
        /// present.
        /// </summary>
        private IDictionary m_NumericalPresentationMap; // Mapping between measurement units and numeric presentation format strings
        /// <summary>
        /// Holds 19 entries. PipeDiameter_RoughnessHeight and SpecificSpeed have no formatter name.
        /// They therefore get default formatting in GetHammerUnit, and GetCurrentHammerUnitIndex
        /// gives 0 for them.
        /// </summary>
        private Hashtable m_HammerUnitToNumericFormatterName; // Maps HammerUnitCategory's to numeric formatter names
        private HammerUnitSystem m_HammerUnitSystem; // Current unit system (currently just US or SI)

        /// <summary>
        /// Re-keys the manager's formatters by LabelKey, so that later lookups can use plain names
        /// such as "length" or "coordinate". Hashtable.Add throws ArgumentException if two
        /// formatters share a LabelKey.
        /// </summary>
        public HammerUnitManager(NumericPresentationManager npm)
        {
            Hashtable ht = new Hashtable(npm.Count);
            foreach (NumericFormatter nf in npm.Elements())
            {
                ht.Add(nf.LabelKey, nf);
            }
            Initialize(ht);
        }

        /// <summary>
        /// The given dictionary is held by reference, not copied. Entries the caller changes later
        /// are therefore seen by later lookups.
        /// </summary>
        public HammerUnitManager(IDictionary numericalPresentationMap)
        {
            Initialize(numericalPresentationMap);
        }

        /// <summary>
        /// Always 21, the length of the fixed category list. Valid indices for GetHammerUnit(int)
        /// are 0 to 20.
        /// </summary>
        public int GetUnitCount()
        {
            return GetOrderedUnitCategories().Length;
        }

        /// <summary>
        /// Builds the unit descriptor for one category from two sources. The unit index is the
        /// system default chosen below, not the user's configured unit. Precision and notation come
        /// from the category's formatter when one is mapped. For example, Diameter under US gives
        /// index 5 (INCHES), and under SI gives index 1 (MILLIMETERS).
        /// </summary>
        public HammerFlexUnit GetHammerUnit(HammerUnitCategory dimension)
        {
            HammerFlexUnit HammerUnit = null;
            // Placeholder only; every case of the switch either assigns the index or throws.
            int HammerUnitIndex = 1;

            // Get currently selected unit in Flextran and convert it to
            // corresponding Hammer unit
            switch (dimension)
            {
                case HammerUnitCategory.Area:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? SQUARE_FEET : SQUARE_METERS;
                    break;
                case HammerUnitCategory.Diameter:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? INCHES : MILLIMETERS;
                    break;
                case HammerUnitCategory.DischargeCoefficient:
                    // The SI discharge-coefficient index is the literal 2. There is no named SI
                    // constant for it.
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? CUBIC_FEET_PER_SECOND : 2;
                    break;
                case HammerUnitCategory.Elevation:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? FEET : METERS;
                    break;
                case HammerUnitCategory.Flow:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? CUBIC_FEET_PER_SECOND : CUBIC_METERS_PER_SECOND;
                    break;
                case HammerUnitCategory.Force:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? POUNDS : NEWTONS;
                    break;
                case HammerUnitCategory.Inertia:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? POUND_FOOT_SQUARED : NEWTON_METER_SQUARED;
                    break;
                case HammerUnitCategory.Length:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? FEET : METERS;
                    break;
                case HammerUnitCategory.PipeDiameter_RoughnessHeight:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? INCHES_ROUGHNESS : MILLIMETERS_ROUGHNESS;
                    break;
                case HammerUnitCategory.Pressure:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? FEET_OF_HEAD : METERS_OF_HEAD;
                    break;
                case HammerUnitCategory.SpecificSpeed:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? RPM_US_GPM_FEET : RPM_CMS_METER;
                    break;
                case HammerUnitCategory.SpringConstant:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? POUND_INCH : NEWTON_MILLIMETERS;
                    break;
                case HammerUnitCategory.Torque:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? POUND_FEET : NEWTON_METERS;
                    break;
                case HammerUnitCategory.Velocity:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? FEET_PER_SECOND : METERS_PER_SECOND;
                    break;
                case HammerUnitCategory.Viscocity:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? SQUARE_FEET_PER_SECOND : SQUARE_METERS_PER_SECOND;
                    break;
                case HammerUnitCategory.Volume:
                    HammerUnitIndex = CurrentSystem == HammerUnitSystem.US ? CUBIC_FEET : CUBIC_METERS;
                    break;
                // These five categories have only one unit choice, so index 1 is returned whatever
                // the system.
                case HammerUnitCategory.Time:
                case HammerUnitCategory.RoughnessFactor:
                case HammerUnitCategory.Degree:
                case HammerUnitCategory.RotationalSpeed:
                case HammerUnitCategory.NoUnit:
                    HammerUnitIndex = 1;
                    break;
                // Every category in GetOrderedUnitCategories is handled above. Only a category
                // outside that list reaches this throw.
                default:
                    throw new NotImplementedException("Unit " + dimension.ToString() + " not handled");
            }

            // Now construct the HammerUnit object, setting decimal place precision and scientific
            // notation preference
            if (m_HammerUnitToNumericFormatterName.Contains(dimension))
            {
                // Assumes the presentation map holds the mapped name. A missing entry casts to
                // null and fails on the member access below. A FormatCode of exactly "e" turns on
                // scientific notation.
                NumericFormatter flexTranNumericFormatter = (NumericFormatter)m_NumericalPresentationMap[(string)m_HammerUnitToNumericFormatterName[dimension]];
                HammerUnit = new HammerFlexUnit(HammerUnitIndex, dimension, flexTranNumericFormatter.DecimalDigits,
                                                  (flexTranNumericFormatter.FormatCode == "e"));
            }
            else
            {
                // Default formatting for categories with no formatter name: 3 decimal places and
                // fixed notation.
                HammerUnit = new HammerFlexUnit(HammerUnitIndex, dimension, 3, false);
            }

            return HammerUnit;
        }

        // Return the index into the array of HammerUnit objects for the HammerUnit object of the given
        // dimension that corresponds to the currently configured FlexTranFormatter (and therefore, the currently
        // configured unit for the given dimension)
        public int GetCurrentHammerUnitIndex(HammerUnitCategory dimension)
        {
            // Zero means "not resolved", both within this method and as its return value.
            int HammerDimensionSettings = 0;

            // Categories with no formatter name return 0 at the end without any lookup.
            if (m_HammerUnitToNumericFormatterName.Contains(dimension))
            {
                NumericFormatter flexTranNumericFormatter = (NumericFormatter)m_NumericalPresentationMap[(string)m_HammerUnitToNumericFormatterName[dimension]];
                // The formatter's display unit is the user's configured unit. It is mapped to this
                // category's index by the Determine helpers below.
                Unit CurrentUnit = flexTranNumericFormatter.DisplayUnit;

                // Categories without a case here (Degree, NoUnit, RoughnessFactor,
                // RotationalSpeed, Time, Viscocity) keep 0. They then take the system default
                // below.
                switch (dimension)
                {
                    case HammerUnitCategory.Area:
                        HammerDimensionSettings = DetermineCurrentHammerAreaUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.Length:
                    case HammerUnitCategory.Diameter:
                    case HammerUnitCategory.Elevation:
                        HammerDimensionSettings = DetermineCurrentHammerLengthUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.Volume:
                        HammerDimensionSettings = DetermineCurrentHammerVolumeUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.Inertia:
                        HammerDimensionSettings = DetermineCurrentHammerInertiaUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.Flow:
                        HammerDimensionSettings = DetermineCurrentHammerFlowUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.Pressure:
                        HammerDimensionSettings = DetermineCurrentHammerPressureUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.Velocity:
                        HammerDimensionSettings = DetermineCurrentHammerVelocityUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.Force:
                        HammerDimensionSettings = DetermineCurrentHammerForceUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.SpringConstant:
                        HammerDimensionSettings = DetermineCurrentHammerSpringConstantUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.DischargeCoefficient:
                        HammerDimensionSettings = DetermineCurrentHammerDischargeCoefficientUnitIndex(CurrentUnit, dimension);
                        break;
                    case HammerUnitCategory.Torque:
                        HammerDimensionSettings = DetermineCurrentHammerTorqueUnitIndex(CurrentUnit, dimension);
                        break;
                }

                // Any unit the helpers do not recognise gives 0 and falls back to the default
                // index for the current system. For example, an unlisted velocity unit under SI
                // yields METERS_PER_SECOND (2).
                if (HammerDimensionSettings <= 0)
                {
                    HammerDimensionSettings = GetHammerUnit(dimension).HammerUnitIndex;
                }


                return HammerDimensionSettings;
            }
            return 0;
        }

        /// <summary>
        /// Positional access in the fixed order of GetOrderedUnitCategories. An index outside 0 to
        /// 20 throws IndexOutOfRangeException from the array access.
        /// </summary>
        public HammerFlexUnit GetHammerUnit(int index)
        {
            HammerUnitCategory[] HammerUnitCategories = GetOrderedUnitCategories();
            return GetHammerUnit(HammerUnitCategories[index]);
        }

        // Convert the given value, in whatever the currently configured unit for the specified dimension is,
        // to the unit that Hammer expects to see in storage
        public float ConvertToStorageUnitValue(HammerUnitCategory dimension, float value)
        {
            // US values are already in storage units except Diameter. SI values are scaled per
            // category, and categories with no case are returned unchanged.
            if (CurrentSystem == HammerUnitSystem.SI)
            {
                switch (dimension)
                {
                    // Lengths are converted from meters to feet
                    case HammerUnitCategory.Length:
                    case HammerUnitCategory.Elevation:
                        // Factor is about 3.28084, so 100 m of length or elevation becomes about
                        // 328.08 ft.
                        value *= METER_TO_FEET_FACTOR;
                        break;

                    // Diameters are converted from millimeters to feet
                    case HammerUnitCategory.Diameter:
                        // The net effect of these three steps is a single multiply by
                        // 0.0032808399, with the divide and multiply by 1/12 cancelling apart from
                        // float rounding. For example, 304.8 mm becomes about 1.0 ft.
                        value *= 0.0032808399f;
                        value /= 1.0f / 12.0f;
                        value *= 1.0f / 12.0f;
                        break;

                    // All velocities are in feet per second
                    case HammerUnitCategory.Velocity:
                        value *= METER_TO_FEET_FACTOR;
                        break;

                    case HammerUnitCategory.Pressure:
                        // Pressure is scaled by the same meter-to-feet factor as lengths. For
                        // example, 10 becomes about 32.81.
                        value *= METER_TO_FEET_FACTOR;
                        break;

                    // All the volumes and flows are in cubic feet
                    case HammerUnitCategory.Volume:
                    case HammerUnitCategory.Flow:
                        // Factor is about 35.3147, so 2 cubic meters (or cubic meters per second)
                        // becomes about 70.63.
                        value *= CUBIC_METERS_TO_CUBIC_FEET;
                        break;

                    case HammerUnitCategory.Inertia:
                        // Inertia, Area, SpringConstant and Time fall through with no scaling,
                        // even in SI.
                        break;

                    // Forces are converted from newtons to pounds
                    case HammerUnitCategory.Force:
                        // Factor is 0.224809, so 100 N becomes about 22.48 lbf.
                        value *= NEWTONS_TO_POUNDS;
                        break;

                    // areas 
                    case HammerUnitCategory.Area:
                        break;

                    // spring constant
                    case HammerUnitCategory.SpringConstant:
                        break;

                    // time
                    case HammerUnitCategory.Time:
                        break;
                }
            }
            else
            {
                // In US mode diameters are entered in inches and stored in feet. For example, 6
                // becomes 0.5.
                if (dimension == HammerUnitCategory.Diameter)
                    value *= 1.0f / 12.0f;
            }
            // Categories not handled above, in either system, come back unchanged.
            return value;
        }
        // Convert the given value, in whatever the currently configured unit for the specified dimension is,
        // to the unit that Hammer expects to see in storage
        public double ConvertToStorageUnitValue(HammerUnitCategory dimension, double value)
        {
            // Only SI Length uses the double-precision factor. Every other SI category goes
            // through the float overload, so those results carry float precision. For example, SI
            // Elevation is narrowed to float and widened back.
            if (CurrentSystem == HammerUnitSystem.SI)
            {
                // Lengths are converted from meters to feet
                if (dimension == HammerUnitCategory.Length)
                    value *= METER_TO_FEET_FACTOR_D;
                else
                    value = (double)ConvertToStorageUnitValue(dimension, (float)value);
            }
            // In US mode diameters are stored in feet, as in the float overload.
            else if (dimension == HammerUnitCategory.Diameter)
                value *= 1.0 / 12.0;
            // In US mode, categories other than Diameter are returned unchanged.
            return value;
        }

        // Initialize the unit manager, flextran-style
        private void Initialize(IDictionary numericalPresentationMap)
        {
            // Must run first, because the system check below reads the field that this call
            // assigns.
            InitializeUnitMap(numericalPresentationMap);

            // Hammer currently only recognizes US and SI systems - if the configured system
            // isn't SI, we'll assume its US
            m_HammerUnitSystem = HammerUnitSystem.US;
            // The check uses the parameter but the read uses the field. Both refer to the same
            // dictionary at this point, since InitializeUnitMap has just stored it.
            if (numericalPresentationMap.Contains("coordinate"))
            {
                // Only the "coordinate" formatter decides the system. When that key is missing, or
                // its unit system is not Si, the result is US.
                NumericFormatter nf = (NumericFormatter)m_NumericalPresentationMap["coordinate"];
                if (nf.DisplayUnit.UnitSystem == UnitSystem.Si)
                    m_HammerUnitSystem = HammerUnitSystem.SI;
            }
        }

        private void InitializeUnitMap(IDictionary numericalPresentationMap)
        {
            // The map is stored as given; later lookups see changes the caller makes to it.
            m_NumericalPresentationMap = numericalPresentationMap;

            // A fresh table on each call. Its names are the keys that GetHammerUnit and
            // GetCurrentHammerUnitIndex look up in the presentation map.
            m_HammerUnitToNumericFormatterName = new Hashtable();
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Area, "area");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.DischargeCoefficient, "dischargeperpressuredrop");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Degree, "angle");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Diameter, "diameter");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Elevation, "elevation");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Flow, "flow");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Force, "force");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Inertia, "inertia");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Length, "length");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.NoUnit, "none");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.RoughnessFactor, "roughness_absolute");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Pressure, "pressure");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.RotationalSpeed, "rotationalfrequency");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.SpringConstant, "springconstant");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Time, "time_short");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Torque, "torque");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Velocity, "velocity");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Viscocity, "kinematicviscosity");
            m_HammerUnitToNumericFormatterName.Add(HammerUnitCategory.Volume, "volumeunit");
        }

        /// <summary>
        /// Defines the external order used by GetHammerUnit(int) and GetUnitCount. The array is
        /// rebuilt on each call, so callers cannot change the shared order. Reordering it shifts
        /// the meaning of every index held by callers.
        /// </summary>
        private HammerUnitCategory[] GetOrderedUnitCategories()
        {
            HammerUnitCategory[] HammerUnitCategories = new HammerUnitCategory[]{ HammerUnitCategory.Area, HammerUnitCategory.DischargeCoefficient, HammerUnitCategory.Degree,
		 HammerUnitCategory.Diameter, HammerUnitCategory.Elevation, HammerUnitCategory.Flow, HammerUnitCategory.Force, 
		HammerUnitCategory.Inertia, HammerUnitCategory.Length, HammerUnitCategory.NoUnit, HammerUnitCategory.PipeDiameter_RoughnessHeight, 
			HammerUnitCategory.Pressure,  HammerUnitCategory.RotationalSpeed, 
			HammerUnitCategory.RoughnessFactor, HammerUnitCategory.SpecificSpeed, HammerUnitCategory.SpringConstant, 
		HammerUnitCategory.Time, HammerUnitCategory.Torque, HammerUnitCategory.Velocity, HammerUnitCategory.Viscocity, HammerUnitCategory.Volume };
            return HammerUnitCategories;
        }


        /// <summary>
        /// Each Determine helper maps the UnitIndex that UnitConversionManager assigns to the
        /// configured unit onto this category's index. They return 0 for any unit they do not list,
        /// and the caller then falls back to the system default.
        /// </summary>
        private int DetermineCurrentHammerAreaUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.SquareFeet:
                    return SQUARE_FEET;
                case UnitConversionManager.UnitIndex.SquareMeters:
                    return SQUARE_METERS;
                case UnitConversionManager.UnitIndex.SquareMillimeters:
                    return 3;
                case UnitConversionManager.UnitIndex.SquareInches:
                    return 4;
                case UnitConversionManager.UnitIndex.SquareCentimeters:
                    return 5;
            }
            return 0;
        }

        /// <summary>
        /// Shared by Length, Diameter and Elevation, so all three use one index table. Miles and
        /// statute miles both map to 7, inches return INCHES_ROUGHNESS (8), and feet return FEET
        /// (5).
        /// </summary>
        private int DetermineCurrentHammerLengthUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.Meters:
                    return METERS;
                case UnitConversionManager.UnitIndex.Centimeters:
                    return 2;
                case UnitConversionManager.UnitIndex.Millimeters:
                    return 3;
                case UnitConversionManager.UnitIndex.Kilometers:
                    return 4;
                case UnitConversionManager.UnitIndex.Feet:
                    return FEET;
                case UnitConversionManager.UnitIndex.Miles:
                    return 7;
                case UnitConversionManager.UnitIndex.Statute_miles:
                    return 7;
                case UnitConversionManager.UnitIndex.Inches:
                    return INCHES_ROUGHNESS;
                case UnitConversionManager.UnitIndex.Yards:
                    return 9;
                case UnitConversionManager.UnitIndex.NauticalMiles:
                    return 10;
            }
            return 0;
        }

        /// <summary>
        /// Cubic feet give CUBIC_FEET (2) and cubic meters give CUBIC_METERS (9). Indices 11 and 14
        /// are not produced by any listed unit.
        /// </summary>
        private int DetermineCurrentHammerVolumeUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.Gallons:
                    return 1;
                case UnitConversionManager.UnitIndex.CubicFeet:
                    return CUBIC_FEET;
                case UnitConversionManager.UnitIndex.AcreFeet:
                    return 3;
                case UnitConversionManager.UnitIndex.Milliliters:
                    return 4;
                case UnitConversionManager.UnitIndex.Liters:
                    return 5;
                case UnitConversionManager.UnitIndex.ImperialGallons:
                    return 6;
                case UnitConversionManager.UnitIndex.MillionGallons:
                    return 7;
                case UnitConversionManager.UnitIndex.MillionUsGallons:
                    return 8;
                case UnitConversionManager.UnitIndex.CubicMeters:
                    return CUBIC_METERS;
                case UnitConversionManager.UnitIndex.Hectoliters:
                    return 10;
                case UnitConversionManager.UnitIndex.ThousandImperialGallons:
                    return 12;
                case UnitConversionManager.UnitIndex.MillionImperialGallons:
                    return 13;
                case UnitConversionManager.UnitIndex.HectoCubicFeet:
                    return 15;
                case UnitConversionManager.UnitIndex.ThousandCubicMeters:
                    return 16;
            }
            return 0;
        }
        /// <summary>
        /// Only two inertia units are recognised; any other gives 0.
        /// </summary>
        private int DetermineCurrentHammerInertiaUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.POUND_FOOT_SQUARED:
                    return POUND_FOOT_SQUARED;
                case UnitConversionManager.UnitIndex.NEWTON_METER_SQUARED:
                    return NEWTON_METER_SQUARED;
            }
            return 0;
        }

        /// <summary>
        /// Both PSI forms map to 1 through the POUNDS constant; feet of water maps to 8. Neither
        /// equals FEET_OF_HEAD (11) or METERS_OF_HEAD (12), which are the system defaults used when
        /// this returns 0.
        /// </summary>
        private int DetermineCurrentHammerPressureUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.POUNDS_PER_SQUARE_INCH:
                case UnitConversionManager.UnitIndex.PSI:
                    return POUNDS;
                case UnitConversionManager.UnitIndex.Kilopascals:
                    return 2;
                case UnitConversionManager.UnitIndex.Pascals:
                    return 3;
                case UnitConversionManager.UnitIndex.NewtonsPerSquareMeter:
                    return 4;
                case UnitConversionManager.UnitIndex.Megapascals:
                    return 5;
                case UnitConversionManager.UnitIndex.PoundsPerSquareFoot:
                    return 6;
                case UnitConversionManager.UnitIndex.KilogramsPerSquareCentimeter:
                    return 7;
                case UnitConversionManager.UnitIndex.FeetOfWater:
                    return 8;
                case UnitConversionManager.UnitIndex.Bars:
                    return 9;
                case UnitConversionManager.UnitIndex.Atmospheres:
                    return 10;
            }
            return 0;
        }
        /// <summary>
        /// Only feet per second and meters per second are recognised; other velocity units fall
        /// back to the system default.
        /// </summary>
        private int DetermineCurrentHammerVelocityUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.FeetPerSecond:
                    return FEET_PER_SECOND;
                case UnitConversionManager.UnitIndex.MetersPerSecond:
                    return METERS_PER_SECOND;
            }
            return 0;
        }

        /// <summary>
        /// Some pairs of units share one index: the two cubic-feet-per-second forms, the two
        /// per-minute cubic-feet forms, liters and kiloliters per second, and liters per minute
        /// with megaliters per minute. Several numbers, such as 3, 7, 9, 13, 16, 19 and 23, are not
        /// returned for any listed unit.
        /// </summary>
        private int DetermineCurrentHammerFlowUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.CubicFeetPerSecond:
                case UnitConversionManager.UnitIndex.CubicFootPerSecondNonStandard:
                    return CUBIC_FEET_PER_SECOND;
                case UnitConversionManager.UnitIndex.CubicFeetPerMinute:
                case UnitConversionManager.UnitIndex.Cfm:
                    return 2;
                case UnitConversionManager.UnitIndex.CubicFeetPerHour:
                    return 4;
                case UnitConversionManager.UnitIndex.CubicMetersPerSecond:
                    return CUBIC_METERS_PER_SECOND;
                case UnitConversionManager.UnitIndex.CubicMetersPerHour:
                    return 6;
                case UnitConversionManager.UnitIndex.CubicMetersPerDay:
                    return 8;
                case UnitConversionManager.UnitIndex.GallonsPerSecond:
                    return 10;
                case UnitConversionManager.UnitIndex.GPM:
                    return 11;
                case UnitConversionManager.UnitIndex.GallonsPerHour:
                    return 12;
                case UnitConversionManager.UnitIndex.GallonsPerDay:
                    return 14;
                case UnitConversionManager.UnitIndex.MillionGallonsPerDay:
                    return 15;
                case UnitConversionManager.UnitIndex.ImperialGallonsPerSecond:
                    return 17;
                case UnitConversionManager.UnitIndex.ImperialGallonsPerMinute:
                    return 18;
                case UnitConversionManager.UnitIndex.ImperialGallonsPerHour:
                    return 20;
                case UnitConversionManager.UnitIndex.ImperialGallonsPerDay:
                    return 21;
                case UnitConversionManager.UnitIndex.LitersPerSecond:
                case UnitConversionManager.UnitIndex.KilolitersPerSecond:
                    return 22;
                case UnitConversionManager.UnitIndex.LitersPerMinute:
                case UnitConversionManager.UnitIndex.MegalitersPerMinute:
                    return 24;
                case UnitConversionManager.UnitIndex.LitersPerHour:
                    return 25;
                case UnitConversionManager.UnitIndex.KilolitersPerDay:
                    return 26;
                case UnitConversionManager.UnitIndex.KilolitersPerHour:
                    return 27;
                case UnitConversionManager.UnitIndex.LitersPerDay:
                    return 28;
                case UnitConversionManager.UnitIndex.MillionUsgallonsPerDay:
                    return 29;
                case UnitConversionManager.UnitIndex.CubicFeetPerDay:
                    return 30;
                case UnitConversionManager.UnitIndex.MillionLitersPerDay:
                case UnitConversionManager.UnitIndex.MegalitersPerDay:
                    return 31;
            }
            return 0;
        }
        
        /// <summary>
        /// Pounds give 1 and newtons give 2, the same values as the system defaults; KG and KN give
        /// 3 and 4.
        /// </summary>
        private int DetermineCurrentHammerForceUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.LBS:
                    return POUNDS;
                case UnitConversionManager.UnitIndex.N:
                    return NEWTONS;
                case UnitConversionManager.UnitIndex.KG:
                    return 3;
                case UnitConversionManager.UnitIndex.KN:
                    return 4;
            }
            return 0;
        }
        /// <summary>
        /// UnitIndex N_M maps to NEWTON_MILLIMETERS (2), and pound-inch maps to 1.
        /// </summary>
        private int DetermineCurrentHammerSpringConstantUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.LBS_Inch:
                    return POUND_INCH;
                case UnitConversionManager.UnitIndex.N_M: 
                    return NEWTON_MILLIMETERS;
            }
            return 0;
        }
        /// <summary>
        /// Note the order within this category: newton-meters map to 1 and pound-feet to 2.
        /// </summary>
        private int DetermineCurrentHammerTorqueUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.N_METERS: return NEWTON_METERS;
                case UnitConversionManager.UnitIndex.LBF_FT: return POUND_FEET;
            }
            return 0;
        }
        /// <summary>
        /// The first preferred form reuses CUBIC_FEET_PER_SECOND (1) as its index; the remaining
        /// forms take 2 to 4.
        /// </summary>
        private int DetermineCurrentHammerDischargeCoefficientUnitIndex(Unit currentUnit, HammerUnitCategory dimension)
        {
            switch (UnitConversionManager.Current.UnitIndexFor(currentUnit))
            {
                case UnitConversionManager.UnitIndex.PreferredDischargeCoefficient:
                    return CUBIC_FEET_PER_SECOND;
                case UnitConversionManager.UnitIndex.PreferredPerPressureDrop:
                    return 2;
                case UnitConversionManager.UnitIndex.BestMetricDischargeCoefficient:
                    return 3;
                case UnitConversionManager.UnitIndex.BestMetricPerPressureDrop:
                    return 4;
            }
            return 0;
        }

        // Converts the given Hammer pressure head value from its units as given by the configured
        // FlexTran Coordinate formatter unit to its current HMLEngine unit
        public float ConvertPressureHeadToStorageUnitValue(float pressureHead, float specificGravityFromEngine)
        {
            // The head is first scaled by specific gravity and then divided by the system's
            // constant. For example, US with head 10 and gravity 1 gives 10 / 2.3066587, about
            // 4.335. SI with the same inputs gives 10 / 0.70306975, about 14.22.
            float HMLPressureHead = pressureHead * specificGravityFromEngine;

            if (CurrentSystem == HammerUnitSystem.SI)
            {
                return HMLPressureHead / M_H20_TO_PSI;
            }
            else
            {
                return HMLPressureHead / FT_H20_TO_PSI;
            }
        }

        /// <summary>
        /// Read-only and set only in Initialize, so every conversion and default index follows the
        /// system found at construction.
        /// </summary>
        public HammerUnitSystem CurrentSystem
        {
            get { return m_HammerUnitSystem; }
        }
    }
}
