/*
 * TopicHandle puts a std.TopicPtr for a native TTopic into a 16-byte native block and returns the
 * raw topic pointer on request. TTopic owns one handle and reads or writes the native topic's
 * fields through it on every property access, so nothing is cached on the managed side. Disposing
 * TTopic disposes the handle, which picks its release routine by dispose versus finalize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using evteno;
using ConnectWrapper;

public sealed partial class TopicHandle : IDisposable
{
    private unsafe std.TopicPtr* pPtr;

    public unsafe TopicHandle(evteno.TTopic* t)
    {
        // If CreateTopicPtr throws, constructed stays false and the finally frees the block with
        // the same 16-byte size before the exception propagates. If @new returns null, no holder
        // is built and pPtr is set to null.
        std.TopicPtr* storage = (std.TopicPtr*)NativeModule.@new(16ul);
        bool constructed = false;
        std.TopicPtr* created;
        try
        {
            created = storage != null ? NativeModule.CreateTopicPtr(storage, t) : null;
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
    public unsafe evteno.TTopic* op_MemberSelection()
    {
        evteno.TTopic* result = *(evteno.TTopic**)pPtr;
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
    public class TTopic : IDisposable
    {
        private bool disposed;

        private unsafe void ReleaseOnFinalize() { }
        
        private readonly TopicHandle nativeObject;

        /// <summary>
        /// Gets a fresh native topic from NativeModule.NewTopic and wraps it through the internal
        /// constructor.
        /// </summary>
        public unsafe TTopic() : this(NativeModule.NewTopic())
        {
        }

        internal unsafe TTopic(evteno.TTopic* topic)
        {
            nativeObject = new TopicHandle(topic);
        }

        internal unsafe evteno.TTopic* GetNative() => nativeObject.op_MemberSelection();

        public unsafe byte[] TopicStoreID
        {
            // ASCII turns any non-ASCII character into '?' in both directions, so a byte 0xE9 in a
            // set value is stored as "?". A null array throws ArgumentNullException in GetString.
            get { return System.Text.Encoding.ASCII.GetBytes(NativeModule.GetID(GetNative()->StoreID)); }
            set { NativeModule.SetID(GetNative()->StoreID, System.Text.Encoding.ASCII.GetString(value)); }
        }

        public unsafe long TopicID
        {
            get { return GetNative()->TopicID; }
            // Writes go straight into the native struct, so anything else holding the same native
            // topic pointer sees the change at once.
            set { GetNative()->TopicID = value; }
        }

        /// <summary>-1 for the root topic of a store.</summary>
        public unsafe long ParentTopicID => GetNative()->ParentTopicID;

        public unsafe string Name
        {
            get { return NativeModule.ReadString(GetNative()->Name); }
            // The native Name field is passed by ref so ReplaceString can swap the stored string
            // in place.
            set { NativeModule.ReplaceString(ref GetNative()->Name, value); }
        }

        public unsafe int Icon
        {
            get { return GetNative()->Icon; }
            set { GetNative()->Icon = value; }
        }

        public unsafe int SubType
        {
            get { return GetNative()->SubType; }
            set { GetNative()->SubType = value; }
        }

        private void FreeNativeResource()
        {
        }

	  private void ReleaseOnDispose() { }

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Only explicit disposal touches the handle, since a finalizer must not use
                // managed objects that may already be finalized.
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
