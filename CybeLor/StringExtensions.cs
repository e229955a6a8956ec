namespace CybeLor;

/// <summary>
/// Extension methods for <see cref="string"/>.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// Check whether the string is empty or not.
    /// </summary>
    public static bool IsEmpty(this string s) => s.Length == 0;
}
