using System;
using System.Collections.Generic;
using System.IO;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Calculations.Hammer.TransientEngineReader;
using Syrofen.Domain;
using Syrofen.Domain.WaterCommon;
using Syrofen.Framework.Manager;
using Syrofen.Idaho.HAMMER.Integration.Support;
using Syrofen.Support.Units;
using UnitsNet.Units;

namespace Syrofen.Calculations.Hammer.Tests
{
    /// <summary>
    /// Builds what the modelling program hands the library, for the sample calculation folder.
    /// </summary>
    internal static class TestHost
    {
        /// <summary>
        /// The reader keeps its index-to-ID manager in a static, so the tests that create readers
        /// run in this one collection.
        /// </summary>
        internal const string ReaderCollection = "reader";

        internal const int ScenarioID = 1;

        internal static readonly string SampleFolder = Path.Combine(AppContext.BaseDirectory, "sample");

        internal static readonly Unit Meters = new Unit(UnitConversionManager.UnitIndex.Meters, LengthUnit.Meter, UnitSystem.Si);

        internal static readonly string[] NodeLabels = { "R-1", "PMP-1", "J-1", "TRB-1", "HT-1", "AV-1", "V-1", "ST-1" };

        internal static readonly string[] PipeLabels = { "P-1", "P-2", "P-3" };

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

        /// <summary>
        /// The solver's indices in the sample folder: nodes 1 to 8 are elements 101 to 108, pipes
        /// 1 to 3 are 201 to 203 and paths 1 and 2 are 301 and 302.
        /// </summary>
        internal static HammerIndexToIDManager IndexToIdManager()
        {
            Dictionary<int, int> nodes = new Dictionary<int, int>();
            for (int index = 1; index <= NodeLabels.Length; index++)
            {
                nodes.Add(index, 100 + index);
            }
            return new HammerIndexToIDManager(nodes, new Dictionary<int, int> { { 1, 201 }, { 2, 202 }, { 3, 203 } },
                new Dictionary<int, int> { { 1, 301 }, { 2, 302 } });
        }

        /// <summary>
        /// The model: labels, the hydropneumatic tank (element 105) and the liquid's specific gravity.
        /// </summary>
        internal static InMemoryDomainDataSet DataSet(HydroTankType tankType = HydroTankType.Simple,
            GasVesselLevelType levelType = GasVesselLevelType.PipeJunction, double specificGravity = 1.0)
        {
            InMemoryDomainDataSet dataSet = new InMemoryDomainDataSet(ScenarioID);
            for (int index = 0; index < NodeLabels.Length; index++)
            {
                dataSet.AddElement(101 + index, 55);
                dataSet.SetValue("Label", 101 + index, NodeLabels[index]);
            }
            for (int index = 0; index < PipeLabels.Length; index++)
            {
                dataSet.AddElement(201 + index, 69);
                dataSet.SetValue("Label", 201 + index, PipeLabels[index]);
            }
            dataSet.SetValue("Label", 301, "Profile-1");
            dataSet.SetValue("Label", 302, "Profile-2");
            dataSet.SetValue("HydroTankType", 105, tankType);
            dataSet.SetValue("LevelType", 105, levelType);
            dataSet.SetValue("Physical_NodeElevation", 105, 80.0);
            dataSet.SetValue("Hammer_MeanLiquidLevel", 105, 84.0);
            dataSet.SetValue("EpaNetEngine_LiquidSpecificGravity", ScenarioID, specificGravity);
            return dataSet;
        }

        /// <summary>
        /// A reader over <paramref name="folder"/> (the sample folder by default), as the program makes one.
        /// </summary>
        internal static HammerTransientEngineReader Reader(string folder = null, IDomainDataSet dataSet = null, HammerUnitManager unitManager = null)
        {
            return new HammerTransientEngineReader(dataSet ?? DataSet(), ScenarioID, folder ?? SampleFolder,
                unitManager ?? UnitManager(Unit.Feet), IndexToIdManager());
        }

        /// <summary>
        /// A reader with its nodes and pipes loaded, in the order the writers call.
        /// </summary>
        internal static HammerTransientEngineReader LoadedReader(string folder = null)
        {
            HammerTransientEngineReader reader = Reader(folder);
            reader.GetNumberOfNodes();
            reader.GetNumberOfPipes();
            return reader;
        }

        /// <summary>
        /// A copy of the sample folder in a new temporary folder, for a test to change.
        /// </summary>
        internal static string CopyOfSample()
        {
            string folder = Path.Combine(Path.GetTempPath(), "hammer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(SampleFolder))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            return folder;
        }
    }
}
