using System;

namespace CybeLor;

/// <summary>
/// Information of the running platform.
/// </summary>
public static class Platform
{
    /// <summary>
    /// Check whether the running OS is Windows or not.
    /// </summary>
    public static bool IsWindows => OperatingSystem.IsWindows();


    /// <summary>
    /// Check whether the running OS is macOS or not.
    /// </summary>
    public static bool IsMacOS => OperatingSystem.IsMacOS();
}
