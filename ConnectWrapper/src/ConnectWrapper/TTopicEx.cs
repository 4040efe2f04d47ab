using evteno;
using System;

namespace ConnectWrapper
{
    /// <summary>
    /// Owns a TopicExHandle and disposes it only on the explicit Dispose path.
    /// </summary>
    public class TTopicEx : IDisposable
    {
        // Encapsulated native object
        readonly TopicExHandle nativeObject;
        /// <summary>
        /// Indicates if the TTopicEx object was disposed.
        /// </summary>
        private bool disposed = false;

        private void TTopicExDestructor()
        {
        }

        private void FreeNativeResource()
        {
        }

        private void Destructor()
        {
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The finally makes sure the handle is disposed even if freeing the other
                    // native resources throws.
                    FreeNativeResource();
                }
                finally
                {
                    nativeObject.Dispose();
                }
            }
            else
            {
                // The handle is a managed object that may already be finalized, so only the native
                // resources are freed on this path.
                FreeNativeResource();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Take the current object out of the finalization queue.
            // This is important, because the native memory should only be release once.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
