/*
 * Sets up the application options dialog and lets the user view built-in color spaces or add and
 * edit user-defined ones. The constructor gives the combo boxes and list boxes shared item
 * templates. Adding a color space or double-tapping one leads to EditColorSpace. Built-in spaces
 * open a non-modal read-only info dialog. User-defined spaces open a modal editable dialog, and
 * afterwards the item is reselected by its earlier index in the user-defined list.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Carina.PixelViewer.Media;
using CybeLor.AppSuite.Controls;
using CybeLor.AppSuite.ViewModels;
using CybeLor.Controls;
using System;
using System.Threading.Tasks;

namespace Carina.PixelViewer.Controls
{
	/// <summary>
	/// <see cref="IApplicationOptionsDialog"/> for <see cref="App"/>.
	/// </summary>
	partial class ApplicationOptionsDialog : BaseApplicationOptionsDialog
	{
		// Template of theme mode item.
		static readonly FuncDataTemplate<object> ThemeModeItemTemplate = new((_, _) =>
		{
			var textBlock = new TextBlock();
			// A binding with no path uses the item itself, and the converter turns the theme mode
			// value into display text.
			textBlock.Bind(TextBlock.TextProperty, new Binding { Converter = ApplicationOptions.ThemeModeConverter });
			return textBlock;
		});


		// Template of application culture item.
		static readonly FuncDataTemplate<object> ApplicationCultureItemTemplate = new((_, _) =>
		{
			var textBlock = new TextBlock();
			textBlock.Bind(TextBlock.TextProperty, new Binding { Converter = ApplicationOptions.ApplicationCultureConverter });
			return textBlock;
		});


		// Template of item which may be built-in.
		static readonly FuncDataTemplate<object> BuiltInItemTemplate = new((_, _) =>
		{
			// The name column takes the remaining width, and the built-in tag column is sized to
			// its content.
			var grid = new Grid
			{
				ColumnDefinitions = new ColumnDefinitions("*,Auto"),
			};
			var nameTextBlock = new TextBlock
			{
				TextTrimming = TextTrimming.CharacterEllipsis,
				VerticalAlignment = VerticalAlignment.Center,
			};
			nameTextBlock.Bind(TextBlock.TextProperty, new Binding("Name"));
			grid.Children.Add(nameTextBlock);
			var extraInfoTextBlock = new FormattedTextBlock
			{
				Format = "({0})",
				TextTrimming = TextTrimming.CharacterEllipsis,
				VerticalAlignment = VerticalAlignment.Center,
			};
			// The localized string fills the {0} in "({0})". It is bound as an observable, so the
			// tag follows changes to that string resource.
			extraInfoTextBlock.Bind(FormattedTextBlock.Arg1Property, App.Current.GetObservableString("Common.BuiltIn"));
			Grid.SetColumn(extraInfoTextBlock, 1);
			// The tag is visible only when the item's IsBuiltIn value is true.
			extraInfoTextBlock.Bind(Avalonia.Visual.IsVisibleProperty, new Binding("IsBuiltIn"));
			extraInfoTextBlock.Bind(Layoutable.MarginProperty, extraInfoTextBlock.GetResourceObservable("Thickness/ApplicationOptionsDialog.FontFamily.ExtraInfo.Margin"));
			extraInfoTextBlock.Bind(Avalonia.Visual.OpacityProperty, extraInfoTextBlock.GetResourceObservable("Double/ApplicationOptionsDialog.FontFamily.ExtraInfo.Opacity"));
			grid.Children.Add(extraInfoTextBlock);
			return grid;
		});


		/// <summary>
		/// Initialize new <see cref="ApplicationOptionsDialog"/> instance.
		/// </summary>
		public ApplicationOptionsDialog()
		{
			this.InitializeComponent();
			this.themeModeComboBox.ItemTemplate = ThemeModeItemTemplate;
			this.cultureComboBox.ItemTemplate = ApplicationCultureItemTemplate;
			this.builtInColorSpaceListBox.ItemTemplate = BuiltInItemTemplate;
			this.customColorSpaceListBox.ItemTemplate = BuiltInItemTemplate;
		}


		// Show information of color space, or edit it if it is user-defined.
		async Task EditColorSpace(ColorSpace colorSpace)
		{
			if (!colorSpace.IsUserDefined)
			{
				this.ShowColorSpaceInfo(colorSpace);
				return;
			}
			var index = ColorSpace.UserDefinedColorSpaces.IndexOf(colorSpace);
			await new ColorSpaceInfoDialog
			{
				ColorSpace = colorSpace,
				IsReadOnly = false,
			}.ShowDialog(this);
			if (index >= 0)
				this.SelectListBoxItem(this.customColorSpaceListBox, index);
		}


		// Called when user clicks the button to add a color space.
		void OnAddColorSpaceClick(object? sender, RoutedEventArgs e)
		{
			var colorSpace = new ColorSpace("Color space");
			ColorSpace.UserDefinedColorSpaces.Add(colorSpace);
			// The task is discarded, so the click handler returns while the editing dialog is
			// still open.
			_ = this.EditColorSpace(colorSpace);
		}


		// Called when user double-taps a color space.
		void OnColorSpaceDoubleTapped(object? sender, TappedEventArgs e)
		{
			// The tapped element's DataContext is the item that the template was built for. Taps
			// on anything else are ignored.
			if ((e.Source as Avalonia.StyledElement)?.DataContext is ColorSpace colorSpace)
				_ = this.EditColorSpace(colorSpace);
		}


		// Select and focus item in list box.
		void SelectListBoxItem(ListBox listBox, int index)
		{
			// Selection is cleared before the range check. For example, index 5 in a three-item
			// list leaves nothing selected.
			listBox.SelectedItems?.Clear();
			if (index < 0 || index >= listBox.ItemCount)
				return;
			listBox.SelectedIndex = index;
			listBox.ScrollIntoView(index);
			listBox.FocusSelectedItem();
		}


		// Show information of color space read-only.
		void ShowColorSpaceInfo(ColorSpace colorSpace) =>
			new ColorSpaceInfoDialog
			{
				ColorSpace = colorSpace,
				IsReadOnly = true,
			}.Show(this);
	}
}
