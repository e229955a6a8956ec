using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Carina.PixelViewer.Controls;
using CybeLor.AppSuite;

namespace Carina.PixelViewer
{
	/// <summary>
	/// Application.
	/// </summary>
	partial class App : AppSuiteApplication
	{
		/// <summary>
		/// Get the running application.
		/// </summary>
		public static new App Current => (App)Application.Current!;


		/// <inheritdoc/>
		public override void Initialize() => AvaloniaXamlLoader.Load(this);


		/// <inheritdoc/>
		public override void OnFrameworkInitializationCompleted()
		{
			if (this.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
				desktop.MainWindow = new ApplicationOptionsDialog();
			base.OnFrameworkInitializationCompleted();
		}
	}
}
