namespace CybeLor.AppSuite;

/// <summary>
/// Proprietary application of application suite.
/// </summary>
public interface IProprietaryApplication : IAppSuiteApplication
{ }
