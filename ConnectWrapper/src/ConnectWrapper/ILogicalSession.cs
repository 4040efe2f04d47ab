/*
 * Wraps native read and write sessions. The base class forwards Begin and End to the native object
 * from GetNative. Each subclass allocates and initialises its own native session, with
 * InitSession's flag marking it as read or write. Dispose and the finalizer both go through the
 * virtual Dispose(bool), which the base leaves empty. FreeNativeResources destroys the native
 * session, frees its memory and nulls the pointer, so it runs once.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ConnectWrapper
{
    /// <summary>
    /// A session on the topic stores. Begin starts a transaction and End commits it; a session
    /// disposed before End rolls back. A session used without Begin commits each call by itself.
    /// </summary>
    public abstract unsafe class ILogicalSession : IDisposable
    {
        public abstract evteno.ILogicalSession* GetNative();

        public void Begin()
        {
            GetNative()->Begin();
            // Without KeepAlive the wrapper could be finalized, and its native session freed,
            // while Begin still runs.
            GC.KeepAlive(this);
        }

        public void End()
        {
            GetNative()->End();
            GC.KeepAlive(this);
        }

        ~ILogicalSession()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Once disposed, the finalizer is skipped, so cleanup is not run again from the
            // finalizer thread.
            GC.SuppressFinalize(this);
        }
    }

    public unsafe partial class LogicalSessionRead
    {
        public LogicalSessionRead()
        {
            nativeObject = (evteno.LogicalSessionRead*)NativeModule.@new((ulong)sizeof(evteno.LogicalSessionRead));
            NativeModule.InitSession((evteno.ILogicalSession*)nativeObject, false);
        }

        private void FreeNativeResources()
        {
            evteno.LogicalSessionRead* tmp = nativeObject;
            if (tmp != null)
            {
                ((evteno.ILogicalSession*)tmp)->Destructor();
                NativeModule.delete(tmp, (ulong)sizeof(evteno.LogicalSessionRead));
                nativeObject = null;
            }
        }
    }

    public unsafe partial class LogicalSessionWrite
    {
        public LogicalSessionWrite()
        {
            nativeObject = (evteno.LogicalSessionWrite*)NativeModule.@new((ulong)sizeof(evteno.LogicalSessionWrite));
            NativeModule.InitSession((evteno.ILogicalSession*)nativeObject, true);
        }

        private void FreeNativeResources()
        {
            evteno.LogicalSessionWrite* tmp = nativeObject;
            if (tmp != null)
            {
                ((evteno.ILogicalSession*)tmp)->Destructor();
                NativeModule.delete(tmp, (ulong)sizeof(evteno.LogicalSessionWrite));
                nativeObject = null;
            }
        }
    }
}
