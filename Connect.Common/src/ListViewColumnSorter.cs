/*
 * Orders ListView items by the text of one sub-item column, compared case-insensitively, in the
 * chosen direction; the search control sorts its virtual result list with it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Connect.Common
{
    public class ListViewColumnSorter: IComparer, IComparer<ListViewItem>
    {
        private readonly CaseInsensitiveComparer ObjectCompare;
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        
        public ListViewColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int SortColumn
        {
            get { return ColumnToSort;}
            set { ColumnToSort = value;}
        }
        
        public SortOrder Order
        {
            get { return OrderOfSort;}
            set { OrderOfSort = value;}
        }
        
        /// <summary>
        /// Casts both arguments, so objects that are not ListViewItem throw InvalidCastException.
        /// </summary>
        public int Compare(object x, object y)
        {
            return Compare((ListViewItem) x, (ListViewItem) y);
        }

        /// <summary>
        /// Both items need a sub-item at SortColumn. Descending negates the ascending result, so
        /// "apple" against "Banana" is negative ascending and positive descending; order None makes
        /// every pair equal.
        /// </summary>
        public int Compare(ListViewItem x, ListViewItem y)
        {
            
            int compareResult = ObjectCompare.Compare(x.SubItems[ColumnToSort].Text, y.SubItems[ColumnToSort].Text);

            if (OrderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            if (OrderOfSort == SortOrder.Descending)
            {
                return -( compareResult );
            }

            return 0;
        }
    }
}
