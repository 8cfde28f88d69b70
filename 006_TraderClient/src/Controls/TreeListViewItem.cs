using System;
using System.Windows.Forms;

namespace TraderClient.Controls
{
    /// <summary>
    /// A row of a TreeListView with its own child rows. Children show only while the item is
    /// expanded; the check state is kept here, so it holds for hidden rows too.
    /// </summary>
    public class TreeListViewItem : ListViewItem
    {
        private TreeListViewItemCollection m_items;
        private TreeListViewItem m_oParent;
        private TreeListView m_oTreeListView;
        private bool m_bExpanded;
        private bool m_bChecked;

        public TreeListViewItem(string text, int imageIndex) : base(text, imageIndex)
        {
            m_items = new TreeListViewItemCollection(this);
        }

        /// <summary>
        /// 子节点
        /// </summary>
        public TreeListViewItemCollection Items
        {
            get { return m_items; }
        }

        public TreeListViewItem Parent
        {
            get { return m_oParent; }
        }

        /// <summary>
        /// The tree the item belongs to, also while it is hidden under a collapsed parent.
        /// </summary>
        public TreeListView TreeListView
        {
            get { return m_oParent != null ? m_oParent.TreeListView : m_oTreeListView; }
        }

        /// <summary>
        /// 层级，根节点为0
        /// </summary>
        public int Level
        {
            get { return m_oParent == null ? 0 : m_oParent.Level + 1; }
        }

        public bool IsExpanded
        {
            get { return m_bExpanded; }
            internal set { m_bExpanded = value; }
        }

        /// <summary>
        /// With CheckBoxesTypes.Recursive a change goes down to all children, and a parent is
        /// checked exactly when all its children are.
        /// </summary>
        public new bool Checked
        {
            get { return m_bChecked; }
            set
            {
                TreeListView view = TreeListView;
                bool recursive = view != null && view.CheckBoxes == CheckBoxesTypes.Recursive;
                SetChecked(value, recursive);
                for (TreeListViewItem p = m_oParent; recursive && p != null; p = p.m_oParent)
                {
                    bool all = true;
                    foreach (TreeListViewItem child in p.m_items)
                        all &= child.m_bChecked;
                    p.m_bChecked = all;
                }
                if (view != null)
                    view.Invalidate();
            }
        }

        private void SetChecked(bool value, bool recursive)
        {
            m_bChecked = value;
            if (recursive)
            {
                foreach (TreeListViewItem child in m_items)
                    child.SetChecked(value, true);
            }
        }

        internal void SetOwner(TreeListViewItem parent, TreeListView view)
        {
            m_oParent = parent;
            m_oTreeListView = view;
        }
    }
}
