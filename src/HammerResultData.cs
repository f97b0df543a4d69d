using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Domain;
using Syrofen.Domain.ModelingObjects;
using Syrofen.Support.Support;
using Syrofen.Support.Units;
using Syrofen.Support.User;

namespace Syrofen.Calculations.Hammer
{
  /// <summary>
  /// IHammerExtremes Interface tracks the extreme head, pressure and volume values of an element.
  /// </summary>
  public interface IHammerExtremes
  {
    /// <summary>
    /// Updates the maximum head with the given value.
    /// </summary>
    void UpdateMaxHead(float value);

    /// <summary>
    /// Updates the minimum head with the given value.
    /// </summary>
    void UpdateMinHead(float value);

    /// <summary>
    /// Updates the maximum pressure with the given value.
    /// </summary>
    void UpdateMaxPressure(float value);

    /// <summary>
    /// Updates the minimum pressure with the given value.
    /// </summary>
    void UpdateMinPressure(float value);

    /// <summary>
    /// Returns the maximum head.
    /// </summary>
    float MaxHead { get; }

    /// <summary>
    /// Returns the minimum head.
    /// </summary>
    float MinHead { get; }

    /// <summary>
    /// Returns the maximum pressure.
    /// </summary>
    float MaxPressure { get; }

    /// <summary>
    /// Returns the minimum pressure.
    /// </summary>
    float MinPressure { get; }

    /// <summary>
    /// Returns the volume type.
    /// </summary>
    HammerVolumeType VolumeType { get; }

    /// <summary>
    /// Returns the maximum volume.
    /// </summary>
    float MaxVolume { get; }
  }

  /// <summary>
  /// IHammerNodeExtremes Interface tracks the extreme values of a node.
  /// </summary>
  public interface IHammerNodeExtremes : IHammerExtremes
  {
  }

  /// <summary>
  /// IHammerPipeExtremes Interface tracks the extreme values of a pipe.
  /// </summary>
  public interface IHammerPipeExtremes : IHammerExtremes
  {
    /// <summary>
    /// Updates the maximum flow with the given value.
    /// </summary>
    void UpdateMaxFlow(float value);

    /// <summary>
    /// Updates the minimum flow with the given value.
    /// </summary>
    void UpdateMinFlow(float value);

    /// <summary>
    /// Updates the maximum velocity with the given value.
    /// </summary>
    void UpdateMaxVelocity(float value);

    /// <summary>
    /// Updates the minimum velocity with the given value.
    /// </summary>
    void UpdateMinVelocity(float value);

    /// <summary>
    /// Updates the gas volume type with the given value.
    /// </summary>
    void UpdateGasVolumeType(HammerVolumeType value);

    /// <summary>
    /// Updates the maximum gas volume with the given value.
    /// </summary>
    void UpdateMaxGasVolume(float value);

    /// <summary>
    /// Returns the maximum flow.
    /// </summary>
    float MaxFlow { get; }

    /// <summary>
    /// Returns the minimum flow.
    /// </summary>
    float MinFlow { get; }

    /// <summary>
    /// Returns the maximum velocity.
    /// </summary>
    float MaxVelocity { get; }

    /// <summary>
    /// Returns the minimum velocity.
    /// </summary>
    float MinVelocity { get; }
  }

  /// <summary>
  /// IHammerForceHistoryTimestepResultData Interface provides methods to retrieve force history timestep output data from HAMMER calculations.
  /// </summary>
  public interface IHammerForceHistoryTimestepResultData
  {
    /// <summary>
    /// Returns the simulation time for the force for the particular timestep (in seconds).
    /// </summary>
    float Time { get; }

    /// <summary>
    /// Returns the force magnitude for the particular timestep.
    /// </summary>
    float Magnitude { get; }

    /// <summary>
    /// Returns the force X direction for the particular timestep.
    /// </summary>
    float X { get; }

    /// <summary>
    /// Returns the force Y direction for the particular timestep.
    /// </summary>
    float Y { get; }

    /// <summary>
    /// Returns the force Z direction for the particular timestep.
    /// </summary>
    float Z { get; }
  }

  /// <summary>
  /// IHammerForceHistoryResultData Interface provides methods to retrieve force history output data from HAMMER calculations.
  /// </summary>
  public interface IHammerForceHistoryResultData
  {
    /// <summary>
    /// Returns the Node where the force occurs.
    /// </summary>
    int Node { get; }

    /// <summary>
    /// Returns the number of timesteps that force occurs.
    /// </summary>
    /// <returns>The number of timesteps that force occurs.</returns>
    int GetNumberOfTimesteps();

    /// <summary>
    /// Returns the force for a particular timestep.
    /// </summary>
    /// <param name="timeStep">The zero based timestep that is requested.</param>
    /// <returns>Returns the force for a particular timestep.</returns>
    IHammerForceHistoryTimestepResultData GetForceHistoryTimestepDataItem(int timeStep);
  }

  /// <summary>
  /// IHammerHistoryTimestepResultData Interface provides methods to retrieve history timestep output data from HAMMER calculations.
  /// </summary>
  public interface IHammerHistoryTimestepResultData
  {
    /// <summary>
    /// Returns time step flow.
    /// </summary>
    float Flow { get; }

    /// <summary>
    /// Returns time step head.
    /// </summary>
    float Head { get; }

    /// <summary>
    /// Returns time step time.
    /// </summary>
    float Time { get; }

    /// <summary>
    /// Returns time step volume.
    /// </summary>
    float Volume { get; }
  }

  /// <summary>
  /// IHammerHistoryResultData Interface provides methods to retrieve history output data from HAMMER calculations.
  /// </summary>
  public interface IHammerHistoryResultData
  {
    /// <summary>
    /// Returns the Id of the pipe where the HGL occurs.
    /// </summary>
    int Pipe { get; }

    /// <summary>
    /// Returns the Node where the HGL occurs.
    /// </summary>
    int Node { get; }

    /// <summary>
    /// Returns the number of timesteps that HGL occurs.
    /// </summary>
    /// <returns>The number of timesteps that HGL occurs.</returns>
    int GetNumberOfTimesteps();

    /// <summary>
    /// Returns the history result data for the particular timestep.
    /// </summary>
    /// <param name="timeStep">The zero-based timestep that is requested.</param>
    /// <returns>History result data for the particular timestep.</returns>
    IHammerHistoryTimestepResultData GetHistoryTimestepDataItem(int timeStep);
  }

  /// <summary>
  /// IHammerNodeResultData Interface provides methods to retrieve node output data from HAMMER calculations.
  /// </summary>
  public interface IHammerNodeResultData
  {
    /// <summary>
    /// Returns index of the node
    /// </summary>
    int Index { get; }

    /// <summary>
    /// Returns Id of the node
    /// </summary>
    int ElementID { get; }

    /// <summary>
    /// Returns Volume Type: Vapor = 1; Air = 2;
    /// </summary>
    HammerVolumeType VolumeType { get; }

    /// <summary>
    /// Returns Label of the node
    /// </summary>
    string Label { get; }

    /// <summary>
    /// Returns type Category of the node
    /// </summary>
    string Category { get; }

    /// <summary>
    /// Returns Type of the node
    /// </summary>
    string Type { get; }

    /// <summary>
    /// A string code whose format is not constrained here.
    /// </summary>
    string Code { get; }

    /// <summary>
    /// Returns Elevation of the node
    /// </summary>
    float Elevation { get; }

    /// <summary>
    /// Returns Number of Branch pipes at the node
    /// </summary>
    float BranchPipes { get; }

    /// <summary>
    /// The vapour pressure at this node, separate from the system-wide vapour pressure item.
    /// </summary>
    float VapourPressure { get; }

    /// <summary>
    /// Returns maximum Volume at the node
    /// </summary>
    float MaxVolume { get; }

    /// <summary>
    /// Returns the location of the node
    /// </summary>
    GeometryPoint Location { get; }
  }

  /// <summary>
  /// IHammerPathResultData Interface provides methods to retrieve path output data from HAMMER calculations.
  /// </summary>
  public interface IHammerPathResultData
  {
    /// <summary>
    /// Returns path label.
    /// </summary>
    string Label { get; }

    /// <summary>
    /// Returns the number of points within the path.
    /// </summary>
    /// <returns>The number of points within the path.</returns>
    int GetNumberOfPoints();

    /// <summary>
    /// Returns the path result data for the particular point.
    /// </summary>
    /// <param name="index">The index of the required point.</param>
    /// <returns>Path result data for the particular point.</returns>
    IHammerPathPointsResultData GetPathPointsDataItem(int index);
    
  }

  /// <summary>
  /// Also the base of IHammerPointResultData, so adding a member here forces every point
  /// implementation to supply it as well.
  /// </summary>
  public interface IHammerPathPointsResultData
  { 
    /// <summary>
    /// Returns path point pipe.
    /// </summary>
    int Pipe { get; }

    /// <summary>
    /// Returns either the node of the percent distance of the point on the pipe.
    /// </summary>
    float NodeOrPercentDistance { get; }

    /// <summary>
    /// Returns path point distance.
    /// </summary>
    float Distance { get; }

    /// <summary>
    /// Returns path point elevation.
    /// </summary>
    float Elevation { get; }

    /// <summary>
    /// Returns path point initial head.
    /// </summary>
    float InitialHead { get; }

    /// <summary>
    /// Returns path point max head.
    /// </summary>
    float MaxHead { get; }

    /// <summary>
    /// Returns path point min head.
    /// </summary>
    float MinHead { get; }

    /// <summary>
    /// Returns path point max volume.
    /// </summary>
    float MaxVolume { get; }

    /// <summary>
    /// Returns path point vapor pressure.
    /// </summary>
    float VapourPressure { get; }
  }

  /// <summary>
  /// IHammerPipeResultData Interface provides methods to retrieve pipe output data from HAMMER calculations.
  /// </summary>
  public interface IHammerPipeResultData
  {
    /// <summary>
    /// Returns index of the pipe
    /// </summary>
    int Index { get; }

    /// <summary>
    /// Returns Id of the pipe
    /// </summary>
    int ElementID { get; }

    /// <summary>
    /// Returns the point count
    /// </summary>
    int PointCount { get; }

    /// <summary>
    /// Returns Label of the pipe
    /// </summary>
    string Label { get; }

    /// <summary>
    /// Returns the low node
    /// </summary>
    int LowNode { get; }

    /// <summary>
    /// Returns the high node
    /// </summary>
    int HighNode { get; }

    /// <summary>
    /// Returns the length
    /// </summary>
    float Length { get; }

    /// <summary>
    /// Returns the diameter
    /// </summary>
    float Diameter { get; }

    /// <summary>
    /// Returns the HW coeff
    /// </summary>
    float HWCoeff { get; }

    /// <summary>
    /// Returns the smooth coeff
    /// </summary>
    float SmoothCoeff { get; }

    /// <summary>
    /// Returns the wave speed
    /// </summary>
    float WaveSpeed { get; }

    /// <summary>
    /// Returns the subDivs
    /// </summary>
    float SubDivs { get; }

    /// <summary>
    /// Returns the velocity
    /// </summary>
    float Velocity { get; }

    /// <summary>
    /// Returns bool of havin a Check Valve at the upstream end of the pipe
    /// </summary>
    bool CheckValve { get; }

    /// <summary>
    /// Returns Adjustment factor to Wave Speed of pipe based upon expressions
    /// </summary>
    float WaveSpeedAdjustment { get; }

    /// <summary>
    /// Returns Adjustment factor to Length of pipe based upon expressions
    /// </summary>
    float LengthAdjustment { get; }
  }

  /// <summary>
  /// IHammerPumpResultData Interface provides methods to retrieve pump output data from HAMMER Transient calculations.
  /// </summary>
  public interface IHammerPumpResultData
  {
    /// <summary>
    /// Returns the minimum speed for the pump during the simulation.
    /// </summary>
    float MinSpeed { get; }

    /// <summary>
    /// Returns the maximum speed for the pump during the simulation.
    /// </summary>
    float MaxSpeed { get; }

    /// <summary>
    /// Returns the number of transient points for the pump.
    /// </summary>
    int TransientResultCount { get; }
  }

  /// <summary>
  /// IHammerTurbineResultData Interface provides methods to retrieve turbine output data from HAMMER Transient calculations.
  /// </summary>
  public interface IHammerTurbineResultData
  {
    /// <summary>
    /// Returns the minimum speed for the turbine during the simulation
    /// </summary>
    float MinSpeed { get; }

    /// <summary>
    /// Returns the maximum speed for the turbine during the simulation
    /// </summary>
    float MaxSpeed { get; }

    /// <summary>
    /// Returns the minimum Gate Position for the turbine during the simulation
    /// </summary>
    float MinGatePosition { get; }

    /// <summary>
    /// Returns the maximum Gate Position for the turbine during the simulation
    /// </summary>
    float MaxGatePosition { get; }

    /// <summary>
    /// Returns the number of transient points for the turbine.
    /// </summary>
    int TransientResultCount { get; }
  }

  /// <summary>
  /// IHammerAirValveResultData Interface provides methods to retrieve air valve output data from HAMMER Transient calculations.
  /// </summary>
  public interface IHammerAirValveResultData
  {
    /// <summary>
    /// Returns the minimum Volume for the air valve during the simulation
    /// </summary>
    float MinVolume { get; }

    /// <summary>
    /// Returns the maximum Volume for the air valve during the simulation
    /// </summary>
    float MaxVolume { get; }

    /// <summary>
    /// Returns the minimum Head for the air valve during the simulation
    /// </summary>
    float MinHead { get; }

    /// <summary>
    /// Returns the maximum Head for the air valve during the simulation
    /// </summary>
    float MaxHead { get; }

    /// <summary>
    /// Returns the minimum Mass for the air valve during the simulation
    /// </summary>
    float MinMass { get; }

    /// <summary>
    /// Returns the maximum Mass for the air valve during the simulation
    /// </summary>
    float MaxMass { get; }

    /// <summary>
    /// Returns the minimum Air Flow Out for the air valve during the simulation
    /// </summary>
    float MinAirFlowOut { get; }

    /// <summary>
    /// Returns the maximum Air Flow Out for the air valve during the simulation
    /// </summary>
    float MaxAirFlowOut { get; }

    /// <summary>
    /// Returns the number of transient points for the air valve.
    /// </summary>
    int TransientResultCount { get; }
  }

  /// <summary>
  /// IHammerValveResultData Interface provides methods to retrieve output data from HAMMER Transient calculations pertaining to the valve result type.
  /// </summary>
  public interface IHammerValveResultData
  {
    /// <summary>
    /// Returns the minimum percent closure for the valve during the simulation
    /// </summary>
    float MinPercentClosure { get; }

    /// <summary>
    /// Returns the maximum percent closure for the valve during the simulation
    /// </summary>
    float MaxPercentClosure { get; }

    /// <summary>
    /// Returns the minimum upstream Hydraulic Grade Line for the valve during the simulation
    /// </summary>
    float MinUpHGL { get; }

    /// <summary>
    /// Returns the maximum upstream Hydraulic Grade Line for the valve during the simulation
    /// </summary>
    float MaxUpHGL { get; }

    /// <summary>
    /// Returns the minimum downstream Hydraulic Grade Line for the valve during the simulation
    /// </summary>
    float MinDownHGL { get; }

    /// <summary>
    /// Returns the maximum downstream Hydraulic Grade Line for the valve during the simulation
    /// </summary>
    float MaxDownHGL { get; }

    /// <summary>
    /// Returns the minimum Flow for the valve during the simulation
    /// </summary>
    float MinFlow { get; }

    /// <summary>
    /// Returns the maximum Flow for the valve during the simulation
    /// </summary>
    float MaxFlow { get; }

    /// <summary>
    /// Returns the number of transient points for the valve.
    /// </summary>
    int TransientResultCount { get; }
  }

  /// <summary>
  /// IHammerSurgeTankResultData Interface provides methods to retrieve surge tank output data from HAMMER Transient calculations.
  /// </summary>
  public interface IHammerSurgeTankResultData
  {
    /// <summary>
    /// Returns the minimum level for the surge tank during the simulation
    /// </summary>
    float MinLevel { get; }

    /// <summary>
    /// Returns the maximum level for the surge tank during the simulation
    /// </summary>
    float MaxLevel { get; }

    /// <summary>
    /// Returns the minimum pipe head for the surge tank during the simulation
    /// </summary>
    float MinPipeHead { get; }

    /// <summary>
    /// Returns the maximum pipe head for the surge tank during the simulation
    /// </summary>
    float MaxPipeHead { get; }

    /// <summary>
    /// Returns the minimum inflow for the surge tank during the simulation
    /// </summary>
    float MinInflow { get; }

    /// <summary>
    /// Returns the maximum inflow for the surge tank during the simulation
    /// </summary>
    float MaxInflow { get; }

    /// <summary>
    /// Returns the minimum spill rate for the surge tank during the simulation
    /// </summary>
    float MinSpillRate { get; }

    /// <summary>
    /// Returns the maximum spill rate for the surge tank during the simulation
    /// </summary>
    float MaxSpillRate { get; }

    /// <summary>
    /// Returns the number of transient points for the surge tank.
    /// </summary>
    int TransientResultCount { get; }
  }

  /// <summary>
  /// IHammerHydropneumaticTankResultData Interface provides methods to retrieve hydropneumatic tank data from HAMMER Transient calculations.
  /// </summary>
  public interface IHammerHydropneumaticTankResultData
  {
    /// <summary>
    /// Returns the minimum gas volume for the hydropneumatic tank during the simulation
    /// </summary>
    float MinGasVolume { get; }

    /// <summary>
    /// Returns the maximum gas volume for the hydropneumatic tank during the simulation
    /// </summary>
    float MaxGasVolume { get; }

    /// <summary>
    /// Returns the minimum gas pressure for the hydropneumatic tank during the simulation
    /// </summary>
    float MinGasPressure { get; }

    /// <summary>
    /// Returns the maximum gas pressure for the hydropneumatic tank during the simulation
    /// </summary>
    float MaxGasPressure { get; }

    /// <summary>
    /// Returns the minimum water level for the hydropneumatic tank during the simulation
    /// </summary>
    float MinWaterLevel { get; }

    /// <summary>
    /// Returns the maximum water level for the hydropneumatic tank during the simulation
    /// </summary>
    float MaxWaterLevel { get; }

    /// <summary>
    /// Returns the number of transient points for the hydropneumatic tank.
    /// </summary>
    int TransientResultCount { get; }
  }

  /// <summary>
  /// IHammerTransientPumpResultData Interface provides methods to retrieve transient pump output data from HAMMER Transient calculations.
  /// </summary>
  public interface IHammerTransientPumpResultData
  {
    /// <summary>
    /// Returns pump flow.
    /// </summary>
    float Flow { get; }

    /// <summary>
    /// Returns pump speed.
    /// </summary>
    float Speed { get; }

    /// <summary>
    /// Returns pump head In.
    /// </summary>
    float HeadIn { get; }

    /// <summary>
    /// Returns pump head Out.
    /// </summary>
    float HeadOut { get; }

    /// <summary>
    /// Returns the zero based time step index for the result data
    /// </summary>
    int TimeStepIndex { get; }
  }

  /// <summary>
  /// IHammerTransientTurbineResultData Interface provides methods to retrieve transient turbine output data from HAMMER Transient calculations.
  /// </summary>
  public interface IHammerTransientTurbineResultData
  {
    /// <summary>
    /// Returns the zero based time step index for the result data
    /// </summary>
    int TimeStepIndex { get; }

    /// <summary>
    /// Returns the wicket gate position at the current time step for the turbine
    /// </summary>
    float WicketGatePosition { get; }

    /// <summary>
    /// Returns the flow through the turbine at the current time step for the turbine
    /// </summary>
    float Flow { get; }

    /// <summary>
    /// Returns the rotational speed of the rotor at the current time step for the turbine
    /// </summary>
    float Speed { get; }

    /// <summary>
    /// Returns the head at the current time step for the turbine
    /// </summary>
    float Head { get; }
  }

  /// <summary>
  /// IHammerTransientValveResultData Interface provides methods to retrieve transient output data from HAMMER Transient calculations pertaining to the valve result type.
  /// </summary>
  public interface IHammerTransientValveResultData
  {

    /// <summary>
    /// Returns the zero based time step index for the result data
    /// </summary>
    int TimeStepIndex { get; }

    /// <summary>
    /// Returns the percent opening at the current time step for the valve
    /// </summary>
    float PercentClosure { get; }

    /// <summary>
    /// Returns the upstream hydraulic grade line at the current time step for the valve
    /// </summary>
    float UpHGL { get; }

    /// <summary>
    /// Returns the downstream hydraulic grade line at the current time step for the valve
    /// </summary>
    float DownHGL { get; }

    /// <summary>
    /// Returns the flow rate through the valve at the current time step for the valve
    /// </summary>
    float Flow { get; }
  }

  /// <summary>
  /// IHammerTransientHydropneumaticTankResultData Interface provides methods to retrieve transient output data from HAMMER Transient calculations pertaining to the hydropneumatic tank result type.
  /// </summary>
  public interface IHammerTransientHydropneumaticTankResultData
  {

    /// <summary>
    /// Returns the zero based time step index for the result data
    /// </summary>
    int TimeStepIndex { get; }

    /// <summary>
    /// Returns the gas volume at the current time step
    /// </summary>
    float GasVolume { get; }

    ///// <summary>
    ///// Returns the gas pressure at the current time step
    ///// </summary>
    float GasPressure { get; }

    /// <summary>
    /// Returns the water level at the current time step
    /// </summary>
    float WaterLevel { get; }

    /// <summary>
    /// Returns the water level inflow at the current time step
    /// </summary>
    float WaterInflow { get; }

    /// <summary>
    /// Returns the air level inflow at the current time step
    /// </summary>
    float AirInflow { get; }

  }

  /// <summary>
  /// IHammerTransientAirValveResultData Interface provides methods to retrieve transient output data from HAMMER Transient calculations pertaining to the air valve result type.
  /// </summary>
  public interface IHammerTransientAirValveResultData
  {

    /// <summary>
    /// Returns the zero based time step index for the result data
    /// </summary>
    int TimeStepIndex { get; }

    /// <summary>
    /// Returns the volume at the current time step
    /// </summary>
    float Volume { get; }

    /// <summary>
    /// Returns the head at the current time step for the air valve
    /// </summary>
    float Head { get; }

    /// <summary>
    /// Returns the mass at the current time step for the air valve
    /// </summary>
    float Mass { get; }

    /// <summary>
    /// Returns the air flow out at the current time step for the air valve
    /// </summary>
    float AirFlowOut { get; }
  }

  /// <summary>
  /// IHammerTransientSurgeTankResultData Interface provides methods to retrieve transient output data from HAMMER Transient calculations pertaining to the surge tank result type.
  /// </summary>
  public interface IHammerTransientSurgeTankResultData
  {

    /// <summary>
    /// Returns the zero based time step index for the result data
    /// </summary>
    int TimeStepIndex { get; }

    /// <summary>
    /// Returns the level at the current time step
    /// </summary>
    float Level { get; }

    /// <summary>
    /// Returns the pipe head at the current time step for the surge tank
    /// </summary>
    float PipeHead { get; }

    /// <summary>
    /// Returns the inflow at the current time step for the surge tank
    /// </summary>
    float Inflow { get; }

    /// <summary>
    /// Returns the spill rate at the current time step for the surge tank
    /// </summary>
    float SpillRate { get; }

  }

  /// <summary>
  /// IHammerEndPointResultData Interface provides methods to retrieve end point output data from HAMMER calculations.
  /// </summary>
  public interface IHammerEndPointResultData
  {
    /// <summary>
    /// Returns end point pipe.
    /// </summary>
    int Pipe { get; }

    /// <summary>
    /// Returns end point node.
    /// </summary>
    int Node { get; }

    /// <summary>
    /// Returns end point intial head.
    /// </summary>
    float InitialHead { get; }

    /// <summary>
    /// Returns end point max pressure.
    /// </summary>
    float MaxPressure { get; }

    /// <summary>
    /// Returns end point min pressure.
    /// </summary>
    float MinPressure { get; }

    /// <summary>
    /// Returns end point upsurge ratio.
    /// </summary>
    float UpsurgeRatio { get; }
  }

  /// <summary>
  /// IHammerPointResultData Interface provides methods to retrieve point output data from HAMMER calculations.
  /// </summary>
  public interface IHammerPointResultData : IHammerPathPointsResultData
  {
    /// <summary>
    /// Returns bool if the point result data is for an end point.
    /// </summary>
    bool IsEndPoint { get; }

    /// <summary>
    /// Returns HammerVolumeType at the point. 
    /// </summary>
    HammerVolumeType VolumeType { get; }

    /// <summary>
    /// Returns collapses.
    /// </summary>
    int Collapses { get; }

    /// <summary>
    /// Returns number of points.
    /// </summary>
    int NumberOfPoints { get; }

    /// <summary>
    /// Returns current volume.
    /// </summary>
    float CurrentVolume { get; }

    /// <summary>
    /// Returns max flow.
    /// </summary>
    float MaxFlow { get; }

    /// <summary>
    /// Returns min flow.
    /// </summary>
    float MinFlow { get; }

    /// <summary>
    /// Returns max velocity.
    /// </summary>
    float MaxVelocity { get; }

    /// <summary>
    /// Returns min velocity.
    /// </summary>
    float MinVelocity { get; }

    /// <summary>
    /// Returns max pressure.
    /// </summary>
    float MaxPressure { get; }

    /// <summary>
    /// Returns min pressure.
    /// </summary>
    float MinPressure { get; }

    /// <summary>
    /// Returns initial pressure.
    /// </summary>
    float InitialPressure { get; }

    /// <summary>
    /// Returns max vapor volume.
    /// </summary>
    float MaxVaporVolume { get; }

    /// <summary>
    /// Returns max air volume.
    /// </summary>
    float MaxAirVolume { get; }

    /// <summary>
    /// Returns the location of the node
    /// </summary>
    GeometryPoint Location { get; }
  }

  /// <summary>
  /// IHammerAnimationResultData Interface provides methods to retrieve animation output data from HAMMER Animation calculations.
  /// </summary>
  public interface IHammerAnimationResultData
  {
    /// <summary>
    /// Returns total time of the animation result data.
    /// </summary>
    float Time { get; }

    /// <summary>
    /// Returns the number of points within the animation result data.
    /// </summary>
    /// <returns>The number of points within the animation result data.</returns>
    int GetNumberOfPoints();

    /// <summary>
    /// Returns the animation point result data for the particular point.
    /// </summary>
    /// <param name="index">The index of the required point.</param>
    /// <returns>Animation point result data for the particular point.</returns>
    IHammerPointAnimationResultData GetPointAnimationDataItem(int index);
  }

  /// <summary>
  /// IHammerPointAnimationResultData Interface provides methods to retrieve point output data from HAMMER animation file.
  /// </summary>
  public interface IHammerPointAnimationResultData
  {
    /// <summary>
    /// Returns node number into which a branch pipe enters.
    /// </summary>
    int Pipe { get; }

    /// <summary>
    /// Returns fractional distance from the down node in the branch pipe.
    /// </summary>
    float Node { get; }

    /// <summary>
    /// Returns flow rate at the branch.
    /// </summary>
    float Flow { get; }

    /// <summary>
    /// Returns head at the branch.
    /// </summary>
    float Head { get; }

    /// <summary>
    /// Returns volume of gas inside the zone of influence of the branch.
    /// </summary>
    float Volume { get; }

  }
  
  /// <summary>
  /// IHammerUnitResultData Interface provides methods to retrieve unit output data from HAMMER calculations.
  /// </summary>
  public interface IHammerUnitResultData
  {
    /// <summary>
    /// Returns HammerUnitCategory Indicates which items are assigned to this unit.
    /// </summary>
    HammerUnitCategory HammerUnitDimension { get; }

    /// <summary>
    /// Returns an Int32 representing a unit.
    /// </summary>
    int HammerUnitIndex { get; }

    /// <summary>
    /// Returns number of digits to use right of decimal.
    /// </summary>
    int Precision { get; }

    /// <summary>
    /// Returns True if scientific notation should be used.
    /// </summary>
    bool UseScientificNotation { get; }
  }
}
