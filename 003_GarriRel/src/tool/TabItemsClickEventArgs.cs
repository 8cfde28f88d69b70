/*
 * Carries the clicked TabItem to TabItemsClick subscribers; TabItem.OnClick builds one with
 * itself.
 */
using System;

namespace GarriRel.tool {
    public class TabItemsClickEventArgs : EventArgs {
        TabItem _item;
        public TabItem Item {
            get { return _item; }
            set {
                _item = value; 
            }
        }
        public TabItemsClickEventArgs(TabItem item) {
            Item = item;
        }
    }
}
