/*
 * Event data for TreeListView. The plain arguments carry the item and what caused the expand or
 * collapse, which TreeListView passes as ByMouse or ByKeyboard. The cancel arguments add a flag
 * that Toggle reads after the Before handlers have run. The label-edit arguments carry the item,
 * the column and the label text.
 */
using System;
using System.ComponentModel;
using TraderClient.Controls;

namespace TraderClient
{
    /// <summary>
    /// Item and cause of an expand or collapse.
    /// </summary>
    public class TreeListViewEventArgs : EventArgs
    {
        public TreeListViewEventArgs(TreeListViewItem item, TreeListViewAction action)
        {
            Item = item;
            Action = action;
        }
        public TreeListViewItem Item { get; private set; }
        public TreeListViewAction Action { get; private set; }
    }

    /// <summary>
    /// Setting Cancel stops the expand or collapse.
    /// </summary>
    public class TreeListViewCancelEventArgs : TreeListViewEventArgs
    {
        public TreeListViewCancelEventArgs(TreeListViewItem item, TreeListViewAction action) : base(item, action) { }
        /// <summary>
        /// Starts false, and any handler of the Before event may set it.
        /// </summary>
        public bool Cancel { get; set; }
    }

    public class TreeListViewLabelEditEventArgs : CancelEventArgs
    {
        public TreeListViewLabelEditEventArgs(TreeListViewItem item, int column, string label)
        {
            Item = item;
            ColumnIndex = column;
            Label = label;
        }
        public TreeListViewItem Item { get; private set; }
        public int ColumnIndex { get; private set; }
        /// <summary>
        /// The setter is public, so a handler can replace the label text.
        /// </summary>
        public string Label { get; set; }
    }

    public class TreeListViewBeforeLabelEditEventArgs : TreeListViewLabelEditEventArgs
    {
        public TreeListViewBeforeLabelEditEventArgs(TreeListViewItem item, int column, string label) : base(item, column, label) { }
    }
}
