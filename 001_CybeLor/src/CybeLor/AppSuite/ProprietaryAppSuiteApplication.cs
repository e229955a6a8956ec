using CybeLor.Collections;
using Microsoft.Extensions.Logging;

namespace CybeLor.AppSuite;

/// <summary>
/// Proprietary application of application suite.
/// </summary>
public abstract class ProprietaryAppSuiteApplication : AppSuiteApplication, IProprietaryApplication
{ }
