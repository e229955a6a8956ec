using Avalonia.Controls;

namespace CybeLor.Controls;

/// <summary>
/// Extension methods for <see cref="ListBox"/>.
/// </summary>
public static class ListBoxExtensions
{
    /// <summary>
    /// Focus the container of selected item.
    /// </summary>
    public static void FocusSelectedItem(this ListBox listBox) =>
        listBox.ContainerFromIndex(listBox.SelectedIndex)?.Focus();
}
