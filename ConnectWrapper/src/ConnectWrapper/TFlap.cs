/*
 * FlapHandle keeps a native std.FlapPtr holder and hands out the raw Flap pointer. TFlap owns one
 * handle and passes that pointer to native code to fetch the flap's small icon. Disposing TFlap
 * disposes the handle, which chooses its release routine by whether it is being disposed or
 * finalized.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using evteno;
using ConnectWrapper;

public sealed partial class FlapHandle : IDisposable
{
    private unsafe std.FlapPtr* pPtr;

    [SpecialName]
    public unsafe evteno.Flap* op_MemberSelection()
    {
        // pPtr is read as a pointer to a pointer, so the holder's first pointer-sized field is
        // taken as the Flap address, and KeepAlive keeps this handle reachable until that read is
        // done.
        evteno.Flap* result = *(evteno.Flap**)pPtr;
        GC.KeepAlive(this);
        return result;
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ReleaseOnDispose();
        }
        else
        {
            ReleaseOnFinalize();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

namespace ConnectWrapper
{
    public class TFlap : IDisposable
    {
        private void FreeNativeResources()
        {
        }

        private void ReleaseOnFinalize() { }
        private void ReleaseOnDispose() { }
        private readonly FlapHandle nativeObject;

	  public unsafe HICON__ * GetSmallIcon()
	  {
		// KeepAlive below holds this wrapper, and with it the handle, reachable until the native
		// icon call has returned.
		HICON__ * result = NativeModule.GetFlapSmallIcon(nativeObject.op_MemberSelection());
		GC.KeepAlive(this);
		return result;
	  }

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Only the explicit path touches the handle, because a finalizer must not use
                // other managed objects that may already be finalized.
                nativeObject.Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion
    }
}
