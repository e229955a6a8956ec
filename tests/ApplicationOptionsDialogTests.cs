using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Styling;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Carina.PixelViewer.Controls;
using Carina.PixelViewer.Media;
using CybeLor.AppSuite;
using System.Linq;
using Xunit;

namespace Tests;

public class ApplicationOptionsDialogTests
{
    static ApplicationOptionsDialog OpenDialog()
    {
        ColorSpace.UserDefinedColorSpaces.Clear();
        var dialog = new ApplicationOptionsDialog();
        dialog.Show();
        return dialog;
    }

    static string[] Texts(Control control) =>
        control.GetVisualDescendants().OfType<TextBlock>().Where(it => it.IsEffectivelyVisible).Select(it => it.Text ?? "").ToArray();

    static void DoubleTap(Window window, Control control)
    {
        var point = control.TranslatePoint(new(5, 5), window)!.Value;
        for (var i = 0; i < 2; ++i)
        {
            window.MouseDown(point, MouseButton.Left);
            window.MouseUp(point, MouseButton.Left);
        }
    }

    static ColorSpaceInfoDialog EditName(Window dialog, string name)
    {
        var infoDialog = Assert.IsType<ColorSpaceInfoDialog>(dialog.OwnedWindows.Single());
        var controls = infoDialog.GetVisualDescendants().ToArray();
        controls.OfType<TextBox>().Single().Text = name;
        controls.OfType<Button>().Single().RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        Dispatcher.UIThread.RunJobs();
        return infoDialog;
    }

    [AvaloniaFact]
    public void ThemeModesListedAndApplied()
    {
        var comboBox = OpenDialog().themeModeComboBox;
        comboBox.IsDropDownOpen = true;
        Dispatcher.UIThread.RunJobs();
        Assert.Equal(["System", "Dark", "Light"], comboBox.GetRealizedContainers().Select(it => Texts(it).Single()));
        comboBox.SelectedItem = ThemeMode.Dark;
        Assert.Equal(ThemeVariant.Dark, Application.Current!.ActualThemeVariant);
        comboBox.SelectedItem = ThemeMode.System;
        Assert.Equal(ThemeVariant.Default, Application.Current.RequestedThemeVariant);
    }

    [AvaloniaFact]
    public void LanguageApplied()
    {
        var dialog = OpenDialog();
        var row = dialog.builtInColorSpaceListBox.ContainerFromIndex(0)!;
        Assert.Equal(["sRGB", "(Built-in)"], Texts(row));
        dialog.cultureComboBox.SelectedItem = ApplicationCulture.DE_DE;
        Assert.Equal(["sRGB", "(Integriert)"], Texts(row));
        Assert.Equal(["Deutsch (Deutschland)"], Texts(dialog.cultureComboBox));
        dialog.cultureComboBox.SelectedItem = ApplicationCulture.EN_US;
        Assert.Equal("en-US", System.Globalization.CultureInfo.CurrentUICulture.Name);
        Assert.Equal(["sRGB", "(Built-in)"], Texts(row));
    }

    [AvaloniaFact]
    public void BuiltInSuffixOnlyForBuiltInRows()
    {
        var dialog = OpenDialog();
        ColorSpace.UserDefinedColorSpaces.Add(new("Mine"));
        Dispatcher.UIThread.RunJobs();
        Assert.Equal(["Mine"], Texts(dialog.customColorSpaceListBox.ContainerFromIndex(0)!));
        Assert.Equal(["Display P3", "(Built-in)"], Texts(dialog.builtInColorSpaceListBox.ContainerFromIndex(1)!));
    }

    [AvaloniaFact]
    public void UserDefinedColorSpaceAddedAndEdited()
    {
        var dialog = OpenDialog();
        ColorSpace.UserDefinedColorSpaces.Add(new("First"));
        dialog.GetVisualDescendants().OfType<Button>().Single().RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        dialog.UpdateLayout();
        EditName(dialog, "Mine");
        var listBox = dialog.customColorSpaceListBox;
        Assert.Equal(1, listBox.SelectedIndex);
        Assert.True(listBox.ContainerFromIndex(1)!.IsFocused);
        Assert.Equal(["Mine"], Texts(listBox.ContainerFromIndex(1)!));
        listBox.SelectedIndex = 0;
        DoubleTap(dialog, listBox.ContainerFromIndex(1)!);
        Assert.False(EditName(dialog, "").IsReadOnly);
        Assert.Equal("Mine", ColorSpace.UserDefinedColorSpaces[1].Name);
        Assert.Equal(1, listBox.SelectedIndex);
    }

    [AvaloniaFact]
    public void BuiltInColorSpaceShownReadOnly()
    {
        var dialog = OpenDialog();
        DoubleTap(dialog, dialog.builtInColorSpaceListBox.ContainerFromIndex(2)!);
        var infoDialog = Assert.IsType<ColorSpaceInfoDialog>(dialog.OwnedWindows.Single());
        Assert.True(infoDialog.IsReadOnly);
        Assert.Equal(ColorSpace.BuiltInColorSpaces[2].Name, infoDialog.GetVisualDescendants().OfType<TextBox>().Single().Text);
    }
}
