/*
 * Shows which list view column is sorted, and in which direction, by adding an arrow to that
 * column's header text.
 */
using System.Windows.Forms;

namespace Connect.Common
{
    public static class ListViewExtensions
    {
        /// <summary>
        /// Both marks are a space plus one character, so one length strips either of them.
        /// </summary>
        const string Ascending = " \u25B2";
        const string Descending = " \u25BC";

        /// <summary>Marks the sorted column's header with an arrow for its order and clears the others.</summary>
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                ColumnHeader column = listView.Columns[i];
                string text = column.Text;
                if (text.EndsWith(Ascending) || text.EndsWith(Descending))
                {
                    // For example, "Name ▲" becomes "Name", then "Name ▼" when this is the target
                    // column and the order is Descending; SortOrder.None leaves every header bare.
                    text = text.Substring(0, text.Length - Ascending.Length);
                }
                if (i == columnIndex && order == SortOrder.Ascending)
                {
                    text += Ascending;
                }
                else if (i == columnIndex && order == SortOrder.Descending)
                {
                    text += Descending;
                }
                column.Text = text;
            }
        }
    }
}
