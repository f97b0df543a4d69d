// Stand-in for the modelling program's trace library (host framework, not part of this library).
using System;
using System.Diagnostics;

namespace Syrofen.Support.Library
{
    public enum HmTraceLevel
    {
        Error,
    }

    /// <summary>
    /// Writes diagnostic messages to the .NET trace listeners.
    /// </summary>
    public static class TraceLibrary
    {
        public static void WriteLine(HmTraceLevel level, object source, string method, Exception exception)
        {
            Trace.WriteLine(level + " " + (source == null ? string.Empty : source.GetType().Name) + "." + method + ": " + exception);
        }
    }
}
