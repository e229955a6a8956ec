using CybeLor.Collections;
using Microsoft.Extensions.Logging;

namespace CybeLor.AppSuite;

/// <summary>
/// Proprietary application of application suite.
/// </summary>
public abstract class ProprietaryAppSuiteApplication : AppSuiteApplication, IProprietaryApplication
{
    /// <summary>
    /// Called when the framework initialization has completed. Starts the check of the native helper library.
    /// </summary>
    public override void OnFrameworkInitializationCompleted()
    {
        base.OnFrameworkInitializationCompleted();
        AspHelper.Prepare();
    }
}
