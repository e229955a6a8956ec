using System;

namespace CybeLor;

/// <summary>
/// Global helper methods.
/// </summary>
public static class Global
{
    /// <summary>
    /// Run function and get its result.
    /// </summary>
    public static R Run<R>(Func<R> func) => func();


    /// <summary>
    /// Run function, or get <paramref name="defaultValue"/> if it throws.
    /// </summary>
    public static R RunOrDefault<R>(Func<R> func, R defaultValue)
    {
        try
        {
            return func();
        }
        catch
        {
            return defaultValue;
        }
    }
}
