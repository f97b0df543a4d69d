namespace Syrofen.Calculations.Hammer
{
    /// <summary>
    /// Result file kinds, numbered 0 to 3 implicitly in declaration order.
    /// </summary>
    public enum HammerResultFileType
    {
        HammerViewer_HOF,
        BinaryResults_HMR,
        DetailedTextReport_RPT,
        OutputLog_HUT
    }
}
