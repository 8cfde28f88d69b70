using System;
using System.Drawing;
using System.Windows.Forms;
using Holysky = GarriRel;


namespace TraderClient.Controls
{
    /// <summary>
    /// Used to specify the various logical parts of a TreeListViewItem
    /// </summary>
    [ Serializable ]
    public enum TreeListViewItemBoundsPortion : int
    {
        /// <summary>
        /// Entire is 0 and covers the whole row; PlusMinus is the expand/collapse glyph area.
        /// </summary>
        Entire,
        Icon,
        Label,
        ItemOnly,
        PlusMinus
    }
}
