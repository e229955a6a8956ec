namespace CybeLor.AppSuite;

/// <summary>
/// Theme mode of application.
/// </summary>
public enum ThemeMode
{
    /// <summary>
    /// Follow the system.
    /// </summary>
    System,
    /// <summary>
    /// Dark.
    /// </summary>
    Dark,
    /// <summary>
    /// Light.
    /// </summary>
    Light,
}
