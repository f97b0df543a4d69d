/*
 * Runs the library from start to finish as a host would. It builds an in-memory model, display
 * formatters and an index-to-ID map, and opens a transient engine reader on a calculation folder.
 * It then writes a HOF file, reopens that file to print the first record of each kind, writes a
 * binary result file, and prints device ranges. The one engine reader instance feeds both writers
 * and the device printing. The HOF file has to be built before PrintHOF reads it, and any
 * exception at any step ends the run with exit code 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Syrofen.Calculations.Hammer;
using Syrofen.Calculations.Hammer.HOFReader;
using Syrofen.Calculations.Hammer.HOFWriter;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Calculations.Hammer.TransientEngineReader;
using Syrofen.Calculations.Hammer.Writer;
using Syrofen.Domain;
using Syrofen.Domain.WaterCommon;
using Syrofen.Framework.Manager;
using Syrofen.Idaho.HAMMER.Integration.Support;
using Syrofen.Support.Units;
using Syrofen.Support.User;
using UnitsNet.Units;

/// <summary>
/// Plays the modelling program that loads the library: it builds what the program would hand in,
/// reads a calculation folder, writes the HOF file and reads it back, writes the binary result
/// file, and prints the device summaries.
/// Usage: dotnet run --project example [calculation folder] [output folder]
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        // With no arguments, this relative path is resolved against the working directory, so the
        // run only finds the sample when it starts where example/sample exists.
        string calculationFolder = args.Length > 0 ? args[0] : Path.Combine("example", "sample");
        string outputFolder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "hammer-example");

        try
        {
            // The scenario ID passed here is the one the data set was built with. The in-memory
            // data set answers every alternative and calculation-options lookup with that ID. The
            // index map and the data set agree on element IDs 101 to 108 and 201 to 203.
            HammerTransientEngineReader engine = new HammerTransientEngineReader(CreateDataSet(), ScenarioID, calculationFolder,
                new HammerUnitManager(CreateFormatters()), CreateIndexToIdManager());
            // The program loads the nodes, then the pipes, before anything else.
            Console.WriteLine("Calculation folder {0}: {1} nodes, {2} pipes", calculationFolder, engine.GetNumberOfNodes(), engine.GetNumberOfPipes());

            // CreateDirectory creates any missing parent folders and does nothing if the folder
            // already exists; both writers need the folder before they create files in it.
            Directory.CreateDirectory(outputFolder);
            string hofPath = Path.Combine(outputFolder, "results.hof");
            // Each writer gets its own ProgressIndicator, and its task counts are not read
            // afterwards.
            Console.WriteLine("HOF file {0}: built {1}", hofPath, new HammerHOFWriter().BuildHOFFile(hofPath, engine, new ProgressIndicator()));
            // Reading the file back from disk shows what was actually written, not what the engine
            // holds in memory.
            PrintHOF(hofPath);

            string binaryPath = Path.Combine(outputFolder, "results.bin");
            bool written = new HammerBinaryResultFileWriter().WriteHammerResultInformationToFile(binaryPath, engine, new ProgressIndicator());
            // The length is read only when writing succeeded, because FileInfo.Length throws
            // FileNotFoundException for a file that does not exist.
            Console.WriteLine("Binary result file {0}: written {1}, {2} bytes", binaryPath, written, written ? new FileInfo(binaryPath).Length : 0);

            PrintDevices(engine);
            return 0;
        }
        catch (Exception exception)
        {
            // Walks the InnerException chain, printing one line per level, so a wrapped error's
            // underlying cause shows under the outer message.
            for (Exception cause = exception; cause != null; cause = cause.InnerException)
            {
                Console.Error.WriteLine("Error: " + cause.Message);
            }
            return 1;
        }
    }

    #region The host's part

    /// <summary>
    /// One ID serves as the data set's scenario, the engine reader's scenario and the element ID
    /// under which the specific gravity is stored.
    /// </summary>
    private const int ScenarioID = 1;

    /// <summary>
    /// The display formatters, in US units, one for every key the unit manager maps.
    /// </summary>
    private static NumericPresentationManager CreateFormatters()
    {
        // These two units are shared by several keys: feet by coordinate, elevation and length,
        // and inches by diameter and absolute roughness.
        Unit feet = Unit.Feet;
        Unit inches = new Unit(UnitConversionManager.UnitIndex.Inches, LengthUnit.Inch, UnitSystem.UsCustomary);
        // Only "none" and "kinematicviscosity" use scientific notation; every other key uses fixed
        // notation, with between 0 and 4 decimal places.
        List<NumericFormatter> formatters = new List<NumericFormatter>
        {
            new NumericFormatter("coordinate", feet, 2, "f"),
            new NumericFormatter("area", new Unit(UnitConversionManager.UnitIndex.SquareFeet, AreaUnit.SquareFoot, UnitSystem.UsCustomary), 2, "f"),
            new NumericFormatter("dischargeperpressuredrop", new Unit(UnitConversionManager.UnitIndex.PreferredPerPressureDrop, null, UnitSystem.UsCustomary), 3, "f"),
            new NumericFormatter("angle", new Unit(0, AngleUnit.Degree, UnitSystem.UsCustomary), 1, "f"),
            new NumericFormatter("diameter", inches, 1, "f"),
            new NumericFormatter("elevation", feet, 2, "f"),
            new NumericFormatter("flow", Unit.CFS, 3, "f"),
            new NumericFormatter("force", new Unit(UnitConversionManager.UnitIndex.LBS, ForceUnit.PoundForce, UnitSystem.UsCustomary), 1, "f"),
            new NumericFormatter("inertia", new Unit(UnitConversionManager.UnitIndex.POUND_FOOT_SQUARED, MassMomentOfInertiaUnit.PoundSquareFoot, UnitSystem.UsCustomary), 2, "f"),
            new NumericFormatter("length", feet, 1, "f"),
            new NumericFormatter("none", new Unit(0, RatioUnit.DecimalFraction, UnitSystem.UsCustomary), 3, "e"),
            new NumericFormatter("roughness_absolute", inches, 4, "f"),
            new NumericFormatter("pressure", Unit.PSI, 1, "f"),
            new NumericFormatter("rotationalfrequency", new Unit(0, RotationalSpeedUnit.RevolutionPerMinute, UnitSystem.UsCustomary), 0, "f"),
            new NumericFormatter("springconstant", new Unit(UnitConversionManager.UnitIndex.LBS_Inch, null, UnitSystem.UsCustomary), 2, "f"),
            new NumericFormatter("time_short", new Unit(0, DurationUnit.Second, UnitSystem.UsCustomary), 3, "f"),
            new NumericFormatter("torque", new Unit(UnitConversionManager.UnitIndex.LBF_FT, TorqueUnit.PoundForceFoot, UnitSystem.UsCustomary), 1, "f"),
            new NumericFormatter("velocity", Unit.VelocityFeetPerSecond, 2, "f"),
            new NumericFormatter("kinematicviscosity", new Unit(0, KinematicViscosityUnit.SquareFootPerSecond, UnitSystem.UsCustomary), 3, "e"),
            new NumericFormatter("volumeunit", Unit.CubicFeet, 2, "f"),
        };
        // The manager copies the list, so later changes to this list would not reach it.
        return new NumericPresentationManager(formatters);
    }

    /// <summary>
    /// The solver's indices for the sample folder's model: nodes 1 to 8 are elements 101 to 108,
    /// pipes 1 to 3 are 201 to 203, paths 1 and 2 are 301 and 302.
    /// </summary>
    private static HammerIndexToIDManager CreateIndexToIdManager()
    {
        // Keys are the solver's 1-based indices, and each maps to 100 plus the index: index 1
        // gives 101 and index 8 gives 108. An unknown index looks up to -1.
        Dictionary<int, int> nodes = new Dictionary<int, int>();
        for (int index = 1; index <= 8; index++)
        {
            nodes.Add(index, 100 + index);
        }
        // Pipe indices 1 to 3 map to the elements that CreateDataSet adds as 201 to 203. Paths 301
        // and 302 only get labels there and are never added as elements, so the data set's Exists
        // is false for them.
        return new HammerIndexToIDManager(nodes, new Dictionary<int, int> { { 1, 201 }, { 2, 202 }, { 3, 203 } },
            new Dictionary<int, int> { { 1, 301 }, { 2, 302 } });
    }

    /// <summary>
    /// The model: element labels, the hydropneumatic tank's fields and the liquid's specific gravity.
    /// </summary>
    private static IDomainDataSet CreateDataSet()
    {
        InMemoryDomainDataSet dataSet = new InMemoryDomainDataSet(ScenarioID);
        string[] nodeLabels = { "R-1", "PMP-1", "J-1", "TRB-1", "HT-1", "AV-1", "V-1", "ST-1" };
        for (int index = 0; index < nodeLabels.Length; index++)
        {
            // All eight nodes share one element type ID, and all three pipes share another.
            dataSet.AddElement(101 + index, 55);
            // Array position 0 becomes element 101 ("R-1"), and position 4 becomes element 105
            // ("HT-1"), the tank configured below.
            dataSet.SetValue("Label", 101 + index, nodeLabels[index]);
        }
        for (int index = 0; index < 3; index++)
        {
            dataSet.AddElement(201 + index, 69);
            // The labels run from P-1 to P-3, because the loop index is 0-based.
            dataSet.SetValue("Label", 201 + index, "P-" + (index + 1));
        }
        dataSet.SetValue("Label", 301, "Profile-1");
        dataSet.SetValue("Label", 302, "Profile-2");
        // Every tank field is keyed by element 105. Its mean liquid level of 84.0 lies 4.0 above
        // its node elevation of 80.0.
        dataSet.SetValue("HydroTankType", 105, HydroTankType.Simple);
        dataSet.SetValue("LevelType", 105, GasVesselLevelType.PipeJunction);
        dataSet.SetValue("Physical_NodeElevation", 105, 80.0);
        dataSet.SetValue("Hammer_MeanLiquidLevel", 105, 84.0);
        // This value is keyed by the scenario ID rather than an element ID, because the data set
        // resolves calculation options to the scenario's ID.
        dataSet.SetValue("EpaNetEngine_LiquidSpecificGravity", ScenarioID, 1.0);
        return dataSet;
    }

    #endregion The host's part

    #region Printing

    private static void PrintHOF(string hofPath)
    {
        HammerHOFReader hof = new HammerHOFReader(hofPath);
        // Open reports failure by returning false. Throwing here passes the failure to Main's
        // handler, which prints it and returns 1.
        if (!hof.Open())
        {
            throw new InvalidDataException("The HOF file cannot be opened: " + hofPath);
        }
        // The finally block closes the file even when one of the reads below throws.
        try
        {
            Console.WriteLine("  header: HAMMER output {0}, file name {1}", hof.IsHammerOutput, hof.HammerFileName);
            Console.WriteLine("  system data: {0} items; title {1}, {2} time steps, wave speed {3}", hof.GetAllSystemData().Count,
                hof.GetSystemData(HammerSystemItem.Title), hof.GetSystemData(HammerSystemItem.NumberOfTimesteps), hof.GetSystemData(HammerSystemItem.WaveSpeed));
            // Every read below takes index 0, so the file has to hold at least one record of each
            // kind.
            IHammerNodeResultData node = hof.GetNodeData(0);
            Console.WriteLine("  nodes: {0}; first {1}, {2}, elevation {3}", hof.NodeDataCount, node.Label, node.Type, node.Elevation);
            IHammerPipeResultData pipe = hof.GetPipeData(0);
            Console.WriteLine("  pipes: {0}; first {1}, nodes {2}-{3}, length {4}, diameter {5}", hof.PipeDataCount, pipe.Label, pipe.LowNode, pipe.HighNode, pipe.Length, pipe.Diameter);
            IHammerEndPointResultData endPoint = hof.GetEndPointData(0);
            Console.WriteLine("  end points: {0}; first pipe {1} node {2}, max pressure {3}, min pressure {4}", hof.EndPointDataCount, endPoint.Pipe, endPoint.Node, endPoint.MaxPressure, endPoint.MinPressure);
            Console.WriteLine("  paths: {0}; first {1} with {2} points", hof.PathResultDataCount, hof.GetPathResultData(0).Label, hof.GetPathPointsCount(0));
            IHammerHistoryResultData history = hof.GetHistoryResultData(0);
            // The last time step is the step count minus one; with 100 steps, this reads the head
            // at index 99.
            Console.WriteLine("  histories: {0}; first pipe {1} node {2}, {3} time steps, last head {4}", hof.HistoryResultDataCount, history.Pipe, history.Node,
                hof.GetHistoryTimestepsCount(0), history.GetHistoryTimestepDataItem(history.GetNumberOfTimesteps() - 1).Head);
            IHammerPointResultData point = hof.GetPointData(0);
            Console.WriteLine("  points: {0}; first pipe {1}, max head {2}, min head {3}", hof.PointDataCount, point.Pipe, point.MaxHead, point.MinHead);
            IHammerForceHistoryResultData force = hof.GetForceHistoryResultData(0);
            Console.WriteLine("  force histories: {0}; first node {1}, {2} time steps", hof.ForceHistoryResultDataCount, force.Node, hof.GetForceHistoryTimestepsCount(0));
            IHammerForceHistoryResultData maxForce = hof.GetMaximumForceHistoryResultData(0);
            // Only time step 0 of the first maximum-force record is printed.
            Console.WriteLine("  maximum forces: {0}; first node {1}, magnitude {2}", hof.MaximumForceHistoryResultDataCount, maxForce.Node, maxForce.GetForceHistoryTimestepDataItem(0).Magnitude);
            IHammerAnimationResultData frame = hof.GetAnimationResultData(0);
            Console.WriteLine("  animation: {0} frames; first at {1} s with {2} points", hof.AnimationResultDataCount, frame.Time, hof.GetAnimationPointCount(0));
            IHammerUnitResultData unit = hof.GetUnitData(0);
            Console.WriteLine("  units: {0}; first {1}, index {2}, {3} places", hof.UnitDataCount, unit.HammerUnitDimension, unit.HammerUnitIndex, unit.Precision);
        }
        finally
        {
            hof.Close();
        }
    }

    /// <summary>
    /// Works on the result interface, so any engine result source can be printed. A device kind
    /// with no results prints no lines, since its loop runs zero times.
    /// </summary>
    private static void PrintDevices(IHammerEngineResultData engine)
    {
        foreach (IHammerPumpResultData pump in engine.GetAllPumpResultData())
        {
            Console.WriteLine("Pump: speed {0} to {1}, {2} steps", pump.MinSpeed, pump.MaxSpeed, pump.TransientResultCount);
        }
        foreach (IHammerTurbineResultData turbine in engine.GetAllTurbineResultData())
        {
            Console.WriteLine("Turbine: speed {0} to {1}, gate {2} to {3}", turbine.MinSpeed, turbine.MaxSpeed, turbine.MinGatePosition, turbine.MaxGatePosition);
        }
        foreach (IHammerHydropneumaticTankResultData tank in engine.GetAllHydropneumaticTankResultData())
        {
            // The "0.###" format prints at most three decimals and drops trailing zeros, so
            // 64.12345 prints as 64.123 and 60 prints as 60.
            Console.WriteLine("Hydropneumatic tank: gas volume {0} to {1}, gas pressure {2:0.###} to {3:0.###} psi", tank.MinGasVolume, tank.MaxGasVolume, tank.MinGasPressure, tank.MaxGasPressure);
        }
        foreach (IHammerAirValveResultData airValve in engine.GetAllAirValveResultData())
        {
            Console.WriteLine("Air valve: volume {0} to {1}, head {2} to {3}", airValve.MinVolume, airValve.MaxVolume, airValve.MinHead, airValve.MaxHead);
        }
        foreach (IHammerValveResultData valve in engine.GetAllValveResultData())
        {
            Console.WriteLine("Valve: closure {0} to {1} %, flow {2} to {3}", valve.MinPercentClosure, valve.MaxPercentClosure, valve.MinFlow, valve.MaxFlow);
        }
        foreach (IHammerSurgeTankResultData surgeTank in engine.GetAllSurgeTankResultData())
        {
            Console.WriteLine("Surge tank: level {0} to {1}, spill rate {2} to {3}", surgeTank.MinLevel, surgeTank.MaxLevel, surgeTank.MinSpillRate, surgeTank.MaxSpillRate);
        }
    }

    #endregion Printing
}
