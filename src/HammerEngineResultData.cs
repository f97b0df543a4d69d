using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using Syrofen.Calculations.Hammer;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Support.Support;
using Syrofen.Domain.ModelingObjects;
using Syrofen.Support.User;
using Syrofen.Support.Units;
using Syrofen.Domain;

namespace Syrofen.Calculations.Hammer
{
  /// <summary>
  /// Types of volumes: Vapor or Air
  /// </summary>
  public enum HammerVolumeType
  {
    /// <summary>
    /// Volume type is Vapor
    /// </summary>
    Vapor = 1,

    /// <summary>
    /// Volume type is Air
    /// </summary>
    Air = 2,
  }

  /// <summary>
  /// Types of unit systems: US or SI
  /// </summary>
  public enum HammerUnitSystem
  {
    /// <summary>
    /// US Unit System
    /// </summary>
    US = 1,

    /// <summary>
    /// SI User Unit System
    /// </summary>
    SI = 2,
  }

  /// <summary>
  /// IHammerEngineResultData Interface provides methods to retrieve output data from HAMMER calculations.
  /// </summary>
  public interface IHammerEngineResultData
  {
    /// <summary>
    /// Unit manager for this result set; check it when comparing values against the units named by
    /// the system items.
    /// </summary>
    HammerUnitManager UnitManager { get; }
    /// <summary>
    /// The unit system the stored result values are in. Read it before converting or displaying any
    /// float from these results.
    /// </summary>
    Syrofen.Idaho.HAMMER.Integration.ResultImporter.UnitSystemOptions DataUnits { get;}

    /// <summary>
    /// Returns the number of time steps in the time history calculations.
    /// </summary>
    /// <returns>The number of time steps in the time history calculations.</returns>
    int GetNumberOfTimesteps();

    /// <summary>
    /// Returns the number of nodes in the model.
    /// </summary>
    /// <returns>The number of nodes in the model.</returns>
    int GetNumberOfNodes();

    /// <summary>
    /// Returns the number of pipes in the model.
    /// </summary>
    /// <returns>The number of pipes in the model.</returns>
    int GetNumberOfPipes();

    /// <summary>
    /// Returns the number of end points in the model.
    /// </summary>
    /// <returns>The number of end points in the model.</returns>
    int GetNumberOfEndPoints();

    /// <summary>
    /// Returns the number of path result data in the model.
    /// </summary>
    /// <returns>The number of path result data in the model.</returns>
    int GetNumberOfPaths();

    /// <summary>
    /// Returns the number of elements (nodes and pipes) in the model.
    /// </summary>
    /// <returns>The number of elements (nodes and pipes) in the model.</returns>
    int GetNumberOfHistories();

    /// <summary>
    /// Returns the number of points in the model.
    /// </summary>
    /// <returns>The number of points in the model.</returns>
    int GetNumberOfPoints();

    /// <summary>
    /// Returns the number of forces in the model.
    /// </summary>
    /// <returns>The number of forces in the model.</returns>
    int GetNumberOfForceHistories();

    /// <summary>
    /// Returns the number of forces max in the model.
    /// </summary>
    /// <returns>The number of pipes max in the model.</returns>
    int GetNumberOfForceMaxHistories();

    /// <summary>
    /// The number of animation frames. Valid indices for GetAnimationDataItem run from zero to one
    /// less than this count.
    /// </summary>
    int GetNumberOfAnimationTimesteps();

    /// <summary>
    /// The number of unit records. Valid indices for GetUnitDataItem run from zero to one less than
    /// this count.
    /// </summary>
    int GetNumberOfUnits();

    /// <summary>
    /// Ids of the pump elements. The array length is expected to match GetNumberOfPumps.
    /// </summary>
    int[] GetPumpIds();

    /// <summary>
    /// Ids of the turbine elements. The array length is expected to match GetNumberOfTurbines.
    /// </summary>
    int[] GetTurbineIds();

    /// <summary>
    /// Ids of the hydropneumatic tank elements. The array length is expected to match
    /// GetNumberOfHydropneumaticTanks.
    /// </summary>
    int[] GetHydropneumaticTankIds();

    /// <summary>
    /// Ids of the air valve elements. The array length is expected to match GetNumberOfAirValves.
    /// </summary>
    int[] GetAirValveIds();

    /// <summary>
    /// Ids of the valve elements. The array length is expected to match GetNumberOfValves.
    /// </summary>
    int[] GetValveIds();

    /// <summary>
    /// Ids of the surge tank elements. The array length is expected to match GetNumberOfSurgeTanks.
    /// </summary>
    int[] GetSurgeTankIds();

    /// <summary>
    /// The pump count. A model with no pumps gives zero here and an empty id array.
    /// </summary>
    int GetNumberOfPumps();

    int GetNumberOfTurbines();

    int GetNumberOfHydropneumaticTanks();

    int GetNumberOfAirValves();

    int GetNumberOfValves();

    int GetNumberOfSurgeTanks();

    /// <summary>
    /// Summary results, one entry per pump, holding the extremes and the count of transient points.
    /// </summary>
    List<IHammerPumpResultData> GetAllPumpResultData();

    List<IHammerTurbineResultData> GetAllTurbineResultData();

    List<IHammerHydropneumaticTankResultData> GetAllHydropneumaticTankResultData();

    List<IHammerAirValveResultData> GetAllAirValveResultData();

    List<IHammerValveResultData> GetAllValveResultData();

    List<IHammerSurgeTankResultData> GetAllSurgeTankResultData();

    /// <summary>
    /// Per-timestep pump results. Each entry carries its own TimeStepIndex, so read time from that
    /// field rather than from the list position.
    /// </summary>
    List<IHammerTransientPumpResultData> GetAllTransientPumpResultData();

    List<IHammerTransientTurbineResultData> GetAllTransientTurbineResultData();

    List<IHammerTransientHydropneumaticTankResultData> GetAllTransientHydropneumaticTankResultData();

    List<IHammerTransientAirValveResultData> GetAllTransientAirValveResultData();

    List<IHammerTransientValveResultData> GetAllTransientValveResultData();

    List<IHammerTransientSurgeTankResultData> GetAllTransientSurgeTankResultData();

    /// <summary>
    /// An untyped list, so callers must cast each element to the node result interface. Typed
    /// access is available through GetNodeDataItem.
    /// </summary>
    IList GetAllNodeData();

    /// <summary>
    /// An untyped list, so callers must cast each element to the pipe result interface. Typed
    /// access is available through GetPipeDataItem.
    /// </summary>
    IList GetAllPipeData();

    /// <summary>
    /// An untyped list, so callers must cast each element to the point result interface.
    /// </summary>
    IList GetAllPointData();

    /// <summary>
    /// An untyped list, so callers must cast each element to the end point result interface.
    /// </summary>
    IList GetAllEndPointData();

    /// <summary>
    /// Calculates the extremes of the results
    /// </summary>
    void CalculateExtremes();

    /// <summary>
    /// Returns IHammerNodeResultData for given node
    /// </summary>
    /// <param name="elementID">Id of a node</param>
    /// <returns>IHammerNodeResultData for given node</returns>
    IHammerNodeResultData LookupNodeDataItem(int elementID);

    /// <summary>
    /// Returns IHammerPipeResultData for given pipe
    /// </summary>
    /// <param name="elementID">Id of a pipe</param>
    /// <returns>IHammerPipeResultData for given pipe</returns>
    IHammerPipeResultData LookupPipeDataItem(int elementID);

    /// <summary>
    /// Returns the HAMMER output data for the specified system data item as a string.
    /// </summary>
    /// <param name="systemItem">The system data item to retrieve.</param>
    /// <returns>The required HAMMER output data as a string.</returns>
    string GetSystemDataItem(HammerSystemItem systemItem);

    /// <summary>
    /// Returns the HAMMER output data for the specified system data item as a double.
    /// </summary>
    /// <param name="systemItem">The system data item to retrieve.</param>
    /// <returns>The required HAMMER output data as a double.</returns>
    double GetSystemDataItemAsDouble(HammerSystemItem systemItem);

    /// <summary>
    /// Returns the HAMMER output data for the specified system data item as a int.
    /// </summary>
    /// <param name="systemItem">The system data item to retrieve.</param>
    /// <returns>The required HAMMER output data as a int.</returns>
    int GetSystemDataItemAsInt(HammerSystemItem systemItem);

    /// <summary>
    /// Returns node result data according to enum for a particular node (zero based).
    /// </summary>
    /// <param name="index">The index (zero based) of the required node.</param>
    /// <returns>Node result data</returns>
    IHammerNodeResultData GetNodeDataItem(int index);

    /// <summary>
    /// Returns pipe result data according to enum for a particular pipe (zero based).
    /// </summary>
    /// <param name="index">The index (zero based) of the required pipe.</param>
    /// <returns>Pipe result data</returns>
    IHammerPipeResultData GetPipeDataItem(int index);

    /// <summary>
    /// Returns end point result data according to enum for a particular end point (zero based).
    /// </summary>
    /// <param name="index">The index (zero based) of the required end point.</param>
    /// <returns>End point result data</returns>
    IHammerEndPointResultData GetEndPointDataItem(int index);

    /// <summary>
    /// Returns path result data according to enum for a particular path at one timestep (zero based).
    /// </summary>
    /// <param name="index">The index (zero based) of the required path.</param>
    /// <returns>Path result data</returns>
    IHammerPathResultData GetPathDataItem(int index);

    /// <summary>
    /// Returns history result data according to enum for a particular element (zero based).
    /// </summary>
    /// <param name="index">The index (zero based) of the required element.</param>
    /// <returns>History result data</returns>
    IHammerHistoryResultData GetHistoryDataItem(int index);

    /// <summary>
    /// Returns point result data according to enum for a particular point (zero based).
    /// </summary>
    /// <param name="index">The index (zero based) of the required point.</param>
    /// <returns>Point result data</returns>
    IHammerPointResultData GetPointDataItem(int index);

    /// <summary>
    /// Returns force history result data according to enum for a particular node (zero based).
    /// </summary>
    /// <param name="index">The index (zero based) of the required node.</param>
    /// <returns>Force history result data</returns>
    IHammerForceHistoryResultData GetForceHistoryDataItem(int index);

    /// <summary>
    /// Returns force max history result data according to enum for a particular node (zero based).
    /// </summary>
    /// <param name="index">The index (zero based) of the required node.</param>
    /// <returns>Force max history result data</returns>
    IHammerForceHistoryResultData GetForceMaxHistoryDataItem(int index);

    /// <summary>
    /// Returns one animation frame by zero-based index. The index is bounded by
    /// GetNumberOfAnimationTimesteps.
    /// </summary>
    IHammerAnimationResultData GetAnimationDataItem(int index);

    /// <summary>
    /// Returns one unit record by zero-based index. The index is bounded by GetNumberOfUnits.
    /// </summary>
    IHammerUnitResultData GetUnitDataItem(int index);
  }

  /// <summary>
  /// HAMMER System data items available in the HAMMER System Result Data.
  /// </summary>
  public enum HammerSystemItem
  {
    /// <summary>
    /// Title of the model as a string.
    /// </summary>
    Title,

    /// <summary>
    /// Flow units (C200) as a string.
    /// </summary>
    FlowUnit,

    /// <summary>
    /// Head and Pressure units (C200) as a string.
    /// </summary>
    HeadUnit,

    /// <summary>
    /// Volume unit (C200) as a string.
    /// </summary>
    VolumeUnit,

    /// <summary>
    /// Diameter unit (C200) as a string.
    /// </summary>
    DiameterUnit,

    /// <summary>
    /// Length unit (C200) as a string.
    /// </summary>
    LengthUnit,

    /// <summary>
    /// Mass unit (C200) as a string.
    /// </summary>
    MassUnit,

    /// <summary>
    /// Time increment of calculations as a double.
    /// </summary>
    TimeIncrement,

    /// <summary>
    /// Total number of timesteps calculated as a int.
    /// </summary>
    NumberOfTimesteps,

    /// <summary>
    /// Total time of simulation as a double.
    /// </summary>
    SimulationTime,

    /// <summary>
    /// Speed of Waves (C51) as a double.
    /// </summary>
    WaveSpeed,

    /// <summary>
    /// Vapor pressure as a double.
    /// </summary>
    VapourPressure,

    /// <summary>
    /// Name of HAMMER file as a string.
    /// </summary>
    FileName,

    /// <summary>
    /// Date of when the run was made as a string.
    /// </summary>
    DateOfRun,

    /// <summary>
    /// Time of when the run was made as a string.
    /// </summary>
    TimeOfRun,

    /// <summary>
    /// Total number of nodes in the HAMMER model as an int.
    /// </summary>
    NumberOfNodes,

    /// <summary>
    /// Total number of pipes in the HAMMER model as an int.
    /// </summary>
    NumberOfPipes,

    /// <summary>
    /// Name of Licensee as a string.
    /// </summary>
    LicenseeName,

    /// <summary>
    /// Address of Licensee as a string.
    /// </summary>
    LicenseeAddress,

    /// <summary>
    /// Name of MELSARIO as a string.
    /// </summary>
    MELSARIOName,

    /// <summary>
    /// Address of MELSARIO as a string.
    /// </summary>
    MELSARIOAddress,

    /// <summary>
    /// Forces unit (C200) as a string.
    /// </summary>
    ForceUnit,

    /// <summary>
    /// Indicates the units in which the forces are reported (C200) as a string - plant or dimensionless.
    /// </summary>
    ForceReports,

    /// <summary>
    /// Volume scale factor (C200) as a string.
    /// </summary>
    VolumeScaleFactor,

    /// <summary>
    /// Flow scale factor (C200) as a string.
    /// </summary>
    FlowScaleFactor,

    /// <summary>
    /// Unit labels (C200) as a string.
    /// </summary>
    Labels,

    /// <summary>
    /// Members of this enum have no explicit values, so each number follows declaration order. Add
    /// new items at the end so existing numbers do not shift.
    /// </summary>
    PressureUnits,

    /// <summary>
    /// Specific gravity is the last item. Anything inserted above it renumbers it.
    /// </summary>
    SpecificGravity,
  }

  /// <summary>
  /// Each member has an explicit value, so the value, not the position, identifies the category.
  /// The members can be reordered freely, but renumbering changes their meaning. The values run
  /// from 0x01 to 0x15, with none repeated and no member for zero, so a default-initialised value
  /// matches no category.
  /// </summary>
  public enum HammerUnitCategory
  {
    /// <summary>
    /// Explicit value 6, the sixth of the 21 codes.
    /// </summary>
    Area = 0x06,
    DischargeCoefficient = 0x0C,
    Degree = 0x0E,
    Diameter = 0x02,
    Elevation = 0x10,
    Flow = 0x09,
    Force = 0x05,
    Inertia = 0x04,
    Length = 0x01,
    /// <summary>
    /// Value 0x14, which is 20, marks quantities that carry no unit.
    /// </summary>
    NoUnit = 0x14,
    PipeDiameter_RoughnessHeight = 0x11,
    Pressure = 0x0A,
    RotationalSpeed = 0x12,
    RoughnessFactor = 0x0D,
    SpecificSpeed = 0x0B,
    SpringConstant = 0x07,
    Time = 0x08,
    Torque = 0x13,
    Velocity = 0x0F,
    /// <summary>
    /// Value 0x15, which is 21, is the highest code in use.
    /// </summary>
    Viscocity = 0x15,
    /// <summary>
    /// Value 3. The members are listed alphabetically, not by code.
    /// </summary>
    Volume = 0x03,
  }
}
