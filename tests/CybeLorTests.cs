using Avalonia.Headless.XUnit;
using CybeLor.AppSuite;
using StringResources;
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests;

public class CybeLorTests
{
    [Fact]
    public void NativeHelperCheckEndsProcess()
    {
        var exampleDir = AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("example", "bin"));
        var dir = Directory.CreateTempSubdirectory().FullName;
        foreach (var file in Directory.GetFiles(exampleDir, "*", SearchOption.AllDirectories))
        {
            var destFile = Path.Combine(dir, Path.GetRelativePath(exampleDir, file));
            Directory.CreateDirectory(Path.GetDirectoryName(destFile)!);
            File.Copy(file, destFile);
        }
        Assert.Contains(StringTable.GetNotFoundMessage(), RunExample(dir));
        File.WriteAllText(Path.Combine(dir, StringTable.GetLinuxLibraryName()), "not the library");
        Assert.Contains(StringTable.GetHashMismatchMessage(), RunExample(dir));
        Directory.Delete(dir, true);
    }

    static string RunExample(string dir)
    {
        using var process = Process.Start(new ProcessStartInfo("xvfb-run", ["-a", "dotnet", Path.Combine(dir, "Example.dll")]) { RedirectStandardError = true })!;
        var error = process.StandardError.ReadToEndAsync();
        Assert.True(process.WaitForExit(60_000));
        Assert.NotEqual(0, process.ExitCode);
        return error.Result;
    }

    [AvaloniaFact]
    public void IsProprietary()
    {
        Assert.True(new Example.App().IsProprietary());
        Assert.False(new Carina.PixelViewer.App().IsProprietary());
    }
}
