using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Carina.PixelViewer.Media
{
	/// <summary>
	/// Color space, built-in or user-defined.
	/// </summary>
	class ColorSpace : INotifyPropertyChanged
	{
		// Fields.
		string name;


		/// <summary>
		/// Initialize new <see cref="ColorSpace"/> instance.
		/// </summary>
		public ColorSpace(string name, bool isBuiltIn = false)
		{
			this.name = name;
			this.IsBuiltIn = isBuiltIn;
		}


		/// <summary>
		/// Built-in color spaces.
		/// </summary>
		public static IList<ColorSpace> BuiltInColorSpaces { get; } = [new("sRGB", true), new("Display P3", true), new("Adobe RGB (1998)", true)];


		/// <summary>
		/// Check whether the color space is built-in or not.
		/// </summary>
		public bool IsBuiltIn { get; }


		/// <summary>
		/// Check whether the color space is user-defined or not.
		/// </summary>
		public bool IsUserDefined => !this.IsBuiltIn;


		/// <summary>
		/// Get or set name of color space.
		/// </summary>
		public string Name
		{
			get => this.name;
			set
			{
				this.name = value;
				this.PropertyChanged?.Invoke(this, new(nameof(Name)));
			}
		}


		/// <inheritdoc/>
		public event PropertyChangedEventHandler? PropertyChanged;


		/// <summary>
		/// User-defined color spaces.
		/// </summary>
		public static ObservableCollection<ColorSpace> UserDefinedColorSpaces { get; } = [];
	}
}
