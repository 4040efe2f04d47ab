/*
 * VolumeBaseMapHandle puts a std.VolumeBaseMapPtr for a native VolumeBaseMapInfo into a 16-byte
 * native block and returns the raw info pointer on request. VolumeBase holds one such handle and
 * disposes it only on explicit Dispose. The handle calls ReleaseOnDispose or ReleaseOnFinalize
 * depending on whether it is disposed or finalized.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using evteno;
using ConnectWrapper;

public sealed partial class VolumeBaseMapHandle : IDisposable
{
    private unsafe std.VolumeBaseMapPtr* pPtr;

    public unsafe VolumeBaseMapHandle(VolumeBaseMapInfo* t)
    {
        // If CreateVolumeBaseMapPtr throws, constructed stays false and the finally passes the
        // block to delete with the same 16-byte size. A null block from @new leaves pPtr null.
        std.VolumeBaseMapPtr* storage = (std.VolumeBaseMapPtr*)NativeModule.@new(16ul);
        bool constructed = false;
        std.VolumeBaseMapPtr* created;
        try
        {
            created = storage != null ? NativeModule.CreateVolumeBaseMapPtr(storage, t) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                NativeModule.delete(storage, 16ul);
            }
        }
        pPtr = created;
        GC.KeepAlive(this);
    }

    [SpecialName]
    public unsafe VolumeBaseMapInfo* op_MemberSelection()
    {
        // Takes the holder's first pointer-sized field as the info address, and KeepAlive keeps
        // the handle reachable until the read is done.
        VolumeBaseMapInfo* result = *(VolumeBaseMapInfo**)pPtr;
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
    public class VolumeBase : IDisposable
    {
        public void Refresh() { }

        private readonly VolumeBaseMapHandle nativeObject;

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finalizer path skips the handle, since other managed objects may already be
                // finalized by then.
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
