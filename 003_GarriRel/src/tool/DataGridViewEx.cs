/*
 * Adds an event that DataGridMulLinkCell raises with the clicked link's text as sender and the
 * cell's event args.
 */
using System;
using System.Windows.Forms;
 
namespace GarriRel.tool
{
    public class DataGridViewEx:DataGridView
    {
        public event System.EventHandler MulLinkCellContentClickEvent;
        public void RaiseMulLinkCellContentClickEvent(object sender, EventArgs e)
        {
            if (this.MulLinkCellContentClickEvent != null)
            {
                this.MulLinkCellContentClickEvent(sender, e);
            }
        }
    }
}
