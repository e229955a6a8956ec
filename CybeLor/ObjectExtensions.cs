using System;

namespace CybeLor;

/// <summary>
/// Extension methods for objects.
/// </summary>
public static class ObjectExtensions
{
    /// <summary>
    /// Run action on the object and get the object.
    /// </summary>
    public static T Also<T>(this T obj, Action<T> action)
    {
        action(obj);
        return obj;
    }


    /// <summary>
    /// Get result of function on the object.
    /// </summary>
    public static R Let<T, R>(this T obj, Func<T, R> func) => func(obj);


    /// <summary>
    /// Get result of function on the object, then dispose the object.
    /// </summary>
    public static R Use<T, R>(this T obj, Func<T, R> func) where T : IDisposable
    {
        using (obj)
            return func(obj);
    }
}
