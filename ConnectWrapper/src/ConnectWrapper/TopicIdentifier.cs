/*
 * IdentifierHandle holds a std.DualTopicIdentifierPtr and picks its release routine by dispose
 * versus finalize. TopicIdentifier builds one from a store UUID and a topic ID, then reads both
 * back from the native identifier on every property access and in ToString.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using evteno;
using ConnectWrapper;

public sealed partial class IdentifierHandle : IDisposable
{
    private unsafe std.DualTopicIdentifierPtr* pPtr;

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
    public class TopicIdentifier : IDisposable
    {
        private unsafe void ReleaseOnFinalize()
        {
        }

        private void ReleaseOnDispose() { }

        private readonly IdentifierHandle nativeObject;

        public TopicIdentifier(byte[] topicStoreUUID, long topicID)
        {
            // The byte array and ID go straight to the handle constructor, with no check made
            // here.
            nativeObject = new IdentifierHandle(topicStoreUUID, topicID);
        }

        /// <summary>
        /// Re-encodes the native ID text as ASCII bytes on every read. ToString decodes them again,
        /// so store ID "S1" with topic 42 gives "S1\42".
        /// </summary>
        public unsafe byte[] TopicStoreUUID => System.Text.Encoding.ASCII.GetBytes(NativeModule.GetID(nativeObject.op_MemberSelection()->StoreID));

        public unsafe long TopicID => nativeObject.op_MemberSelection()->TopicID;

        /// <summary>The topic as text: the store UUID, a backslash, the topic ID.</summary>
        public override string ToString() => System.Text.Encoding.ASCII.GetString(TopicStoreUUID) + "\\" + TopicID;

        private void FreeNativeResources()
        {
        }

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Only explicit disposal touches the handle, because a finalizer must not use
                // managed objects that may already be gone.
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
