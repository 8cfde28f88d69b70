/*
 * Declares how a tree list view item may be expanded by double-click, what started a tree action,
 * and the handler signatures pairing a sender with each tree event's arguments.
 */
using System;
using System.Windows.Forms;

namespace TraderClient
{
    [ Serializable ]
    public enum TreeListViewExpandMethod : int
    {
        /// <summary>
        /// Members take values 0 to 3 in declaration order, so reordering them changes their stored
        /// numbers.
        /// </summary>
        IconDbleClick,
        EntireItemDbleClick,
        ItemOnlyDbleClick,
        None
    };

    [ Serializable ]
    public enum TreeListViewAction : int
    {
        ByKeyboard,
        ByMouse,
        Collapse,
        Expand,
        Unknown
    };

    public delegate void TreeListViewCancelEventHandler( object sender, TreeListViewCancelEventArgs e );
    public delegate void TreeListViewEventHandler( object sender, TreeListViewEventArgs e );
    public delegate void TreeListViewLabelEditEventHandler( object sender, TreeListViewLabelEditEventArgs e );
    public delegate void TreeListViewBeforeLabelEditEventHandler( object sender, TreeListViewBeforeLabelEditEventArgs e );

}
