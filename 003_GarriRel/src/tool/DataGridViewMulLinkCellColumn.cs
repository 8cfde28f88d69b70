/*
 * Column whose cell template is DataGridMulLinkCell, so new rows get multi-link cells in it.
 */
using System.Windows.Forms;
 
 
namespace GarriRel.tool
{
    /// <summary>
    /// 处理DataGridViewLinkColumn多列链接
    /// </summary>
    public class DataGridViewMulLinkCellColumn : DataGridViewLinkColumn
    {
        public DataGridViewMulLinkCellColumn()
        {
            this.CellTemplate = new DataGridMulLinkCell();
        }
    }
}
