using System.Collections.Generic;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Framework.Manager;
using Syrofen.Support.Units;
using UnitsNet.Units;

namespace Syrofen.Calculations.Hammer.Tests
{
    /// <summary>
    /// Builds what the modelling program hands the library.
    /// </summary>
    internal static class TestHost
    {
        internal static readonly Unit Meters = new Unit(UnitConversionManager.UnitIndex.Meters, LengthUnit.Meter, UnitSystem.Si);

        /// <summary>
        /// The keys HammerUnitManager maps a category to.
        /// </summary>
        internal static readonly string[] FormatterKeys = { "area", "dischargeperpressuredrop", "angle", "diameter", "elevation", "flow", "force", "inertia",
            "length", "none", "roughness_absolute", "pressure", "rotationalfrequency", "springconstant", "time_short", "torque", "velocity",
            "kinematicviscosity", "volumeunit" };

        /// <summary>
        /// A unit manager with a formatter for every key, each showing <paramref name="coordinateUnit"/>
        /// unless <paramref name="units"/> names another unit for its key.
        /// </summary>
        internal static HammerUnitManager UnitManager(Unit coordinateUnit, IDictionary<string, Unit> units = null)
        {
            List<NumericFormatter> formatters = new List<NumericFormatter>();
            formatters.Add(new NumericFormatter("coordinate", coordinateUnit, 2, "f"));
            foreach (string key in FormatterKeys)
            {
                Unit unit;
                formatters.Add(new NumericFormatter(key, units != null && units.TryGetValue(key, out unit) ? unit : coordinateUnit,
                    key == "flow" ? 4 : 2, key == "none" ? "e" : "f"));
            }
            return new HammerUnitManager(new NumericPresentationManager(formatters));
        }
    }
}
