using Avalonia.Controls;
using Carina.PixelViewer.Media;

namespace Carina.PixelViewer.Controls
{
	/// <summary>
	/// Dialog to show information of <see cref="Media.ColorSpace"/>, or to edit a user-defined one.
	/// </summary>
	class ColorSpaceInfoDialog : Window
	{
		// Fields.
		ColorSpace? colorSpace;
		readonly TextBox nameTextBox = new();


		/// <summary>
		/// Initialize new <see cref="ColorSpaceInfoDialog"/> instance.
		/// </summary>
		public ColorSpaceInfoDialog()
		{
			var okButton = new Button { Content = "OK" };
			okButton.Click += (_, _) =>
			{
				// An empty name is not applied.
				if (!this.IsReadOnly && this.colorSpace is not null && !string.IsNullOrEmpty(this.nameTextBox.Text))
					this.colorSpace.Name = this.nameTextBox.Text;
				this.Close();
			};
			this.Content = new StackPanel { Margin = new(10), Spacing = 10, Children = { this.nameTextBox, okButton } };
			this.SizeToContent = SizeToContent.Height;
			this.Title = "Color space";
			this.Width = 300;
		}


		/// <summary>
		/// Get or set color space to show.
		/// </summary>
		public ColorSpace? ColorSpace
		{
			get => this.colorSpace;
			set
			{
				this.colorSpace = value;
				this.nameTextBox.Text = value?.Name;
			}
		}


		/// <summary>
		/// Get or set whether the color space can be edited or not.
		/// </summary>
		public bool IsReadOnly
		{
			get => this.nameTextBox.IsReadOnly;
			set => this.nameTextBox.IsReadOnly = value;
		}
	}
}
