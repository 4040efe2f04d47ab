using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConnectWrapper;

namespace Connect.Common
{
    /// <summary>
    /// The topic tree: the LIVE topic stores and, below each, its topics, read through DataModel as
    /// a node is expanded.
    /// </summary>
    public class NstcUserControl : UserControl
    {
        public delegate void SelectedTopicChangedEventHandler(object sender, UnmanagedSelectedTopicChangedEventArgs e);

        /// <summary>Raised with the topic's identifier text when another topic is selected.</summary>
        public event SelectedTopicChangedEventHandler SelectedTopicChanged;

        private readonly TreeView treeView;

        public NstcUserControl()
        {
            treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            treeView.BeforeExpand += (sender, e) => LoadChildren(e.Node);
            treeView.AfterSelect += treeView_AfterSelect;
            Controls.Add(treeView);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            treeView.Nodes.Clear();
            foreach (ITopicStore topicStore in DataModel.Instance().TopicStores)
            {
                treeView.Nodes.Add(NewNode(topicStore.Name, topicStore));
            }
        }

        private static TreeNode NewNode(string text, object item)
        {
            var node = new TreeNode(text) { Tag = item };
            if (new HierarchicWrapper(item).HasChildren)
            {
                // An empty node stands for the children until the node is expanded.
                node.Nodes.Add(new TreeNode());
            }
            return node;
        }

        private static void LoadChildren(TreeNode node)
        {
            if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
            {
                node.Nodes.Clear();
                foreach (ITopic topic in new HierarchicWrapper(node.Tag).Children)
                {
                    node.Nodes.Add(NewNode(topic.Name, topic));
                }
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var topic = e.Node.Tag as ITopic;
            if (topic != null)
            {
                SelectedTopicChanged?.Invoke(this, new UnmanagedSelectedTopicChangedEventArgs(new TopicIdentifier(topic.TopicStoreID, topic.TopicID).ToString()));
            }
        }

        /// <summary>Opens the path to the topic and selects it.</summary>
        public void SelectTopic(TopicIdentifier topicIdentifier)
        {
            List<long> path;
            DataModel.Instance().GetTopicPath(topicIdentifier.TopicStoreUUID, topicIdentifier.TopicID, out path);
            TreeNode node = treeView.Nodes.Cast<TreeNode>()
                .FirstOrDefault(n => ((ITopicStore)n.Tag).TopicStoreID.SequenceEqual(topicIdentifier.TopicStoreUUID));
            // The path starts with the store's root topic, which the store's node stands for.
            foreach (long topicID in path.Skip(1))
            {
                if (node == null)
                {
                    return;
                }
                LoadChildren(node);
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => (n.Tag as ITopic)?.TopicID == topicID);
            }
            if (node != null)
            {
                treeView.SelectedNode = node;
            }
        }
    }
}
