/*
 * Shows a drop-down checklist of a DataGridView's columns when a chosen header cell is clicked,
 * and lets the user show or hide columns by ticking them. The grid's MouseClick handler rebuilds
 * the list and a row-to-column-name map, then opens the popup at the click. The list's ItemCheck
 * handler uses that map to set column visibility. A static flag, shared by all instances, keeps
 * ItemCheck from acting while the list is being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarriRel.tool
{
    public class HSDataGridViewColumnSelector
    {
        private CheckedListBox m_oCheckedListBox;
        private ToolStripDropDown m_oPopup;
        private DataGridView m_oDataGridView = null;
        public int m_iMaxHeight = 1000;
        public int m_iWidth = 100;
        /// <summary>
        /// Header column whose click opens the popup. The default of -1 matches the top-left corner
        /// cell, because a hit test there reports column index -1.
        /// </summary>
        private int m_iDefaultShowColumn = -1;
        /// <summary>
        /// Maps each list row to the name of the grid column it stands for. It is rebuilt on every
        /// popup.
        /// </summary>
        private Dictionary<int, string> m_dirColNameIndex = new Dictionary<int, string>();
        /// <summary>
        /// Names and header texts of hidden columns whose Tag is "0". These stay out of the list
        /// and are hidden again after each check change.
        /// </summary>
        private Dictionary<string, string> m_dirColNameIndex_Display = new Dictionary<string, string>();

        /// <summary>
        /// 要选择列的DataGridView
        /// </summary>
        public DataGridView DataGridView
        {
            get
            {
                return m_oDataGridView;
            }
            set
            {
                // Unhooking the old grid first stops a replaced grid from still opening this
                // popup.
                if (m_oDataGridView != null)
                {
                    m_oDataGridView.MouseClick -= new MouseEventHandler(mDataGridView_MouseClick);
                }
                m_oDataGridView = value;

                if (m_oDataGridView != null)
                {
                    m_oDataGridView.MouseClick += new MouseEventHandler(mDataGridView_MouseClick);
                }
            }
        }

        public HSDataGridViewColumnSelector()
        {
            //初始化ToolStripDropDown
            m_oCheckedListBox = new CheckedListBox();
            m_oCheckedListBox.CheckOnClick = true;
            m_oCheckedListBox.ItemCheck += new ItemCheckEventHandler(mCheckedListBox_ItemCheck);
            // The list is wrapped in a tool strip item so the drop-down can show an arbitrary
            // control.
            ToolStripControlHost item = new ToolStripControlHost(m_oCheckedListBox);
            item.Padding = Padding.Empty;
            item.Margin = Padding.Empty;
            item.AutoSize = false;
            item.ControlAlign = System.Drawing.ContentAlignment.TopLeft;

            m_oPopup = new ToolStripDropDown();
            m_oPopup.Padding = Padding.Empty;
            m_oPopup.Items.Add(item);
        }
        public HSDataGridViewColumnSelector(DataGridView dgv) : this()
        {
            this.DataGridView = dgv;
        }
        public HSDataGridViewColumnSelector(DataGridView dgv, int idefaultcol)
            : this()
        {
            this.DataGridView = dgv;
            this.m_iDefaultShowColumn = idefaultcol;
        }
        private void mDataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            // Set to false so that filling the list with checked items cannot change column
            // visibility.
            m_bFlah = false;
            // Found by hit test: Mono raises no CellMouseClick for header clicks.
            DataGridView.HitTestInfo hit = m_oDataGridView.HitTest(e.X, e.Y);
            //在列头的菜单
            if ((hit.Type == DataGridViewHitTestType.TopLeftHeader || hit.Type == DataGridViewHitTestType.ColumnHeader) && hit.ColumnIndex == m_iDefaultShowColumn)
            {
                //根据列的名称加载菜单
                m_oCheckedListBox.Items.Clear();
                m_dirColNameIndex.Clear();
                foreach (DataGridViewColumn c in m_oDataGridView.Columns)
                {
                    // A column whose Tag text is "0" is kept out of the list.
                    if (c.Tag == null || !c.Tag.ToString().Equals(0.ToString()))
                    {
                        m_oCheckedListBox.Items.Add(c.HeaderText, c.Visible);
                        // Right after the add, the new row's index is the item count minus one.
                        if (!m_dirColNameIndex.ContainsKey(m_oCheckedListBox.Items.Count - 1))
                        {
                            m_dirColNameIndex.Add(m_oCheckedListBox.Items.Count - 1, c.Name);
                        }
                    }
                    else
                    {
                        if (!c.Visible)
                        {
                            if (!m_dirColNameIndex_Display.ContainsKey(c.Name))
                            {
                                m_dirColNameIndex_Display.Add(c.Name, c.HeaderText);
                            }
                        }
                    }

                }
                // Allows about 20 pixels per row, capped at the maximum height. For example, 8
                // columns give 160 pixels, while 60 columns give 1200, which is cut to 1000.
                int h = m_oCheckedListBox.Items.Count * 20;
                m_oCheckedListBox.Height = h < m_iMaxHeight ? h : m_iMaxHeight;
                m_oCheckedListBox.Width = m_iWidth;
                // Mono's host keeps its first size: it is given the list's.
                m_oPopup.Items[0].Size = m_oCheckedListBox.Size;

                //在点击位置显示菜单
                m_oPopup.Show(m_oDataGridView.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
            }
            m_bFlah = true;
        }

        private void mCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {

            // This is false only while the list is being rebuilt.
            if (m_bFlah)
            {
                ListBox lb = sender as ListBox;
                if (lb != null)
                {
                    // The selected row is looked up in the row-to-name map. e.NewValue is used
                    // because ItemCheck fires before the list's own check state changes.
                    if (m_dirColNameIndex.ContainsKey(lb.SelectedIndex))
                    {
                        this.m_oDataGridView.Columns[m_dirColNameIndex[lb.SelectedIndex]].Visible =
                            e.NewValue == CheckState.Checked;
                    }
                    // Columns tagged "0" that were hidden when the list was last built are hidden
                    // again after any change.
                    foreach (string cls in m_dirColNameIndex_Display.Keys)
                    {
                        this.m_oDataGridView.Columns[cls].Visible = false;
                    }
                }
            }

        }
        /// <summary>
        /// Static, so a single flag is shared by every selector instance.
        /// </summary>
        private static bool m_bFlah = true;
    }   
}
