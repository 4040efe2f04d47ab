// Stand-in for the native topic-store engine "evteno": native memory and the smart pointers the
// wrapper's handles hold. Memory is real unmanaged memory, so the wrapper's dispose code runs as
// written.
using System;
using System.Runtime.InteropServices;
using System.Text;

internal static unsafe partial class NativeModule
{
    internal static void* @new(ulong size)
    {
        void* p = (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
        for (ulong i = 0; i < size; i++) ((byte*)p)[i] = 0;
        return p;
    }

    internal static void delete(void* p, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    internal static IntPtr NewString(string s) => s == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(s);

    internal static string ReadString(IntPtr p) => p == IntPtr.Zero ? null : Marshal.PtrToStringUni(p);

    internal static void FreeString(ref IntPtr p)
    {
        if (p != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(p);
            p = IntPtr.Zero;
        }
    }

    internal static void ReplaceString(ref IntPtr p, string s)
    {
        FreeString(ref p);
        p = NewString(s);
    }

    /// <summary>Writes a store ID (ASCII, at most 39 bytes) and its terminating zero.</summary>
    internal static void SetID(byte* destination, string id)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(id ?? "");
        int n = Math.Min(bytes.Length, 39);
        for (int i = 0; i < n; i++) destination[i] = bytes[i];
        destination[n] = 0;
    }

    internal static string GetID(byte* source)
    {
        int n = 0;
        while (n < 39 && source[n] != 0) n++;
        return Encoding.ASCII.GetString(source, n);
    }

    internal static std.TopicPtr* CreateTopicPtr(std.TopicPtr* storage, evteno.TTopic* t)
    {
        storage->Ptr = t;
        return storage;
    }

    internal static std.TopicStorePtr* CreateTopicStorePtr(std.TopicStorePtr* storage, evteno.TTopicStore* t)
    {
        storage->Ptr = t;
        return storage;
    }

    /// <summary>Destroys the topic the smart pointer owns; the pointer's own block stays.</summary>
    internal static void ReleaseTopicPtr(std.TopicPtr* p)
    {
        if (p->Ptr != null)
        {
            p->Ptr->Destructor();
            delete(p->Ptr, (ulong)sizeof(evteno.TTopic));
            p->Ptr = null;
        }
    }

    internal static void ReleaseTopicStorePtr(std.TopicStorePtr* p)
    {
        if (p->Ptr != null)
        {
            p->Ptr->Destructor();
            delete(p->Ptr, (ulong)sizeof(evteno.TTopicStore));
            p->Ptr = null;
        }
    }

    internal static evteno.TTopic* NewTopic()
    {
        return (evteno.TTopic*)@new((ulong)sizeof(evteno.TTopic));
    }

    internal static void TTopicSearchResult_DeletingDestructor(evteno.TTopicSearchResult* p, uint flags)
    {
        FreeString(ref p->Name);
        FreeString(ref p->Path);
        if ((flags & 1) != 0)
        {
            delete(p, (ulong)sizeof(evteno.TTopicSearchResult));
        }
    }
}
