using Avalonia.Controls;
using CybeLor.AppSuite.ViewModels;

namespace CybeLor.AppSuite.Controls;

/// <summary>
/// Base dialog of application options.
/// </summary>
public abstract class BaseApplicationOptionsDialog : Window
{
    /// <summary>
    /// Initialize new <see cref="BaseApplicationOptionsDialog"/> instance.
    /// </summary>
    protected BaseApplicationOptionsDialog()
    {
        this.DataContext = new ApplicationOptions();
    }
}
