/*
 * TopicStoreHandle puts a std.TopicStorePtr for a native TTopicStore into a 16-byte native block
 * and returns the raw store pointer. TTopicStore wraps one handle and exposes the store's ID, name
 * and state read-only from the native struct. Reset gives the handle a different native store, and
 * Dispose forwards to the handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using evteno;
using ConnectWrapper;

public sealed partial class TopicStoreHandle : IDisposable
{
    private unsafe std.TopicStorePtr* pPtr;

    public unsafe TopicStoreHandle(evteno.TTopicStore* t)
    {
        // A throwing CreateTopicStorePtr leaves constructed false, so the block is deleted with
        // its 16-byte size before the exception propagates. A null block from @new leaves pPtr
        // null.
        std.TopicStorePtr* storage = (std.TopicStorePtr*)NativeModule.@new(16ul);
        bool constructed = false;
        std.TopicStorePtr* created;
        try
        {
            created = storage != null ? NativeModule.CreateTopicStorePtr(storage, t) : null;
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
    public unsafe evteno.TTopicStore* op_MemberSelection()
    {
        evteno.TTopicStore* result = *(evteno.TTopicStore**)pPtr;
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
    public class TTopicStore : IDisposable
    {
        private void ReleaseOnFinalize() { }
        private void ReleaseOnDispose() { }

        public unsafe void Reset(evteno.TTopicStore* impl)
        {
            // Passes impl to the handle's op_Assign, and KeepAlive holds this wrapper reachable
            // until that call returns.
            this.nativeObject.op_Assign(impl);
            GC.KeepAlive(this);
        }

        private void FreeNativeResources()
        {
        }

        private readonly TopicStoreHandle nativeObject;

        public enum TopicStoreState
        {
            /// <summary>
            /// Members take their values from the native constants, so the raw State value casts
            /// directly. A native value outside these two still casts without error and prints as a
            /// plain number.
            /// </summary>
            LIVE = NativeModule.LIVE,
            NOTACCESSIBLE = NativeModule.NOTACCESSIBLE,
        }

        /// <summary>
        /// Internal, so only this assembly can wrap a native store pointer.
        /// </summary>
        internal unsafe TTopicStore(evteno.TTopicStore* store)
        {
            nativeObject = new TopicStoreHandle(store);
        }

        public unsafe byte[] TopicStoreID => System.Text.Encoding.ASCII.GetBytes(NativeModule.GetID(nativeObject.op_MemberSelection()->StoreID));

        public unsafe string Name => NativeModule.ReadString(nativeObject.op_MemberSelection()->Name);

        public unsafe TopicStoreState State => (TopicStoreState)nativeObject.op_MemberSelection()->State;

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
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
