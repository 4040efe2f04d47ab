/*
 * Represents one topic by its store ID and topic ID, caching only its name and reading store
 * state, children, path and connections from DataModel's native layer on each access. GetChildren,
 * shared with TopicStore, reads the child IDs in a read session and resolves each through
 * DataModel.GetTopic. GetConnections is an iterator, so the connection lists are read only when
 * enumeration starts, and each item's state is checked as it is yielded. Rename, Delete and the
 * connect and disconnect methods use a write session and throw ConnectException when the native
 * call returns nonzero.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ConnectWrapper;

namespace Connect.Common
{
    /// <summary>A topic, read from the TTopic it is built from; it compares by store ID and topic ID.</summary>
    public class UniformTopic : ITopic
    {
        public UniformTopic(TTopic topic)
        {
            TopicStoreID = topic.TopicStoreID;
            TopicID = topic.TopicID;
            Name = topic.Name;
        }

        public byte[] TopicStoreID { get; }

        public long TopicID { get; }

        public string Name { get; private set; }

        /// <summary>The state of the topic's store.</summary>
        public int State
        {
            get
            {
                TTopicStore topicStore = DataModel.Instance().Native.GetTopicStore(TopicStoreID);
                // A store that can't be found is reported as NOTACCESSIBLE, and the enum is
                // returned as its int value.
                return (int)(topicStore == null ? TTopicStore.TopicStoreState.NOTACCESSIBLE : topicStore.State);
            }
        }

        public bool HasChildren => Children.Any();

        public IEnumerable<ITopic> Children => GetChildren(TopicStoreID, TopicID);

        internal static IEnumerable<ITopic> GetChildren(byte[] topicStoreID, long topicID)
        {
            CTopicIDList children;
            using (ILogicalSession ls = new LogicalSessionRead())
            {
                ls.Begin();
                DataModel.Instance().Native.GetChildren(topicStoreID, topicID, out children, ls);
                ls.End();
            }
            var topics = new List<ITopic>();
            for (int i = 0; i < children.GetCount(); i++)
            {
                ITopic topic = DataModel.Instance().GetTopic(new TopicIdentifier(topicStoreID, children.GetItem(i)));
                // IDs that DataModel can't turn into a topic are dropped, so the list can be
                // shorter than the native ID count.
                if (topic != null)
                {
                    topics.Add(topic);
                }
            }
            return topics;
        }

        public IStoreNotAccesibleInfo StoreNotAccesibleInfo
        {
            get
            {
                StoreNotAccessibleInfo info = DataModel.Instance().Native.GetStoreNotAccessibleInfo(TopicStoreID);
                return info == null ? null : new StoreNotAccesibleInfo(info);
            }
        }

        /// <summary>The names from the store down to the topic.</summary>
        public string Path
        {
            get
            {
                List<string> names;
                DataModel.Instance().GetTopicPath(TopicStoreID, TopicID, out names);
                // For example, the names Store, Projects and Alpha give Store\Projects\Alpha.
                return string.Join("\\", names);
            }
        }

        private TopicIdentifier Identifier => new TopicIdentifier(TopicStoreID, TopicID);

        public IEnumerable<IConnection> GetConnections()
        {
            // A null source means the walk is never cancelled.
            return GetConnections(null);
        }

        /// <summary>Lists the connections one by one until the token is cancelled.</summary>
        public IEnumerable<IConnection> GetConnections(CancellationTokenSource cancellationToken)
        {
            XFileList files;
            XFolderList folders;
            XTopicList topics;
            using (ILogicalSession ls = new LogicalSessionRead())
            {
                ls.Begin();
                DataModel.Instance().Native.GetConnections(Identifier, out files, out folders, out topics, ls);
                ls.End();
            }
            // Files come first, then folders, then topics, which fixes the order of the yielded
            // connections.
            var items = new List<VisualConnectionInfo>();
            for (int i = 0; i < files.GetCount(); i++) items.Add(files.GetItem(i));
            for (int i = 0; i < folders.GetCount(); i++) items.Add(folders.GetItem(i));
            for (int i = 0; i < topics.GetCount(); i++) items.Add(topics.GetItem(i));

            foreach (VisualConnectionInfo item in items)
            {
                // Cancellation is checked before each item, so a request stops the walk before the
                // next connection is built.
                if (cancellationToken != null && cancellationToken.IsCancellationRequested)
                {
                    yield break;
                }
                ConnectionStates state;
                using (ILogicalSession ls = new LogicalSessionRead())
                {
                    // GetOutState returning 0 means Ready and any other value NotFound; this
                    // session is used without Begin.
                    state = item.GetOutState(ls) == 0 ? ConnectionStates.Ready : ConnectionStates.NotFound;
                }
                if (item is XFile file)
                {
                    // The name is the last path segment: C:\Docs\a.txt gives a.txt, while a path
                    // ending in a separator gives an empty name.
                    yield return new Connection(ConnectionType.File, System.IO.Path.GetFileName(file.Path), file.Path, state);
                }
                else if (item is XFolder folder)
                {
                    yield return new Connection(ConnectionType.Folder, System.IO.Path.GetFileName(folder.Path), folder.Path, state);
                }
                else
                {
                    // Any item that is neither a file nor a folder is taken as a topic; if
                    // GetTopic returns null, Name and Path are null.
                    ITopic topic = DataModel.Instance().GetTopic(((XTopic)item).Topic);
                    yield return new Connection(ConnectionType.Topic, topic?.Name, topic?.Path, state);
                }
            }
        }

        public void ConnectFiles(List<string> files)
        {
            using (ILogicalSession ls = new LogicalSessionWrite())
            {
                // This topic is passed as its identifier text, the only entry in the target list,
                // so every path is connected to it.
                if (DataModel.Instance().Native.Actions_PerformPaste_NOUI(files, new List<string> { Identifier.ToString() }, ls) != 0)
                {
                    throw new ConnectException("The files could not be connected.");
                }
            }
        }

        public void DisconnectFiles(List<string> files)
        {
            using (ConnectionInfoListWritable connections = new ConnectionInfoListWritable())
            using (ILogicalSession ls = new LogicalSessionWrite())
            {
                foreach (string file in files)
                {
                    // A path that exists as a directory is removed as a folder connection; any
                    // other path, missing ones included, is removed as a file.
                    connections.Add(Directory.Exists(file) ? (ConnectionInfo)new XFolder(file) : new XFile(file));
                }
                if (DataModel.Instance().Native.Actions_RemoveTopicConnections(Identifier, connections, ls) != 0)
                {
                    throw new ConnectException("The files could not be disconnected.");
                }
            }
        }

        public void Rename(string name)
        {
            using (ILogicalSession ls = new LogicalSessionWrite())
            using (TTopic topic = new TTopic())
            {
                DataModel.Instance().Native.GetTopic(TopicStoreID, TopicID, topic, ls);
                topic.Name = name;
                // The current native topic is read first, so only its name changes before the
                // rename is saved.
                if (DataModel.Instance().Native.Actions_RenameTopic(topic, ls) != 0)
                {
                    throw new ConnectException("The topic could not be renamed.");
                }
            }
            Name = name;
        }

        public void Delete()
        {
            using (ILogicalSession ls = new LogicalSessionWrite())
            using (TTopic topic = new TTopic { TopicStoreID = TopicStoreID, TopicID = TopicID })
            {
                if (DataModel.Instance().Native.Actions_DeleteTopic(topic, ls) != 0)
                {
                    throw new ConnectException("The topic could not be deleted.");
                }
            }
        }

        public bool Equals(ITopic other) => other != null && TopicID == other.TopicID && TopicStoreID.SequenceEqual(other.TopicStoreID);

        public override bool Equals(object obj) => Equals(obj as ITopic);

        /// <summary>
        /// Only the topic ID feeds the hash, so topics with the same ID in different stores share a
        /// hash yet compare unequal.
        /// </summary>
        public override int GetHashCode() => TopicID.GetHashCode();
    }

    /// <summary>Where and by whom an unreachable topic store was last opened.</summary>
    public class StoreNotAccesibleInfo : IStoreNotAccesibleInfo
    {
        public StoreNotAccesibleInfo(StoreNotAccessibleInfo info)
        {
            LastKnownStoreLocation = info.LastKnownStoreLocation;
            LastKnownStoreName = info.LastKnownStoreName;
            LastKnownUserName = info.LastKnownUserName;
            LastKnownComputer = info.LastKnownComputer;
        }

        public string LastKnownStoreLocation { get; }
        public string LastKnownStoreName { get; }
        public string LastKnownUserName { get; }
        public string LastKnownComputer { get; }

        /// <summary>
        /// Example: store S1 at D:\s1.db, user u1 and computer c1 give "S1 (D:\s1.db) cannot be
        /// reached; last opened by u1 on c1."
        /// </summary>
        public string Info => LastKnownStoreName + " (" + LastKnownStoreLocation + ") cannot be reached; last opened by "
            + LastKnownUserName + " on " + LastKnownComputer + ".";
    }
}
