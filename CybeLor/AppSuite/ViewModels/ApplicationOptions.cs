using Avalonia;
using Avalonia.Controls;
using Avalonia.Data.Converters;
using Avalonia.Styling;
using System;

namespace CybeLor.AppSuite.ViewModels;

/// <summary>
/// Options of application. Setting an option applies it at once.
/// </summary>
public class ApplicationOptions
{
    /// <summary>
    /// Converter from <see cref="ApplicationCulture"/> to its name.
    /// </summary>
    public static readonly IValueConverter ApplicationCultureConverter = new FuncValueConverter<ApplicationCulture, string?>(culture =>
        AppSuiteApplication.ToCultureInfo(culture)?.NativeName ?? Application.Current?.FindResource("ApplicationCulture.System") as string);


    /// <summary>
    /// Converter from <see cref="AppSuite.ThemeMode"/> to its name.
    /// </summary>
    public static readonly IValueConverter ThemeModeConverter = new FuncValueConverter<ThemeMode, string?>(themeMode =>
        Application.Current?.FindResource($"ThemeMode.{themeMode}") as string);


    /// <summary>
    /// Get or set culture of application.
    /// </summary>
    public ApplicationCulture Culture
    {
        get => ((AppSuiteApplication)Application.Current!).Culture;
        set => ((AppSuiteApplication)Application.Current!).Culture = value;
    }


    /// <summary>
    /// Get all cultures.
    /// </summary>
    public ApplicationCulture[] Cultures { get; } = Enum.GetValues<ApplicationCulture>();


    /// <summary>
    /// Get or set theme mode of application.
    /// </summary>
    public ThemeMode ThemeMode
    {
        get
        {
            var themeVariant = Application.Current!.RequestedThemeVariant;
            return themeVariant == ThemeVariant.Dark ? ThemeMode.Dark : themeVariant == ThemeVariant.Light ? ThemeMode.Light : ThemeMode.System;
        }
        set => Application.Current!.RequestedThemeVariant = value switch
        {
            ThemeMode.Dark => ThemeVariant.Dark,
            ThemeMode.Light => ThemeVariant.Light,
            _ => ThemeVariant.Default,
        };
    }


    /// <summary>
    /// Get all theme modes.
    /// </summary>
    public ThemeMode[] ThemeModes { get; } = Enum.GetValues<ThemeMode>();
}
