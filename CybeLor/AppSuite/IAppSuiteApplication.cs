using Avalonia;
using Microsoft.Extensions.Logging;

namespace CybeLor.AppSuite;

/// <summary>
/// Application of application suite.
/// </summary>
public interface IAppSuiteApplication : IApplication
{
    /// <summary>
    /// Get the running application, or null if there is none.
    /// </summary>
    static IAppSuiteApplication? CurrentOrNull => Application.Current as IAppSuiteApplication;


    /// <summary>
    /// Get factory of loggers.
    /// </summary>
    ILoggerFactory LoggerFactory { get; }
}
