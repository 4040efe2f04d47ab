// Stand-in for the native topic-store engine "evteno" that the original assembly linked in (not
// available here). These are the engine's native types, as unmanaged structs holding only what the
// wrapper reads or calls; their memory comes from NativeModule.@new, as native memory did.
using System;
using System.Runtime.InteropServices;

public struct HWND__
{
    public int unused;
}

namespace std
{
    /// <summary>Smart pointer to a TTopic.</summary>
    public unsafe struct TopicPtr
    {
        public evteno.TTopic* Ptr;
    }

    /// <summary>Smart pointer to a TTopicStore.</summary>
    public unsafe struct TopicStorePtr
    {
        public evteno.TTopicStore* Ptr;
    }

    /// <summary>
    /// Smart pointer to a topic identifier; here it holds the identifier itself: store UUID (38
    /// characters) and topic ID.
    /// </summary>
    public unsafe struct DualTopicIdentifierPtr
    {
        public fixed byte StoreID[40];
        public long TopicID;
    }

    /// <summary>A vector of owned ConnectionInfo pointers (24 bytes: items, count, capacity).</summary>
    public unsafe struct ConnectionInfoList
    {
        public evteno.ConnectionInfo** Items;
        public long Count;
        public long Capacity;

        public void Push(evteno.ConnectionInfo* item)
        {
            if (Count == Capacity)
            {
                Capacity = Capacity == 0 ? 4 : Capacity * 2;
                IntPtr size = (IntPtr)(Capacity * sizeof(IntPtr));
                Items = (evteno.ConnectionInfo**)(Items == null ? Marshal.AllocHGlobal(size) : Marshal.ReAllocHGlobal((IntPtr)Items, size));
            }
            Items[Count++] = item;
        }

        public void Destructor()
        {
            for (long i = 0; i < Count; i++)
            {
                Items[i]->Destructor();
                NativeModule.delete(Items[i], (ulong)sizeof(evteno.ConnectionInfo));
            }
            if (Items != null)
            {
                Marshal.FreeHGlobal((IntPtr)Items);
                Items = null;
            }
            Count = Capacity = 0;
        }
    }
}

namespace evteno
{
    public enum ConnectionKind { File, Folder, Topic }

    /// <summary>
    /// A connection of a file, folder or topic to a topic. XFile, XFolder and XTopic share this
    /// layout, so each can be seen through a ConnectionInfo pointer.
    /// </summary>
    public unsafe struct ConnectionInfo
    {
        public ConnectionKind Kind;
        public long ID;
        public long VolumeBaseID;
        /// <summary>Path of a file or folder, or the identifier text of a topic.</summary>
        public IntPtr Target;

        public string TargetText => NativeModule.ReadString(Target);

        /// <summary>0 when the file, folder or topic is there, 1 when it is not.</summary>
        public int GetOutState(ILogicalSession* logicalSession)
        {
            switch (Kind)
            {
                case ConnectionKind.File: return System.IO.File.Exists(TargetText) ? 0 : 1;
                case ConnectionKind.Folder: return System.IO.Directory.Exists(TargetText) ? 0 : 1;
                default: return NativeModule.TopicExists(TargetText, logicalSession) ? 0 : 1;
            }
        }

        /// <summary>Reads the item's catalogue ID and volume base.</summary>
        public void GetInfo(ILogicalSession* logicalSession)
        {
            fixed (ConnectionInfo* self = &this)
            {
                NativeModule.GetItemInfo(self, logicalSession);
            }
        }

        public void Destructor()
        {
            NativeModule.FreeString(ref Target);
        }
    }

    public unsafe struct XFile
    {
        public ConnectionInfo Info;
        public void GetInfo(ILogicalSession* logicalSession) => Info.GetInfo(logicalSession);
        public void Destructor() => Info.Destructor();
    }

    public unsafe struct XFolder
    {
        public ConnectionInfo Info;
        public void GetInfo(ILogicalSession* logicalSession) => Info.GetInfo(logicalSession);
        public void Destructor() => Info.Destructor();
    }

    public unsafe struct XTopic
    {
        public ConnectionInfo Info;
        public void GetInfo(ILogicalSession* logicalSession) => Info.GetInfo(logicalSession);
        public void Destructor() => Info.Destructor();
    }

    [StructLayout(LayoutKind.Sequential, Size = 72)]
    public unsafe struct FolderPlaceHolder
    {
        public fixed byte UUID[38];
        public void Destructor() { }
    }

    [StructLayout(LayoutKind.Sequential, Size = 72)]
    public unsafe struct FilePlaceHolder
    {
        public fixed byte UUID[38];
        public void Destructor() { }
    }

    [StructLayout(LayoutKind.Sequential, Size = 160)]
    public unsafe struct TComment
    {
        public long ID;
        public void Destructor() { }
    }

    public unsafe struct TTopicSearchResult
    {
        public long TopicID;
        public fixed byte StoreID[40];
        public IntPtr Name;
        public IntPtr Path;
    }

    public unsafe struct TTopic
    {
        public long TopicID;
        public long ParentTopicID;
        public fixed byte StoreID[40];
        public IntPtr Name;
        public int Icon;
        public int SubType;

        public void Destructor()
        {
            NativeModule.FreeString(ref Name);
        }
    }

    public unsafe struct TTopicStore
    {
        public fixed byte StoreID[40];
        public IntPtr Name;
        public IntPtr File;
        public int State;

        public void Destructor()
        {
            NativeModule.FreeString(ref Name);
            NativeModule.FreeString(ref File);
        }
    }

    /// <summary>
    /// A session on the catalogue: a handle to its open connection and transaction, if begun.
    /// LogicalSessionRead and LogicalSessionWrite share this layout.
    /// </summary>
    public unsafe struct ILogicalSession
    {
        public IntPtr Handle;
        public int Write;

        public void Begin()
        {
            fixed (ILogicalSession* self = &this) NativeModule.BeginSession(self);
        }

        public void End()
        {
            fixed (ILogicalSession* self = &this) NativeModule.EndSession(self, true);
        }

        public void Destructor()
        {
            fixed (ILogicalSession* self = &this) NativeModule.EndSession(self, false);
        }
    }

    public unsafe struct LogicalSessionRead
    {
        public ILogicalSession Session;
    }

    public unsafe struct LogicalSessionWrite
    {
        public ILogicalSession Session;
    }
}
