namespace CybeLor.AppSuite;

/// <summary>
/// Culture of application.
/// </summary>
public enum ApplicationCulture
{
    /// <summary>
    /// Culture of the system.
    /// </summary>
    System,
    /// <summary>
    /// English (en-US).
    /// </summary>
    EN_US,
    /// <summary>
    /// German (de-DE).
    /// </summary>
    DE_DE,
}
