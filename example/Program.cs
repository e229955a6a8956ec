using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Themes.Fluent;
using CybeLor.AppSuite;
using System;

namespace Example;

/// <summary>
/// Proprietary application which shows whether it is proprietary. Its start checks the native helper library.
/// </summary>
class App : ProprietaryAppSuiteApplication
{
    /// <inheritdoc/>
    public override void Initialize() => this.Styles.Add(new FluentTheme());


    /// <inheritdoc/>
    public override void OnFrameworkInitializationCompleted()
    {
        if (this.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            desktop.MainWindow = new Window { Content = new TextBlock { Text = $"Proprietary: {this.IsProprietary()}", Margin = new(20) } };
        base.OnFrameworkInitializationCompleted();
    }


    // Entry point.
    [STAThread]
    static void Main(string[] args) =>
        AppBuilder.Configure<App>().UsePlatformDetect().WithInterFont().StartWithClassicDesktopLifetime(args);
}
