using System;

namespace CybeLor;

/// <summary>
/// Base implementation of <see cref="IDisposable"/>.
/// </summary>
public abstract class BaseDisposable : IDisposable
{
    /// <summary>
    /// Dispose the instance.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }


    /// <summary>
    /// Release resources.
    /// </summary>
    /// <param name="disposing">True to release managed resources.</param>
    protected abstract void Dispose(bool disposing);
}
