using System;

namespace TormeTo.Infrastructure
{
    /// <summary>
    /// Base of disposable infrastructure: Dispose runs DisposeCore once.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        private bool isDisposed;

        public void Dispose()
        {
            if (!isDisposed)
            {
                isDisposed = true;
                DisposeCore();
            }
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeCore()
        {
        }
    }
}
