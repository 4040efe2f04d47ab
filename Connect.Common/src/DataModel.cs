/*
 * Single shared facade over the native Dal that lists topic stores, reads topics and paths,
 * searches, and creates topics. InitDal must run first, since Native throws until dal is set. Each
 * native read sits inside a LogicalSessionRead opened with Begin and closed with End in a using
 * block. Name lookups walk the whole tree of the default store; GetTopicAndState classifies the
 * matches, and CreateOrGetOnDefaultLocation either reuses a root-level match or adds a new topic
 * under the store root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using ConnectWrapper;

namespace Connect.Common
{
    [ComVisible(false)]
    public class DataModel : IDataModel
    {
        /// <summary>
        /// The only instance, built by the static constructor; the private constructor keeps other
        /// code from making more, so one dal is shared by every caller of Instance.
        /// </summary>
        private static readonly DataModel instance;
        private Dal dal;

        static DataModel()
        {
            instance = new DataModel();
        }

        private DataModel()
        {
        }

        /// <summary>
        /// Tries the native default store once, and when that gives null asks the native side to
        /// Refresh and tries exactly once more. The result can still be null, which FindTopic and
        /// CreateOnDefaultLocation turn into a ConnectException.
        /// </summary>
        public ITopicStore EnsureDefaultTopicStoreWithRefresh
        {
            get
            {
                ITopicStore topicStore = EnsureDefaultTopicStore;
                if (topicStore == null)
                {
                    Native.Refresh();
                    topicStore = EnsureDefaultTopicStore;
                }
                return topicStore;
            }
        }

        /// <summary>
        /// Resolves the default store from the native default store ID rather than from TopicStores, so
        /// the LIVE filter does not apply here. Null when the native lookup finds nothing.
        /// </summary>
        public ITopicStore EnsureDefaultTopicStore
        {
            get
            {
                ITopicStore topicStore = null;
                string defaultTopicStoreID = Native.GetDefaultWordTopicStore();
                // GetTopicStore takes the store ID as a byte array, so the string from the native
                // side is encoded as ASCII bytes first.
                byte[] topicStoreID = Encoding.ASCII.GetBytes(defaultTopicStoreID);
                TTopicStore nativeTopicStore = Native.GetTopicStore(topicStoreID);
                if (nativeTopicStore != null)
                {
                    topicStore = new TopicStore(nativeTopicStore);
                }
                return topicStore; // return null if still not existing
            }
        }

        /// <summary>
        /// Scans the LIVE-filtered TopicStores list for the first store flagged IsDefault, so a
        /// removed default store is never returned here; null when no live store has the flag.
        /// </summary>
        public ITopicStore DefaultTopicStore
        {
            get
            {
                foreach (ITopicStore topicStore in TopicStores)
                {
                    if (topicStore.IsDefault)
                    {
                        return topicStore;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Every access checks dal; before InitDal it throws a plain Exception rather than
        /// returning null.
        /// </summary>
        public Dal Native
        {
            get
            {
                if (dal == null)
                {
                    throw new Exception("Call InitDal before using it.");
                }
                return dal;
            }
        }

        /// <summary>
        /// The resource library path is this assembly's directory plus a fixed file name; each call
        /// replaces dal with a fresh Dal.
        /// </summary>
        public void InitDal(int languageID)
        {
            string sDllPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            sDllPath += "\\ExplorerExtensionResources.dll";

            dal = new Dal();
            dal.LoadStringResource(sDllPath, languageID);
        }

        /// <summary>
        /// Rebuilds the list on each access from a fresh native list, keeping only stores whose
        /// State is LIVE; an empty native list gives an empty list.
        /// </summary>
        public IEnumerable<ITopicStore> TopicStores
        {
            get
            {
                var topicStores = new List<ITopicStore>();

                CTopicStoreList cTopicStoreList;
                Native.GetTopicStores(out cTopicStoreList);
                int iLen = cTopicStoreList.GetCount();
                for (int i = 0; i < iLen; i++)
                {
                    var ts = new TopicStore(cTopicStoreList.GetItem(i));
                    // do not show removed topicstores
                    if (ts.State == TTopicStore.TopicStoreState.LIVE)
                    {
                        topicStores.Add(ts);
                    }
                }

                return topicStores;
            }
        }

        /// <summary>
        /// Set by GetTopicAndState: None for no match, Default for a single match at root of the
        /// default store, DefaultAndOthers for several matches with one at that root, Others for
        /// matches none of which is there.
        /// </summary>
        [ComVisible(false)]
        public enum TopicLocationState
        {
            Default,
            None,
            DefaultAndOthers,
            Others
        }

        /// <summary>
        /// Returns the topic IDs on the path to topicID as the native side fills them, within one
        /// read session.
        /// </summary>
        public void GetTopicPath(byte[] topicStoreID, long topicID, out List<long> aList)
        {
            using (ILogicalSession ls = new LogicalSessionRead())
            {
                ls.Begin();
                Native.GetTopicPath(topicStoreID, topicID, out aList, ls);
                ls.End();
            }
        }
        
        /// <summary>
        /// Same ID path as the other overload, each ID then turned into its name through GetTopic,
        /// which opens its own read session inside this one. IDs whose lookup fails are skipped, so
        /// the list can be shorter than the path.
        /// </summary>
        public void GetTopicPath(byte[] topicStoreID, long topicID, out List<string> aList)
        {
            List<long> listIDs;
            using (ILogicalSession ls = new LogicalSessionRead())
            {
                ls.Begin();
                Native.GetTopicPath(topicStoreID, topicID, out listIDs, ls);
                aList = new List<string>();
                foreach (long itemID in listIDs)
                {
                    ITopic topic = GetTopic(new TopicIdentifier(topicStoreID, itemID));
                    if (topic != null)
                    {
                        aList.Add(topic.Name);
                    }
                }
                ls.End();
            }
        }

        /// <summary>
        /// Searches one store only; DoSearch calls it once per LIVE store and adds up the counts.
        /// </summary>
        public void GetSearchTopics(byte[] topicStoreID, string nameToSearch, out TopicSearchResultList aList)
        {
            using (ILogicalSession ls = new LogicalSessionRead()) 
            {
                ls.Begin();
                Native.GetSearchTopics(topicStoreID, nameToSearch, out aList, ls);
                ls.End();
            }
        }

        /// <summary>
        /// Returns null unless the native call returns 0. The UniformTopic is built from ttopic
        /// before the using block disposes ttopic.
        /// </summary>
        public ITopic GetTopic(TopicIdentifier topicIdentifier)
        {
            ITopic topic = null;
            using (ILogicalSession ls = new LogicalSessionRead())
            using (TTopic ttopic = new TTopic())
            {
                ls.Begin();
                int ret = Native.GetTopic(topicIdentifier.TopicStoreUUID, topicIdentifier.TopicID, ttopic, ls);
                ls.End();
                if (ret == 0)
                {
                    topic = new UniformTopic(ttopic);
                }
                return topic;
            }
        }

        /// <summary>
        /// True only when the topic is in the default store and has no parent (ParentTopicID -1),
        /// i.e. sits at root level. The default store is resolved as FindTopic resolves it, from
        /// the native default store ID; without one the topic is not on the default location.
        /// </summary>
        public bool IsOnDefaultLocation(ITopic topic)
        {
            bool isDefault = false;
            byte[] topicStoreID = topic.TopicStoreID;
            ITopicStore defaultTopicStore = EnsureDefaultTopicStoreWithRefresh;
            // SequenceEqual compares the store IDs byte by byte, where == on two arrays would
            // compare references.
            if (defaultTopicStore != null && topicStoreID.SequenceEqual(defaultTopicStore.TopicStoreID))
            {
                using (ILogicalSession ls = new LogicalSessionRead())
                using (TTopic ttopic = new TTopic())
                {
                    ls.Begin();
                    // The topic is read again from the native store so ParentTopicID comes from
                    // there rather than from the passed ITopic.
                    dal.GetTopic(topicStoreID, topic.TopicID, ttopic, ls);
                    ls.End();
                    if (ttopic.ParentTopicID == -1)
                    {
                        isDefault = true;
                    }
                }
            }
            return isDefault;
        }
        
        /// <summary>
        /// Actions_AddTopic receives only the parent's store ID and topic ID plus the name. The new
        /// topic is then read back from the parent's store by the returned ID.
        /// </summary>
        public ITopic CreateTopic(ITopic parentTopic, string name)
        {
            long newTopicID;
            using (TTopic parentTopicNative = new TTopic())
            {
                parentTopicNative.TopicStoreID = parentTopic.TopicStoreID;
                parentTopicNative.TopicID = parentTopic.TopicID;
                using (ILogicalSession ls = new LogicalSessionWrite())
                {
                    dal.Actions_AddTopic(parentTopicNative, name, out newTopicID, ls);
                }
            }

            ITopic newTopic = null;
            using (ILogicalSession ls = new LogicalSessionRead())
            using (TTopic newTopicNative = new TTopic())
            {
                ls.Begin();
                dal.GetTopic(parentTopic.TopicStoreID, newTopicID, newTopicNative, ls);
                ls.End();
                newTopic = new UniformTopic(newTopicNative);
            }
            return newTopic;
        }

        /// <summary>
        /// Adds a topic under the native root of the default store, then reads it back by its new
        /// ID; the default store is resolved again after the write, and either lookup failing
        /// throws ConnectException.
        /// </summary>
        public ITopic CreateOnDefaultLocation(string name)
        {
            long newTopicID;
            using (TTopic topicOnDefaultLocation = new TTopic())
            {
                // retrieve the default location (Root)
                ITopicStore topicStore = EnsureDefaultTopicStoreWithRefresh;
                if (topicStore == null)
                {
                    throw new ConnectException();
                }
                using (ILogicalSession ls = new LogicalSessionRead())
                {
                    ls.Begin();
                    dal.GetRoot(topicStore.TopicStoreID, topicOnDefaultLocation, ls);
                    ls.End();
                }

                // create new Topic on Default location
                using (ILogicalSession ls = new LogicalSessionWrite())
                {
                    dal.Actions_AddTopic(topicOnDefaultLocation, name, out newTopicID, ls);
                }
            }

            ITopicStore ts = EnsureDefaultTopicStoreWithRefresh;
            if (ts == null)
            {
                throw new ConnectException();
            }

            ITopic newTopic = null;
            using (ILogicalSession ls = new LogicalSessionRead())
            using (TTopic newTopicNative = new TTopic())
            {
                ls.Begin();
                dal.GetTopic(ts.TopicStoreID, newTopicID, newTopicNative, ls);
                ls.End();
                newTopic = new UniformTopic(newTopicNative);
            }
            return newTopic;
        }

        /// <summary>
        /// Matches come from FindTopic in tree order and the first one on the default location
        /// decides. Example: three matches with the second at root level give that second topic and
        /// DefaultAndOthers; one deeper match gives null and Others.
        /// </summary>
        public void GetTopicAndState(string name, out ITopic foundTopic, out TopicLocationState topicState)
        {
            foundTopic = null;
            topicState = TopicLocationState.None;
            List<ITopic> foundTopics = FindTopic(name);
            if (foundTopics.Count == 0)
            {
                return;
            }
            if (foundTopics.Count >= 1)
            {
                foreach (ITopic topic in foundTopics)
                {
                    if (Instance().IsOnDefaultLocation(topic))
                    {
                        if (foundTopics.Count == 1)
                        {
                            foundTopic = topic;
                            topicState = TopicLocationState.Default;
                        }
                        else
                        {
                            foundTopic = topic;
                            topicState = TopicLocationState.DefaultAndOthers;
                        }
                        return;
                    }
                }
                foundTopic = null;
                topicState = TopicLocationState.Others;
            }
        }
        
        /// <summary>
        /// A name found only below root level, or not at all, leads to a new topic under the
        /// default store's root; a match already at root level is returned as it is.
        /// </summary>
        public ITopic CreateOrGetOnDefaultLocation(string name)
        {
            ITopic topicOnDefaultLocation;
            ITopic foundTopic;
            TopicLocationState foundTopicState;
            GetTopicAndState(name, out foundTopic, out foundTopicState);

            if (foundTopicState == TopicLocationState.Default || foundTopicState == TopicLocationState.DefaultAndOthers)
            {
                topicOnDefaultLocation = foundTopic;
            }
            else // Others || None
            {
                // create on default location
                topicOnDefaultLocation = CreateOnDefaultLocation(name);
            }

            return topicOnDefaultLocation;
        }

        public static IDataModel Instance()
        {
            return instance;
        }

        /// <summary>
        /// Searches only the default store and throws ConnectException when none can be resolved
        /// even after a refresh. The name is lowercased once here so the recursive walk compares
        /// against it directly.
        /// </summary>
        private List<ITopic> FindTopic(string topicName)
        {
            var result = new List<ITopic>();
            ITopicStore ts = EnsureDefaultTopicStoreWithRefresh;
            if (ts == null)
            {
                throw new ConnectException();
            }
            FindTopic(ts.Children, topicName.ToLower(), result);
            return result;
        }

        /// <summary>
        /// Depth-first walk that checks a topic before its children and keeps descending after a
        /// match, so nested topics with the same name are all collected, parents first. ToLower
        /// follows the current culture.
        /// </summary>
        private void FindTopic(IEnumerable<ITopic> topics, string lowerTopicName, List<ITopic> result)
        {
            foreach (ITopic topic in topics)
            {
                if (topic.Name.ToLower() == lowerTopicName)
                    result.Add(topic);
                FindTopic(topic.Children, lowerTopicName, result);
            }
        }
    }
}
