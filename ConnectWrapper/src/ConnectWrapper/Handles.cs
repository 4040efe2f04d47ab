/*
 * Adds finalizers and release logic to three native handle wrappers: each release frees the native
 * block through NativeModule and nulls the pointer, so a second release does nothing.
 * TopicStoreHandle can also swap the store it holds, and IdentifierHandle builds a native store-ID
 * and topic-ID pair from managed values.
 */
using System;
using ConnectWrapper;

public sealed unsafe partial class TopicHandle
{
    ~TopicHandle()
    {
        Dispose(false);
    }

    private void ReleaseOnDispose() => Release();

    private void ReleaseOnFinalize() => Release();

    private void Release()
    {
        if (pPtr != null)
        {
            // The held topic is released before the handle's own block is freed.
            NativeModule.ReleaseTopicPtr(pPtr);
            NativeModule.delete(pPtr, 16ul);
            pPtr = null;
        }
    }
}

public sealed unsafe partial class TopicStoreHandle
{
    ~TopicStoreHandle()
    {
        Dispose(false);
    }

    /// <summary>Destroys the store the handle holds and holds impl instead.</summary>
    public void op_Assign(evteno.TTopicStore* impl)
    {
        // Assigning the pointer already held does nothing; otherwise releasing it first would
        // destroy the store about to be kept.
        if (impl != pPtr->Ptr)
        {
            NativeModule.ReleaseTopicStorePtr(pPtr);
            pPtr->Ptr = impl;
        }
        // Keeps this wrapper from being finalized, which would free pPtr, before the native work
        // above is done.
        GC.KeepAlive(this);
    }

    private void ReleaseOnDispose() => Release();

    private void ReleaseOnFinalize() => Release();

    private void Release()
    {
        if (pPtr != null)
        {
            NativeModule.ReleaseTopicStorePtr(pPtr);
            NativeModule.delete(pPtr, 16ul);
            pPtr = null;
        }
    }
}

public sealed unsafe partial class IdentifierHandle
{
    public IdentifierHandle(byte[] topicStoreUUID, long topicID)
    {
        pPtr = (std.DualTopicIdentifierPtr*)NativeModule.@new((ulong)sizeof(std.DualTopicIdentifierPtr));
        // Null ID bytes become empty text instead of throwing.
        NativeModule.SetID(pPtr->StoreID, System.Text.Encoding.ASCII.GetString(topicStoreUUID ?? new byte[0]));
        pPtr->TopicID = topicID;
    }

    ~IdentifierHandle()
    {
        Dispose(false);
    }

    public std.DualTopicIdentifierPtr* op_MemberSelection()
    {
        std.DualTopicIdentifierPtr* result = pPtr;
        GC.KeepAlive(this);
        return result;
    }

    private void ReleaseOnDispose() => Release();

    private void ReleaseOnFinalize() => Release();

    private void Release()
    {
        if (pPtr != null)
        {
            NativeModule.delete(pPtr, (ulong)sizeof(std.DualTopicIdentifierPtr));
            pPtr = null;
        }
    }
}
