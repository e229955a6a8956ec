using Avalonia;
using System;

namespace Carina.PixelViewer
{
	/// <summary>
	/// Entry of the program.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Build the application.
		/// </summary>
		public static AppBuilder BuildAvaloniaApp() =>
			AppBuilder.Configure<App>().UsePlatformDetect().WithInterFont();


		// Entry point.
		[STAThread]
		static void Main(string[] args) =>
			BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
	}
}
