/*
 * Stores the ordered children in m_list and keeps the owning TreeListView's visible rows in step
 * with them. Add finds the slot, records the item's parent and root view, then asks the view to
 * show the row. Clear removes the visible rows first and then empties the list. A collection is
 * built either for the view's root items, with m_oTreeListView set, or for an item, with m_oParent
 * set, and this choice decides how Owner, Add and Clear reach the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TraderClient.Controls
{
    /// <summary>
    /// Children of a TreeListView (its root items) or of a TreeListViewItem. With a comparer whose
    /// SortOrder is not None, Add inserts in sorted place (after equal items).
    /// </summary>
    public class TreeListViewItemCollection : IEnumerable<TreeListViewItem>
    {
        /// <summary>
        /// Compares the text of column Column (numerically when both parse as numbers).
        /// </summary>
        public class TreeListViewItemCollectionComparer : ITreeListViewItemComparer
        {
            private SortOrder m_sortOrder = SortOrder.Ascending;
            private int m_iColumn = 0;

            public SortOrder SortOrder
            {
                get { return m_sortOrder; }
                set { m_sortOrder = value; }
            }
            public int Column
            {
                get { return m_iColumn; }
                set { m_iColumn = value; }
            }

            /// <summary>
            /// With SortOrder None every pair is equal. Example: "10" and "9" both parse, so 9
            /// sorts first ascending; "10" against "9a" falls back to culture string order.
            /// </summary>
            public int Compare(object x, object y)
            {
                if (m_sortOrder == SortOrder.None)
                    return 0;
                string a = GetText(x as ListViewItem), b = GetText(y as ListViewItem);
                decimal da, db;
                int result = decimal.TryParse(a, out da) && decimal.TryParse(b, out db) ? da.CompareTo(db) : string.Compare(a, b, StringComparison.CurrentCulture);
                return m_sortOrder == SortOrder.Descending ? -result : result;
            }

            private string GetText(ListViewItem item)
            {
                // A missing item or column compares as empty text.
                return item == null || m_iColumn >= item.SubItems.Count ? string.Empty : item.SubItems[m_iColumn].Text;
            }
        }

        private List<TreeListViewItem> m_list = new List<TreeListViewItem>();
        private TreeListView m_oTreeListView;
        private TreeListViewItem m_oParent;

        internal TreeListViewItemCollection(TreeListView owner)
        {
            m_oTreeListView = owner;
        }

        internal TreeListViewItemCollection(TreeListViewItem parent)
        {
            m_oParent = parent;
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        public TreeListViewItem this[int index]
        {
            get { return m_list[index]; }
        }

        private TreeListView Owner
        {
            // A child collection reaches the view through its parent, which gives null while the
            // parent is in no tree.
            get { return m_oTreeListView ?? m_oParent.TreeListView; }
        }

        public void Add(TreeListViewItem item)
        {
            TreeListView view = Owner;
            ITreeListViewItemComparer comparer = view == null ? null : view.Comparer;
            // Scans back from the end past items that compare greater, so equal items keep their
            // insertion order. Example, ascending 1, 3, 5 plus a new 3: 5 > 3 moves index to 2, 3
            // > 3 is false, so the new 3 goes after the old one.
            int index = m_list.Count;
            if (comparer != null && comparer.SortOrder != SortOrder.None)
            {
                while (index > 0 && comparer.Compare(m_list[index - 1], item) > 0)
                    index--;
            }
            m_list.Insert(index, item);
            // SetOwner must run before ShowAdded, which reads item.Parent to choose the row.
            item.SetOwner(m_oParent, m_oTreeListView);
            if (view != null)
                view.ShowAdded(this, index, item);
        }

        public void Clear()
        {
            // Rows are removed while the list still holds the items. A root clear empties every
            // row, and a child clear removes the parent's descendants only while the parent is
            // expanded and shown.
            if (m_oTreeListView != null)
                m_oTreeListView.ClearVisible();
            else if (m_oParent.IsExpanded && m_oParent.ListView != null)
                m_oParent.TreeListView.HideChildren(m_oParent);
            m_list.Clear();
        }

        public IEnumerator<TreeListViewItem> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
    }
}
