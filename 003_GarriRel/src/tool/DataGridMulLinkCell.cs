/*
 * Lets one link cell show several links. The cell text is split on semicolons, and each piece is
 * painted as a link in an equal slice of the cell. A click is mapped back to its slice, so the
 * owning DataGridViewEx can raise an event carrying that piece's text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
 
namespace GarriRel.tool
{
    /// <summary>
    /// 处理DataGridViewLinkColumn多列链接
    /// </summary>
    public class DataGridMulLinkCell : DataGridViewLinkCell
    {
        /// <summary>
        /// Pieces and slice rectangles from the latest paint, which OnContentClick reads; each
        /// repaint replaces them.
        /// </summary>
        private string[] values;
        private Rectangle[] recs;
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, 
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Empty pieces are dropped, so "a;;b" gives two links; text with no pieces paints
            // nothing, not even the background.
            values = formattedValue.ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (values == null || values.Length == 0) return;
            recs = new Rectangle[values.Length];
            // Integer division: a 100-pixel cell with three links gets 33-pixel slices, leaving
            // the last pixel unpainted.
            int width = cellBounds.Width / values.Length;
            for (int i = 0; i < values.Length; i++)
            {
                recs[i] = new Rectangle(cellBounds.X + width * i, cellBounds.Y, width, cellBounds.Height);
                base.Paint(graphics, clipBounds, recs[i], rowIndex, cellState, values[i], values[i], errorText, cellStyle, advancedBorderStyle, paintParts);
            }
        }
        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            base.OnContentClick(e);
            // Does nothing before the cell has been painted or when it is not in a DataGridViewEx.
            if (DataGridView != null && DataGridView is DataGridViewEx && recs!=null)
            {
                Point p = DataGridView.PointToClient(Cursor.Position);
                for (int i = 0; i < recs.Length; i++)
                {
                    // Only X is compared against the slices, and the first slice containing the
                    // cursor wins, so a shared edge pixel goes to the left link.
                    if (p.X <= recs[i].Right && p.X >= recs[i].Left)
                    {
                        (DataGridView as DataGridViewEx).RaiseMulLinkCellContentClickEvent(values[i], e);
                        break;
                    }
                }
            }
        }
    }
}
