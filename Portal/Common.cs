using System;
using System.Diagnostics;

/// <summary>
/// Site helpers the dashboard code calls.
/// </summary>
public static class Common
{
    public static void LogError(string where, Exception ex)
    {
        Trace.TraceError(where + ": " + ex);
    }
}
