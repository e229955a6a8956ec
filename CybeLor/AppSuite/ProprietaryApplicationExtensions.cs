namespace CybeLor.AppSuite;

/// <summary>
/// Extension methods for <see cref="IApplication"/>.
/// </summary>
public static class ProprietaryApplicationExtensions
{
    /// <summary>
    /// Check whether the application is proprietary or not.
    /// </summary>
    /// <param name="app">Application.</param>
    /// <returns>True if the application is proprietary.</returns>
    public static bool IsProprietary(this CybeLor.IApplication app) =>
        app is IProprietaryApplication;
}
