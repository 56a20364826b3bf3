/*
 * Compares two ListView items by the text in one column, ignoring case, and flips the sign of the
 * result for descending order.
 */
using System.Collections;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>Sorts ListView items by the text of one column, in Order.</summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }

        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None) return 0;
            int result = new CaseInsensitiveComparer().Compare(ColumnText((ListViewItem)x), ColumnText((ListViewItem)y));
            return Order == SortOrder.Ascending ? result : -result;
        }

        private string ColumnText(ListViewItem item)
        {
            // An item with fewer subitems than SortColumn counts as empty text, so it sorts ahead
            // of items that have text when ascending.
            return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : "";
        }
    }
}
