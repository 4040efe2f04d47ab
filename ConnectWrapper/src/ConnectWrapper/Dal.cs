/*
 * Forwards topic and store operations to NativeModule, turning byte-array store IDs into ASCII
 * text and native results into wrapper objects and lists. Calls that take an ILogicalSession pass
 * its native pointer on, so the caller's Begin and End decide the transaction. Most methods return
 * NativeModule's integer result unchanged, which UniformTopic and TopicStore treat as failure when
 * nonzero. Store lookups reload the full store list through LoadStores and pick by ID text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using evteno;

namespace ConnectWrapper
{
    public unsafe partial class Dal
    {
        /// <summary>
        /// A null ID becomes an empty byte array instead of throwing; every byte above 127 decodes
        /// to '?', so such bytes all map to the same character.
        /// </summary>
        static string StoreID(byte[] topicStoreID) => Encoding.ASCII.GetString(topicStoreID ?? new byte[0]);

        public int Actions_AddTopic(TTopic pTopic, string name, out long topicID, int mode, ILogicalSession logicalSession)
        {
            // The new topic's ID comes back through topicID.
            return NativeModule.AddTopic(pTopic.GetNative(), name, out topicID, logicalSession.GetNative());
        }

        /// <summary>Connects each item (a file or folder path, or a topic as text) to each topic in lines.</summary>
        public int Actions_PerformPaste(List<string> items, List<string> lines, int mode, int noUI, ILogicalSession logicalSession)
        {
            // Passes mode and noUI through unchanged; items and lines go to NativeModule as given.
            return NativeModule.PerformPaste(items, lines, mode, noUI, logicalSession.GetNative());
        }

        public int Actions_RemoveTopicConnections(TopicIdentifier memTopic, ConnectionInfoListWritable connections, int mode, ILogicalSession logicalSession)
        {
            // The topic is split into its store ID text and topic ID for the native call, and
            // connections goes as its native list.
            return NativeModule.RemoveTopicConnections(StoreID(memTopic.TopicStoreUUID), memTopic.TopicID, connections.GetNative(), mode, logicalSession.GetNative());
        }

        public int Actions_RemoveFileConnections(string memFile, ConnectionInfoListWritable connections, int mode, ILogicalSession logicalSession)
        {
            return NativeModule.RemoveFileConnections(memFile, connections.GetNative(), mode, logicalSession.GetNative());
        }

        public int Actions_RenameTopic(TTopic pTopic, int mode, ILogicalSession logicalSession)
        {
            // UpdateTopic takes a field name and its new value from the TTopic, so the caller sets
            // Name on pTopic before calling; the two methods below follow the same pattern for
            // Icon and SubType.
            return NativeModule.UpdateTopic(pTopic.GetNative(), "Name", pTopic.Name, logicalSession.GetNative());
        }

        public int Actions_ChangeTopicIcon(TTopic pTopic, int mode, ILogicalSession logicalSession)
        {
            return NativeModule.UpdateTopic(pTopic.GetNative(), "Icon", pTopic.Icon, logicalSession.GetNative());
        }

        public int Actions_ChangeTopicSubType(TTopic pTopic, int mode, ILogicalSession logicalSession)
        {
            return NativeModule.UpdateTopic(pTopic.GetNative(), "SubType", pTopic.SubType, logicalSession.GetNative());
        }

        public int Actions_DeleteTopic(TTopic pTopic, ILogicalSession logicalSession)
        {
            // Deletion uses the IDs held in the native topic; UniformTopic.Delete sets only those.
            return NativeModule.DeleteTopic(pTopic.GetNative(), logicalSession.GetNative());
        }

        public int Actions_RenameTopicStore(byte[] topicStoreID, string name, ILogicalSession logicalSession)
        {
            return NativeModule.RenameTopicStore(StoreID(topicStoreID), name, logicalSession.GetNative());
        }

        // Registers the store file db as a topic store.
        public int Actions_Import(string db, int mode, ILogicalSession logicalSession)
        {
            return NativeModule.Import(db, logicalSession.GetNative());
        }

        public void LoadStringResource(string dllPath, int languageID)
        {
            NativeModule.LoadStringResource(dllPath, languageID);
        }

        // Reads what SetDefaultWordTopicStore writes; empty when nothing was set.
        public string GetDefaultWordTopicStore()
        {
            // The key is opened read-only from the current user's hive; a missing key or value, or
            // a non-string value, yields an empty string.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Connect4Office\\Word"))
            {
                return key?.GetValue("DefaultTopicStoreID") as string ?? "";
            }
        }

        static TTopicStore NewTopicStore(NativeModule.StoreRow store)
        {
            // Native memory sized for one store struct is allocated, filled from the row and
            // handed to the TTopicStore wrapper.
            var native = (evteno.TTopicStore*)NativeModule.@new((ulong)sizeof(evteno.TTopicStore));
            NativeModule.FillStore(native, store);
            return new TTopicStore(native);
        }

        // Null when no store has this ID.
        public TTopicStore GetTopicStore(byte[] topicStoreID)
        {
            string id = StoreID(topicStoreID);
            // Every lookup reloads all stores and takes the first whose ID text matches.
            NativeModule.StoreRow store = NativeModule.LoadStores().FirstOrDefault(s => s.ID == id);
            return store == null ? null : NewTopicStore(store);
        }

        public int GetTopicStores(out CTopicStoreList topicStores)
        {
            // Always returns 0; each store gets a freshly allocated native copy.
            topicStores = new CTopicStoreList(NativeModule.LoadStores().Select(NewTopicStore).ToList());
            return 0;
        }

        // Returns 0 when found.
        public int GetTopic(byte[] topicStoreID, long topicID, TTopic topic, ILogicalSession logicalSession)
        {
            return NativeModule.GetTopic(StoreID(topicStoreID), topicID, topic.GetNative(), logicalSession.GetNative());
        }

        public int GetRoot(byte[] topicStoreID, TTopic topic, ILogicalSession logicalSession)
        {
            return NativeModule.GetRoot(StoreID(topicStoreID), topic.GetNative(), logicalSession.GetNative());
        }

        // The topic IDs from the store's root down to the topic.
        public int GetTopicPath(byte[] topicStoreID, long topicID, out List<long> path, ILogicalSession logicalSession)
        {
            path = new List<long>();
            // path is set before the native call, so the caller gets a list even when the result
            // is nonzero.
            return NativeModule.GetTopicPath(StoreID(topicStoreID), topicID, path, logicalSession.GetNative());
        }

        public int GetChildren(byte[] topicStoreID, long topicID, out CTopicIDList children, ILogicalSession logicalSession)
        {
            var ids = new List<long>();
            int result = NativeModule.GetChildren(StoreID(topicStoreID), topicID, ids, logicalSession.GetNative());
            // The wrapper list is built whatever the result, holding any IDs the native call
            // added.
            children = new CTopicIDList(ids);
            return result;
        }

        public int GetSearchTopics(byte[] topicStoreID, string nameToSearch, out TopicSearchResultList results, ILogicalSession logicalSession)
        {
            var found = new List<IntPtr>();
            int result = NativeModule.SearchTopics(StoreID(topicStoreID), nameToSearch, found, logicalSession.GetNative());
            // Each returned pointer is cast to a native search result and wrapped.
            results = new TopicSearchResultList(found.Select(p => new TopicSearchResult((evteno.TTopicSearchResult*)p)).ToList());
            return result;
        }

        // The files, folders and topics connected to a topic.
        public int GetConnections(TopicIdentifier topic, out XFileList files, out XFolderList folders, out XTopicList topics, ILogicalSession logicalSession)
        {
            var found = new List<IntPtr>();
            int result = NativeModule.GetConnections(StoreID(topic.TopicStoreUUID), topic.TopicID, found, logicalSession.GetNative());
            var fileItems = new List<XFile>();
            var folderItems = new List<XFolder>();
            var topicItems = new List<XTopic>();
            foreach (IntPtr p in found)
            {
                var info = (evteno.ConnectionInfo*)p;
                // Kind chooses the list; any kind other than File or Folder is treated as a topic
                // connection.
                if (info->Kind == ConnectionKind.File)
                    fileItems.Add(new XFile((evteno.XFile*)info));
                else if (info->Kind == ConnectionKind.Folder)
                    folderItems.Add(new XFolder((evteno.XFolder*)info));
                else
                    topicItems.Add(new XTopic((evteno.XTopic*)info));
            }
            files = new XFileList(fileItems);
            folders = new XFolderList(folderItems);
            topics = new XTopicList(topicItems);
            return result;
        }

        // Null while the store file can be reached.
        public StoreNotAccessibleInfo GetStoreNotAccessibleInfo(byte[] topicStoreID)
        {
            string id = StoreID(topicStoreID);
            NativeModule.StoreRow store = NativeModule.LoadStores().FirstOrDefault(s => s.ID == id);
            // A missing store and a LIVE one both give null, so callers can't tell them apart
            // here.
            if (store == null || store.State == NativeModule.LIVE)
            {
                return null;
            }
            // The user and computer names come from the current process environment, not from the
            // store row.
            return new StoreNotAccessibleInfo(store.File, store.Name, Environment.UserName, Environment.MachineName);
        }
    }
}
