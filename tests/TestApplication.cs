using Avalonia;
using Avalonia.Headless;
using Carina.PixelViewer;

[assembly: AvaloniaTestApplication(typeof(Tests.TestApplication))]

namespace Tests;

// The program's App, built as Program builds it but headless.
class TestApplication
{
    public static AppBuilder BuildAvaloniaApp() => Program.BuildAvaloniaApp().UseHeadless(new());
}
