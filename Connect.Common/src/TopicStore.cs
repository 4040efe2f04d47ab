/*
 * Holds one topic store's ID, name and state as read at construction. Other questions, such as its
 * children and whether it is the default, go to DataModel's native layer on every access. Equality
 * and hashing go by the store ID bytes, so two instances for the same store match.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ConnectWrapper;

namespace Connect.Common
{
    /// <summary>A topic store, read from the TTopicStore it is built from.</summary>
    public class TopicStore : ITopicStore
    {
        public TopicStore(TTopicStore topicStore)
        {
            TopicStoreID = topicStore.TopicStoreID;
            Name = topicStore.Name;
            State = topicStore.State;
        }

        public byte[] TopicStoreID { get; }

        public string Name { get; private set; }

        public TTopicStore.TopicStoreState State { get; }

        int ITopicStore.State => (int)State;

        /// <summary>
        /// Loads the whole child list just to test for one entry.
        /// </summary>
        public bool HasChildren => Children.Any();

        /// <summary>The topics under the store's root topic.</summary>
        public IEnumerable<ITopic> Children
        {
            get
            {
                using (ILogicalSession ls = new LogicalSessionRead())
                using (TTopic root = new TTopic())
                {
                    ls.Begin();
                    DataModel.Instance().Native.GetRoot(TopicStoreID, root, ls);
                    ls.End();
                    // The root is read in its own session, and GetChildren then opens a separate
                    // one for the listing.
                    return UniformTopic.GetChildren(TopicStoreID, root.TopicID);
                }
            }
        }

        /// <summary>
        /// True only when the saved default ID text equals this store's ID decoded as ASCII, the
        /// same text MakeDefault saves.
        /// </summary>
        public bool IsDefault => DataModel.Instance().Native.GetDefaultWordTopicStore() == Encoding.ASCII.GetString(TopicStoreID);

        public void MakeDefault()
        {
            DataModel.Instance().Native.SetDefaultWordTopicStore(Encoding.ASCII.GetString(TopicStoreID));
        }

        public void Rename(string newNAme)
        {
            using (ILogicalSession ls = new LogicalSessionWrite())
            {
                if (DataModel.Instance().Native.Actions_RenameTopicStore(TopicStoreID, newNAme, ls) != 0)
                {
                    throw new ConnectException("The topic store could not be renamed.");
                }
            }
            // The cached name changes only after the native rename returned 0.
            Name = newNAme;
        }

        public bool Equals(ITopicStore other) => other != null && TopicStoreID.SequenceEqual(other.TopicStoreID);

        public override bool Equals(object obj) => Equals(obj as ITopicStore);

        public override int GetHashCode() => Encoding.ASCII.GetString(TopicStoreID).GetHashCode();
    }
}
