/*
 * Combines a topic tree with a search box and a virtual list of matches. Each text change aborts
 * any running search and starts a worker thread that searches every LIVE store, appending rows to
 * virtualListViewItems on the UI thread through Invoke and finally setting VirtualListSize, after
 * which the ListView pulls rows through RetrieveVirtualItem. A column click sorts that backing
 * list with the shared sorter and resets the size to redraw, and choosing a result selects its
 * topic in the tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ConnectWrapper;

namespace Connect.Common
{
    public partial class NstcSearchUserControl : UserControl
    {
        /// <summary>
        /// Keeps column and order between searches, so DoSearch re-sorts new results the way the
        /// user last chose.
        /// </summary>
        readonly ListViewColumnSorter lvwColumnSorterSearchResults;
        /// <summary>
        /// True while the results panel is shown; decides what the next button click does.
        /// </summary>
        private bool buttonCollapseExpand_IsExpaned;
        /// <summary>
        /// The search thread started last, or null; guarded by lockObj.
        /// </summary>
        private Thread previousThread;
        private readonly Object lockObj = new Object();
        /// <summary>
        /// Rows behind the virtual ListView; cleared, filled and sorted only on the UI thread, and
        /// read by RetrieveVirtualItem by index.
        /// </summary>
        List<ListViewItem> virtualListViewItems = new List<ListViewItem>();

        public NstcSearchUserControl()
        {
            InitializeComponent();
            
            lvwColumnSorterSearchResults = new ListViewColumnSorter();

            // splitter of 2 px wide
            splitContainer3.SplitterWidth = 2;
            // hidden
            splitContainer3.Panel2Collapsed = true;
            // The results panel starts collapsed and hidden; it opens when text is typed.
            splitContainer3.Panel2.Hide();
        }

        ~NstcSearchUserControl()
        {

        }

        // event re-directing from topicsTree where subscription can be made
        public event NstcUserControl.SelectedTopicChangedEventHandler SelectedTopicChanged
        {
            add { topicsTree.SelectedTopicChanged += value; }
            remove { topicsTree.SelectedTopicChanged -= value; }
        }

        /// <summary>
        /// Fast typing leaves only the newest search running, since each change first aborts the
        /// previous thread. Non-empty text opens the results panel even if the user had collapsed
        /// it; empty text clears the results, disables the toggle button and collapses the panel.
        /// </summary>
        private void textBoxSearchText_TextChanged(object sender, EventArgs e)
        {
            string searchString = textBoxSearchText.Text;
            lock (lockObj)
            {
                if (previousThread != null)
                {
                    // Abort raises ThreadAbortException inside DoSearch, which catches it and ends
                    // quietly.
                    previousThread.Abort();
                    previousThread = null;
                }

                if (searchString != String.Empty)
                {
                    // The search text goes in as the thread's start argument and also names the
                    // thread.
                    var t = new Thread(DoSearch) { Name = "Search: " + searchString };
                    t.Start(searchString);
                    previousThread = t;

                    buttonCollapsExpand.Image = Properties.Resources.Expand_16x16;
                    buttonCollapseExpand_IsExpaned = true;
                    buttonCollapsExpand.Enabled = true;
                    splitContainer3.Panel2Collapsed = false;
                    splitContainer3.Panel2.Show();
                }
                else
                {
                    ClearSearchResults();
                    buttonCollapsExpand.Enabled = false;

                    buttonCollapsExpand.Image = Properties.Resources.Collapse_16x16;
                    buttonCollapseExpand_IsExpaned = false;
                    splitContainer3.Panel2Collapsed = true;
                    splitContainer3.Panel2.Hide();
                }
            }
        }

        /// <summary>
        /// Does nothing while the search box is empty; otherwise flips the panel and the button
        /// image between expanded and collapsed.
        /// </summary>
        private void buttonCollapsExpand_Click(object sender, EventArgs e)
        {
            string searchString = textBoxSearchText.Text;
            if (searchString != String.Empty)
            {
                if (!buttonCollapseExpand_IsExpaned)
                {
                    buttonCollapsExpand.Image = Properties.Resources.Expand_16x16;
                    buttonCollapseExpand_IsExpaned = true;
                    splitContainer3.Panel2Collapsed = false;
                    splitContainer3.Panel2.Show();
                }
                else
                {
                    buttonCollapsExpand.Image = Properties.Resources.Collapse_16x16;
                    buttonCollapseExpand_IsExpaned = false;
                    splitContainer3.Panel2Collapsed = true;
                    splitContainer3.Panel2.Hide();
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread, so anything touching controls goes through Invoke. Results from
        /// all LIVE stores are collected first. VirtualListSize is set only once at the end, so
        /// rows appear only after every store has been searched. An abort, or the control closing,
        /// ends the search quietly.
        /// </summary>
        private void DoSearch(object obj)
        {
            string topicName = (string)obj;
            try
            {
                // Clearing on the UI thread first drops rows from any earlier search before this
                // one appends.
                this.Invoke((MethodInvoker) (ClearSearchResults));
                int totalFound = 0;
                foreach (ITopicStore ts in DataModel.Instance().TopicStores)
                {
                    TopicSearchResultList foundTopics;
                    DataModel.Instance().GetSearchTopics(ts.TopicStoreID, topicName, out foundTopics);
                    FillSearchResults(foundTopics);
                    // totalFound matches the rows appended, as FillSearchResults adds one row per
                    // result in each list.
                    totalFound += foundTopics.GetCount();
                }
                // Re-applies the user's sort to the fresh results before they are shown, on the UI thread
                // where a column click sorts the same list.
                if (lvwColumnSorterSearchResults.Order != SortOrder.None)
                {
                    this.Invoke((MethodInvoker)(() => virtualListViewItems.Sort(lvwColumnSorterSearchResults)));
                }
                this.Invoke((MethodInvoker)(() => listViewSearchResults.VirtualListSize = totalFound));
            }
            catch (ThreadAbortException)
            {
            }
            catch (InvalidOperationException) when (!IsHandleCreated)
            {
                // The control was closed during the search: Invoke has no window to run on.
            }
        }

        /// <summary>
        /// Runs on the UI thread: called directly from TextChanged and through Invoke from
        /// DoSearch.
        /// </summary>
        private void ClearSearchResults()
        {
            virtualListViewItems.Clear();
            // VirtualListSize 0 empties the virtual list; Items.Clear() is refused in virtual mode.
            listViewSearchResults.VirtualListSize = 0;
        }

        /// <summary>
        /// Marshals the whole loop to the UI thread and only appends; the visible size is set later
        /// by DoSearch. Each row's Tag holds a TopicIdentifier built from the result's store ID and
        /// topic ID, which GetSelectedSearchResult reads back.
        /// </summary>
        private void FillSearchResults(TopicSearchResultList aList)
        {
            this.Invoke((MethodInvoker) delegate
            {
                int count = aList.GetCount();
                for (int i = 0; i < count; i++)
                {
                    TopicSearchResult result = aList.GetItem(i);
                    ListViewItem viewItem = ViewModel.GetViewItem(result);
                    // save the topic in the viewItem
                    TopicIdentifier topicIdentifier = new TopicIdentifier(result.TopicStoreID(), result.GetTopicID());
                    viewItem.Tag = topicIdentifier;
                    virtualListViewItems.Add(viewItem);
                }
            });
        }

        /// <summary>
        /// Starting from SortColumn 0 and order None, a first click on column 0 gives Ascending,
        /// since None is not Ascending, and a second click gives Descending. A click on column 1
        /// switches to it in Ascending.
        /// </summary>
        private void listViewSearchResults_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorterSearchResults.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorterSearchResults.Order == SortOrder.Ascending)
                {
                    lvwColumnSorterSearchResults.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorterSearchResults.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorterSearchResults.SortColumn = e.Column;
                lvwColumnSorterSearchResults.Order = SortOrder.Ascending;
            }

            ListViewExtensions.SetSortIcon(listViewSearchResults, lvwColumnSorterSearchResults.SortColumn, lvwColumnSorterSearchResults.Order);

            // Perform the sort with these new sort options.
            virtualListViewItems.Sort(lvwColumnSorterSearchResults);
            // clear and redraw
            listViewSearchResults.VirtualListSize = 0;
            // Update after each size change makes the list repaint, so every row is requested
            // again through RetrieveVirtualItem in the new order.
            listViewSearchResults.Update();
            listViewSearchResults.VirtualListSize = virtualListViewItems.Count;
            listViewSearchResults.Update();
        }

        /// <summary>
        /// Returns null unless exactly one row is selected. In virtual mode Items goes through
        /// RetrieveVirtualItem, so the placeholder row, which has no Tag, also gives null.
        /// </summary>
        private TopicIdentifier GetSelectedSearchResult()
        {
            TopicIdentifier topicIdentifier = null;
            if (listViewSearchResults.SelectedIndices.Count==1)
            {
                topicIdentifier = listViewSearchResults.Items[listViewSearchResults.SelectedIndices[0]].Tag as TopicIdentifier;
            }
            return topicIdentifier;
        }
        
        /// <summary>
        /// Click and SelectedIndexChanged both forward the selected result to the tree, so either
        /// can select the topic.
        /// </summary>
        private void listViewSearchResults_Click(object sender, EventArgs e)
        {
            var topicIdentifier = GetSelectedSearchResult();
            if (topicIdentifier != null)
            {
                topicsTree.SelectTopic(topicIdentifier);
            }
        }

        private void listViewSearchResults_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // fill ListView without parsing SearchResults
            if (e.ItemIndex >= virtualListViewItems.Count)
            {
                // topic not found : wrong data but it happens
                e.Item = new ListViewItem("");
                e.Item.SubItems.Add("");
            }
            else
            {
                // The stored item is handed out as is, so display order is the backing list's
                // order.
                e.Item = virtualListViewItems[e.ItemIndex];
            }
        }

        private void listViewSearchResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            var topicIdentifier = GetSelectedSearchResult();
            if (topicIdentifier != null)
            {
                topicsTree.SelectTopic(topicIdentifier);
            }
        }
    }
}
