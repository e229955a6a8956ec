using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Microsoft.Extensions.Logging;
using System;
using System.Globalization;

namespace CybeLor.AppSuite;

/// <summary>
/// Base application of application suite.
/// </summary>
public abstract class AppSuiteApplication : Application, IAppSuiteApplication
{
    // Fields.
    ApplicationCulture culture;
    readonly CultureInfo systemCulture = CultureInfo.CurrentUICulture;


    /// <summary>
    /// Initialize new <see cref="AppSuiteApplication"/> instance.
    /// </summary>
    protected AppSuiteApplication()
    {
        // English is the default string table. The table of another language is merged after it.
        this.Resources.MergedDictionaries.Add(LoadStrings("en-US"));
        this.Culture = ApplicationCulture.System;
    }


    /// <summary>
    /// Get or set culture of application and its string table.
    /// </summary>
    public ApplicationCulture Culture
    {
        get => this.culture;
        set
        {
            this.culture = value;
            var cultureInfo = ToCultureInfo(value) ?? this.systemCulture;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = cultureInfo;
            var dictionaries = this.Resources.MergedDictionaries;
            if (dictionaries.Count > 1)
                dictionaries.RemoveAt(1);
            if (cultureInfo.TwoLetterISOLanguageName == "de")
                dictionaries.Add(LoadStrings("de-DE"));
        }
    }


    /// <summary>
    /// Get observable string from string table, which follows the culture.
    /// </summary>
    public IObservable<object?> GetObservableString(string key) => this.GetResourceObservable(key);


    /// <inheritdoc/>
    public ILoggerFactory LoggerFactory { get; } = Microsoft.Extensions.Logging.LoggerFactory.Create(builder => builder.AddConsole());


    // Load string table.
    static IResourceProvider LoadStrings(string cultureName) =>
        (IResourceProvider)AvaloniaXamlLoader.Load(new Uri($"avares://CybeLor/Strings/{cultureName}.axaml"));


    /// <summary>
    /// Get culture of <see cref="ApplicationCulture"/>, or null for the system's.
    /// </summary>
    public static CultureInfo? ToCultureInfo(ApplicationCulture culture) => culture switch
    {
        ApplicationCulture.EN_US => CultureInfo.GetCultureInfo("en-US"),
        ApplicationCulture.DE_DE => CultureInfo.GetCultureInfo("de-DE"),
        _ => null,
    };
}
