/*
 * Managed wrappers here each own a pointer to a native object, forward calls to it, and free it
 * when disposed, while Dal passes calls straight through to native module functions. Methods
 * dereference the private nativeObject field and then call GC.KeepAlive(this), so the wrapper
 * stays reachable until the native call returns. Disposal runs Dispose() to Dispose(true) to a
 * free routine. In FolderPlaceHolder, FilePlaceHolder, TopicSearchResult,
 * ConnectionInfoListWritable and TComment, that routine null-checks the field and clears it, so a
 * second call does nothing. Connection wrappers can instead give up their pointer through Release,
 * which ConnectionInfoListWritable.Add uses to move the native object into a native list.
 */
using evteno;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace ConnectWrapper
{
    /// <summary>
    /// Base for connection wrappers that can hand their native pointer to another owner; XFolder,
    /// XFile and XTopic override both members and cast their own native pointer to the native
    /// ConnectionInfo type.
    /// </summary>
    public abstract unsafe class ConnectionInfo
    {
        /// <summary>
        /// Implementations return the wrapped pointer and set their own field to null, so the
        /// caller becomes responsible for the native object and the wrapper must not be used for
        /// native calls afterwards.
        /// </summary>
        public abstract evteno.ConnectionInfo* Release();

        /// <summary>
        /// Implementations pass the session's native handle to the native GetOutState and return
        /// its integer result unchanged.
        /// </summary>
        public abstract int GetOutState(ILogicalSession logicalSession);
    }

    public unsafe partial class XFolder : VisualConnectionInfo, IDisposable
    {
        /// <summary>
        /// Owned native folder object; GetInfo and GetOutState need it non-null, so they must run
        /// before Release hands it away.
        /// </summary>
        private evteno.XFolder* nativeObject;

        private void XFolderDestructor() => FreeNativeResources();

        private void Destructor() => FreeNativeResources();

        public string VolumeGUID_obs => "2ODB: nativeObject->VolumeGUID";

        /// <summary>
        /// Passes the session's native handle to the native GetInfo and returns nothing; KeepAlive
        /// holds the wrapper reachable until that call has returned.
        /// </summary>
        public void GetInfo(ILogicalSession logicalSession)
        {
            nativeObject->GetInfo(logicalSession.GetNative());
            GC.KeepAlive(this);
        }

        public override int GetOutState(ILogicalSession logicalSession)
        {
            // The pointer is cast to the native ConnectionInfo type, so the call is made through
            // that type's GetOutState.
            int result = ((evteno.ConnectionInfo*)nativeObject)->GetOutState(logicalSession.GetNative());
            GC.KeepAlive(this);
            return result;
        }
    
        public override evteno.ConnectionInfo* Release()
        {
            // The pointer is copied before the field is cleared, which moves ownership to the
            // caller; a second Release returns null because the field is already null.
            evteno.XFolder* tmp = nativeObject;
            nativeObject = null;
            return (evteno.ConnectionInfo*)tmp;
        }
    
        public string LastKnownPath_obs => "2ODB: MarshalString(nativeObject->LastKnownPath)";

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches free the same way, so the value of disposing does not change what is
            // released.
            if (disposing)
            {
                FreeNativeResources();
            }
            else
            {
                FreeNativeResources();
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

    public unsafe partial class XFile : VisualConnectionInfo, IDisposable
    {
        /// <summary>
        /// Owned native file object, handled like XFolder's: Release clears it, and on Dispose the
        /// free routine here is named FreeNativeResource.
        /// </summary>
        private evteno.XFile* nativeObject;

        private void XFileDestructor() => FreeNativeResource();

        private void Destructor() => FreeNativeResource();

        public string VolumeGUID_obs => "2ODB";

        public override int GetOutState(ILogicalSession logicalSession)
        {
            // Same cast and call as XFolder.GetOutState, made on the native file object.
            int result = ((evteno.ConnectionInfo*)nativeObject)->GetOutState(logicalSession.GetNative());
            GC.KeepAlive(this);
            return result;
        }

        public void GetInfo(ILogicalSession logicalSession)
        {
            nativeObject->GetInfo(logicalSession.GetNative());
            GC.KeepAlive(this);
        }

        public override evteno.ConnectionInfo* Release()
        {
            // Copy then clear, as in XFolder.Release; after this call GetInfo and GetOutState must
            // not be used.
            evteno.XFile* tmp = nativeObject;
            nativeObject = null;
            return (evteno.ConnectionInfo*)tmp;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNativeResource();
            }
            else
            {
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

    /// <summary>
    /// Takes ownership of the native placeholder passed to the constructor and frees it on Dispose,
    /// so the caller must not free that pointer itself afterwards.
    /// </summary>
    public unsafe class FolderPlaceHolder : IDisposable
    {
        private evteno.FolderPlaceHolder* nativeObject;
        public FolderPlaceHolder(evteno.FolderPlaceHolder* FolderPlaceHolder)
        {
            nativeObject = FolderPlaceHolder;
        }

        private void FolderPlaceHolderDestructor() => FreeNativeResources();

        private void Destructor() => FreeNativeResources();

        /// <summary>
        /// Runs the native destructor first and then deletes the memory, passing 72 as the size;
        /// the null check plus clearing the field make a repeated call, such as Dispose after
        /// Dispose, do nothing.
        /// </summary>
        void FreeNativeResources()
        {
            evteno.FolderPlaceHolder* tmp = nativeObject;
            if (tmp != null)
            {
                tmp->Destructor();
                NativeModule.delete(tmp, 72UL);
                nativeObject = null;
            }
        }

        /// <summary>
        /// Each read makes a new 38-byte array copied from the start of the native object, so
        /// changes to the returned array do not reach native memory; read it only before Dispose,
        /// while the native object still exists.
        /// </summary>
        public byte[] UUID
        {
            get
            {
                byte[] _UUID = new byte[38];
                // Copy over to managed array.
                Marshal.Copy((IntPtr)nativeObject, _UUID, 0, 38);
                GC.KeepAlive(this);
                return _UUID;
            }
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNativeResources();
            }
            else
            {
                FreeNativeResources();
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

    /// <summary>
    /// Same ownership and freeing rules as FolderPlaceHolder, applied to a native file placeholder.
    /// </summary>
    public unsafe class FilePlaceHolder : IDisposable
    {
        private evteno.FilePlaceHolder* nativeObject;
        public FilePlaceHolder(evteno.FilePlaceHolder* FilePlaceHolder)
        {
            nativeObject = FilePlaceHolder;
        }

        private void FilePlaceHolderDestructor() => FreeNativeResources();

        private void Destructor() => FreeNativeResources();

        void FreeNativeResources()
        {
            evteno.FilePlaceHolder* tmp = nativeObject;
            if (tmp != null)
            {
                tmp->Destructor();
                NativeModule.delete(tmp, 72UL);
                nativeObject = null;
            }
        }

        public byte[] UUID
        {
            get
            {
                byte[] _UUID = new byte[38];
                // Copy over to managed array.
                Marshal.Copy((IntPtr)nativeObject, _UUID, 0, 38);
                GC.KeepAlive(this);
                return _UUID;
            }
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNativeResources();
            }
            else
            {
                FreeNativeResources();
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

    public unsafe partial class XTopic : VisualConnectionInfo, IDisposable
    {
        /// <summary>
        /// Owned native topic object; Release clears it, so GetInfo and GetOutState must run before
        /// the topic is added to a ConnectionInfoListWritable.
        /// </summary>
        private evteno.XTopic* nativeObject;

        private void XTopicDestructor() => FreeNativeResources();

        private void Destructor() => FreeNativeResources();

        public override int GetOutState(ILogicalSession logicalSession)
        {
            int result = ((evteno.ConnectionInfo*)nativeObject)->GetOutState(logicalSession.GetNative());
            GC.KeepAlive(this);
            return result;
        }

        public override evteno.ConnectionInfo* Release()
        {
            evteno.XTopic* tmp = nativeObject;
            nativeObject = null;
            return (evteno.ConnectionInfo*)tmp;
        }

        public void GetInfo(ILogicalSession logicalSession)
        {
            nativeObject->GetInfo(logicalSession.GetNative());
            GC.KeepAlive(this);
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNativeResources();
            }
            else
            {
                FreeNativeResources();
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
    } // end XTopic : public VisualConnectionInfo

    /// <summary>
    /// Owns one native topic search result given to the constructor, reads the ID, name, path and
    /// store ID out of it, and frees it on Dispose.
    /// </summary>
    public unsafe class TopicSearchResult : IDisposable
    {
        private evteno.TTopicSearchResult* nativeObject;

        public TopicSearchResult(evteno.TTopicSearchResult* topicSearchResult)
        {
            nativeObject = topicSearchResult;
        }

        private void TopicSearchResultDestructor() => FreeNativeResources();

        private void Destructor() => FreeNativeResources();

        void FreeNativeResources()
        {
            evteno.TTopicSearchResult* tmp = nativeObject;
            if (tmp != null)
            {
                // Frees with one native deleting-destructor call, passing 1 as its second
                // argument, instead of a separate destructor call followed by delete.
                NativeModule.TTopicSearchResult_DeletingDestructor(tmp, 1U);
                nativeObject = null;
            }
        }

        public long GetTopicID()
        {
            // Reads the first 8 bytes of the native result as the topic ID; this is valid only
            // before Dispose.
            return *(long*)nativeObject;
        }

        /// <summary>
        /// Converts the native Name field to a managed string through ReadString.
        /// </summary>
        public string GetTopicName() => NativeModule.ReadString(nativeObject->Name);

        /// <summary>Where the topic is: the names from the store down to its parent.</summary>
        public string GetTopicPath() => NativeModule.ReadString(nativeObject->Path);

        /// <summary>
        /// Encodes the string returned by GetID as ASCII, one byte per character, so any character
        /// outside ASCII becomes a question-mark byte.
        /// </summary>
        public byte[] TopicStoreID() => System.Text.Encoding.ASCII.GetBytes(NativeModule.GetID(nativeObject->StoreID));

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNativeResources();
            }
            else
            {
                FreeNativeResources();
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
    } // end TopicSearchResult : public IDisposable

    /// <summary>
    /// Owns a native connection list that is allocated in the constructor and freed on Dispose;
    /// GetNative lends the pointer to callers without giving up ownership.
    /// </summary>
    public unsafe class ConnectionInfoListWritable : IDisposable
    {
        private std.ConnectionInfoList* nativeObject;

        public ConnectionInfoListWritable()
        {
            // Allocates 24 bytes through the native allocator, and the same 24 is passed to delete
            // when the list is freed.
            nativeObject = (std.ConnectionInfoList*)NativeModule.@new(24UL);
        }

        /// <summary>Takes over the native object of the connection.</summary>
        public void Add(ConnectionInfo connection)
        {
            // Release runs before Push and clears the connection's own pointer, so afterwards the
            // native object belongs only to the list and the connection wrapper can no longer call
            // into it.
            nativeObject->Push(connection.Release());
            GC.KeepAlive(this);
        }

        private void ConnectionInfoListWritableDestructor() => FreeNativeResources();

        private void Destructor() => FreeNativeResources();

        /// <summary>
        /// The returned pointer stays owned by this list and becomes null once Dispose has run.
        /// </summary>
        public std.ConnectionInfoList* GetNative() => nativeObject;

        void FreeNativeResources()
        {
            std.ConnectionInfoList* tmp = nativeObject;
            if (tmp != null)
            {
                // Runs the native destructor before freeing the 24 bytes allocated in the
                // constructor; the null check makes repeated calls do nothing.
                tmp->Destructor();
                NativeModule.delete(tmp, 24UL);
                nativeObject = null;
            }
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNativeResources();
            }
            else
            {
                FreeNativeResources();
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
    } // end ConnectionInfoListWritable : public IDisposable

    /// <summary>
    /// Owns one native comment given to the constructor and frees it on Dispose, passing 160 as the
    /// size to delete after running the native destructor.
    /// </summary>
    public unsafe class TComment : IDisposable
    {
        private evteno.TComment* nativeObject;

        public TComment(evteno.TComment* comment)
        {
            nativeObject = comment;
        }

        private void TCommentDestructor() => FreeNativeResource();

        private void Destructor() => FreeNativeResource();

        void FreeNativeResource()
        {
            evteno.TComment* tmp = nativeObject;
            if (tmp != null)
            {
                tmp->Destructor();
                NativeModule.delete(tmp, 160UL);
                nativeObject = null;
            }
        }

        public virtual int GetID()
        {
            // Reads the first 8 bytes as a long and keeps only the low 32 bits; for example,
            // 4294967301 (2^32 + 5) becomes 5.
            return (int)(*(long*)nativeObject);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNativeResource();
            }
            else
            {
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
    } // end TComment : public IDisposable

    public unsafe partial class Dal
    {
        // This method checks to see if the OLE Database (ODB) being accessed
        // is compatible with this version.
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsStoreCompatibleOdb()
        {
            // The native check returns an int, and any nonzero value counts as compatible.
            return NativeModule.isStoreCompatibleOdb() != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsStoreCompatibleJdb(long programVersion, long storeVersionBegin, long storeVersionEnd)
        {
            // Each 64-bit argument is cast to int, which keeps only its low 32 bits, so a value
            // outside the int range reaches native code changed; for example, 2^32 + 7 arrives as
            // 7.
            return NativeModule.isStoreCompatibleJdb((int)programVersion, (int)storeVersionBegin, (int)storeVersionEnd) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsStoreCompatibleAdb(long programVersion, long storeVersionBegin, long storeVersionEnd)
        {
            // Same int casts as IsStoreCompatibleJdb, applied to the Adb check.
            return NativeModule.isStoreCompatibleAdb((int)programVersion, (int)storeVersionBegin, (int)storeVersionEnd) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckStoresCorrectPermissions()
        {
            // Maps the native int to bool: zero is false and anything else is true.
            return NativeModule.checkStoresCorrectPermissions() != 0;
        }

        // Routines related to refreshes
        public void Refresh()
        {
            // Calls refreshDatabaseCaches with no session, which is a different native function
            // from the refreshCaches used by UNITTEST_RefreshCaches.
            NativeModule.refreshDatabaseCaches();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IFileOperationHook_obsolete()
        {
            // Returns true when the native hook call reports nonzero; the unhook method below maps
            // its result the same way.
            return NativeModule.HookIFileOperation() != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IFileOperationUnhook_obsolete()
        {
            return NativeModule.UnhookIFileOperation() != 0;
        }

        /// <summary>
        /// Stores the given string under a fixed key in the current user's registry hive, as the
        /// value named DefaultTopicStoreID.
        /// </summary>
        public void SetDefaultWordTopicStore(string defaultTopicStore)
        {
            Microsoft.Win32.RegistryKey key;
            Microsoft.Win32.RegistryKey currentUser;

            currentUser = Microsoft.Win32.Registry.CurrentUser;
            key = currentUser.OpenSubKey("Software\\Connect4Office\\Word", true);
            // OpenSubKey returns null when the key does not exist; CreateSubKey then creates it
            // and returns it open for writing.
            if (null == key)
            {
                key = currentUser.CreateSubKey("Software\\Connect4Office\\Word");
            }

            // Replaces any existing value of that name, and Close then releases the key handle.
            key.SetValue("DefaultTopicStoreID", defaultTopicStore);
            key.Close();
        }

        // InTree - returns whether the target topic is in the source topic's topic tree
        [return: MarshalAs(UnmanagedType.U1)]
        public bool InTree(long targetTopicID, long sourceTopicID, ILogicalSession logicalSession)
        {
            // Both topic IDs go to native code as 64-bit values, and the native int becomes a bool
            // by comparison with zero.
            return NativeModule.inTree(targetTopicID, sourceTopicID, logicalSession.GetNative()) != 0;
        }

        public void LicenseInformation(IntPtr parentHWND)
        {
            // The IntPtr is converted to a native window-handle pointer and passed as the parent
            // window.
            NativeModule.licenseInformationDisplay((HWND__*)parentHWND.ToPointer());
        }

        public int Actions_AddTopic(TTopic pTopic, string name, out long topicID, ILogicalSession logicalSession)
        {
            // Calls the overload that takes one extra argument, passing 0 for it, and returns that
            // overload's int result.
            return Actions_AddTopic(pTopic, name, out topicID, 0, logicalSession);
        }

        // begin Paste actions

        public unsafe int Actions_PerformPaste(List<string> items, List<string> lines, ILogicalSession logicalSession)
        {
            // Calls the five-argument overload with 0 and 0; Actions_PerformPaste_NOUI differs
            // only by passing 1 as the fourth argument.
            return Actions_PerformPaste(items, lines, 0, 0, logicalSession);
        }

        public unsafe int Actions_PerformPaste_NOUI(List<string> items, List<string> lines, ILogicalSession logicalSession)
        {
            return Actions_PerformPaste(items, lines, 0, 1, logicalSession);
        }

        // end Paste actions

        // begin unlink actions

        public unsafe int Actions_RemoveTopicConnections(TopicIdentifier memTopic, ConnectionInfoListWritable connections, ILogicalSession logicalSession)
        {
            // Passes 0 for the extra argument and hands the list wrapper through unchanged.
            return Actions_RemoveTopicConnections(memTopic, connections, 0, logicalSession);
        }

        public unsafe int Actions_RemoveFileConnections(string memFile, ConnectionInfoListWritable connections, ILogicalSession logicalSession)
        {
            return Actions_RemoveFileConnections(memFile, connections, 0, logicalSession);
        }

        // end unlink actions

        // begin Relabel actions

        public int Actions_RenameTopic(TTopic pTopic, ILogicalSession logicalSession)
        {
            // Like the other short Actions overloads, this one passes 0 for the added argument and
            // returns the overload's result.
            return Actions_RenameTopic(pTopic, 0, logicalSession);
        }
        // End Relabel Actions

        // Begin Edit Topic Actions

        public int Actions_ChangeTopicIcon(TTopic pTopic, ILogicalSession logicalSession)
        {
            return Actions_ChangeTopicIcon(pTopic, 0, logicalSession);
        }

        public int Actions_ChangeTopicSubType(TTopic pTopic, ILogicalSession logicalSession)
        {
            return Actions_ChangeTopicSubType(pTopic, 0, logicalSession);
        }

        // Begin IMPORT
        public int Actions_Import(string db, ILogicalSession logicalSession)
        {
            return Actions_Import(db, 0, logicalSession);
        }
        // End IMPORT

        // Begin COMMENT

        public int Comment_File_Delete(long id, ILogicalSession logicalSession)
        {
            // Returns the native status unchanged; the file, folder and topic variants differ only
            // in which native delete they call.
            return NativeModule.Comment_File_Delete(id, logicalSession.GetNative());
        }

        public int Comment_Folder_Delete(long id, ILogicalSession logicalSession)
        {
            return NativeModule.Comment_Folder_Delete(id, logicalSession.GetNative());
        }

        public int Comment_Topic_Delete(long id, ILogicalSession logicalSession)
        {
            return NativeModule.Comment_Topic_Delete(id, logicalSession.GetNative());
        }

        //Begin place holder administration functions
        public int ForceSingleFolderPlaceHolders(ILogicalSession logicalSession)
        {
            // Passes the session's native handle and returns the native status unchanged.
            return NativeModule.ForceSingleFolderPlaceHolders(logicalSession.GetNative());
        }

        public int ForceSingleFilePlaceHolders(ILogicalSession logicalSession)
        {
            return NativeModule.ForceSingleFilePlaceHolders(logicalSession.GetNative());
        }

        public int DAL_ResetFolderVolume(long oldVolumeBaseID, long newVolumeBaseID, ILogicalSession logicalSession)
        {
            // Both volume base IDs go to native code as 64-bit values without conversion.
            return NativeModule.DAL_ResetFolderVolume(oldVolumeBaseID, newVolumeBaseID, logicalSession.GetNative());
        }

        // Used to update references to a VolumeBaseID from a different database version.
        public int DAL_ResetFileVolume(long oldVolumeBaseID, long newVolumeBaseID, ILogicalSession logicalSession)
        {
            return NativeModule.DAL_ResetFileVolume(oldVolumeBaseID, newVolumeBaseID, logicalSession.GetNative());
        }

        public int DAL_DeleteVolumeBase(long oldVolumeBaseID, ILogicalSession logicalSession)
        {
            // Passes the ID and the session's native handle, and returns the native status as it
            // is.
            return NativeModule.DAL_DeleteVolumeBase(oldVolumeBaseID, logicalSession.GetNative());
        }

        public int DAL_DelVolumeBaseAlternative(long iVolumeBaseAlternativeID, ILogicalSession logicalSession)
        {
            return NativeModule.DAL_DelVolumeBaseAlternative(iVolumeBaseAlternativeID, logicalSession.GetNative());
        }
	
        // Begin Unit Testing Additions
        public void UNITTEST_LogicalSessionWrite_DelayBetweenCommit(long milliseconds)
        {
            // Passes the delay, in milliseconds, unchanged as a long to the native setting.
            NativeModule.LogicalSessionWrite_DelayBetweenCommit(milliseconds);
        }

        public void UNITTEST_RefreshCaches()
        {
            // Calls refreshCaches, a different native function from the refreshDatabaseCaches used
            // by Refresh.
            NativeModule.refreshCaches();
        }
        // End Unit Testing Additions

    } // End Dal public class

    // Port and IO are public classes not yet implemented.
    // They are held here for place holding purposes only.
    public class Port { }
    public class IO { }

} // End namespace ConnectWrapper
