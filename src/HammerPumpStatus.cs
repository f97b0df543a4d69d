namespace Syrofen.Calculations.Hammer
{
    /// <summary>
    /// Pump states with explicit values 0 and 2; the value 1 has no name.
    /// </summary>
    public enum HammerPumpStatus
    {
        Open = 0,
        Closed = 2
    }
}
