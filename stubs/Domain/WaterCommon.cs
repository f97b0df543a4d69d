// Stand-in for the modelling program's tank enumerations (host framework, not part of this library).
namespace Syrofen.Domain.WaterCommon
{
    /// <summary>
    /// The kinds of hydropneumatic tank.
    /// </summary>
    public enum HydroTankType
    {
        Simple,
        Surge,
    }

    /// <summary>
    /// How a gas vessel's liquid level is taken.
    /// </summary>
    public enum GasVesselLevelType
    {
        PipeJunction,
        ConstantMeanWaterVolume,
        TrackWaterLevel,
    }
}
