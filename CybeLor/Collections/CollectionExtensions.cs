using System;
using System.Collections.Generic;

namespace CybeLor.Collections;

/// <summary>
/// Extension methods for collections.
/// </summary>
public static class CollectionExtensions
{
    /// <summary>
    /// Check whether the collection has elements or not.
    /// </summary>
    public static bool IsNotEmpty<T>(this ICollection<T> collection) => collection.Count > 0;


    /// <summary>
    /// Copy a range of the array to a new array.
    /// </summary>
    public static T[] ToArray<T>(this T[] array, int offset, int count) => array.AsSpan(offset, count).ToArray();
}
