/*
 * A drop-down list control built from a label and a button: clicking the button opens a borderless
 * DataGridView hosted in a ToolStripDropDown just below the control. Rows come from a DataTable
 * with "key" and "value" columns, given through DataSourceTable, which rebuilds the grid. A left
 * click on a row, or setting SelectedKey, stores the pair in SelectItem and shows its value in the
 * label. The label's TextChanged handler then raises SelectedValueChanged. SelectedKey searches
 * the grid rows, so it finds nothing until the data source has been set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace GarriRel.tool
{
    public partial class HSCommbox : UserControl
    {
        // 数据字典的字段
        private string Keys_key = "key";
        /// <summary>
        /// These two names serve as both the DataTable column names and the grid column names, so
        /// data columns must use exactly these names.
        /// </summary>
        private string Keys_value = "value";
        private ToolStripControlHost m_pGridViewControlHost = null;
        private ToolStripDropDown m_pToolStripDropDown = null;
        private DataGridView m_oDataGridView = null;
        // 需要显示的dataView
        private DataTable m_dtViewTable = new System.Data.DataTable();
        private DataTable m_dtData = null;
        [Browsable(false)]
        public DataTable DataSourceTable
        {
            get
            {

                // When the stored table is null or lacks either column, it is replaced by a new
                // empty two-column table, so the getter never returns null but does drop a table
                // with other column names.
                if (null != m_dtData && m_dtData.Columns.Count > 0 && m_dtData.Columns.Contains(Keys_key) && m_dtData.Columns.Contains(Keys_value))
                {
                    return m_dtData;
                }
                else
                {
                    m_dtData = new DataTable();
                    m_dtData.Columns.Add(Keys_key);
                    m_dtData.Columns.Add(Keys_value);
                    return m_dtData;
                }
            }

            set
            {
                // InitGridView reads back through the getter, so a table without both columns
                // leaves the grid empty.
                m_dtData = value;

                InitGridView();
            }
        }

        // 当前选中项
        KeyValuePair<string, string> m_oSelectItem = new KeyValuePair<string, string>();
        /// <summary>
        /// Setting this directly neither changes the label nor raises SelectedValueChanged.
        /// </summary>
        [Browsable(false)]
        public KeyValuePair<string, string> SelectItem
        {
            get
            {
                return m_oSelectItem;
            }
            set
            {
                m_oSelectItem = value;
            }
        }
        public string SelectedKey
        {
            set
            {
                // The selection and label are reset first, so an unknown, null or empty key leaves
                // nothing selected.
                SelectItem = new KeyValuePair<string, string>();
                // The handler ignores empty text, so clearing the label raises no event.
                l_content.Text = string.Empty;

                // 清空所有选中项
                m_oDataGridView.ClearSelection();
                if (!string.IsNullOrEmpty(value) && value.Length > 0)
                {
                    foreach (DataGridViewRow row in m_oDataGridView.Rows)
                    {
                        string key = row.Cells[Keys_key].Value.ToString();
                        string _value = row.Cells[Keys_value].Value.ToString();

                        // Exact, case-sensitive match; only the first matching row is taken.
                        if (key.Equals(value))
                        {
                            SelectItem = new KeyValuePair<string, string>(key, _value);
                            // The label was just cleared, so any non-empty value changes the text
                            // and raises SelectedValueChanged, even when the same key is chosen
                            // again.
                            l_content.Text = _value;
                            row.Selected = true;
                            break;
                        }
                    }
                }
            }
        }

        public Image DropButtonImage
        {
            set
            {
                b_drapdown.BackgroundImage = value;
            }
        }

        public Font ContentFont
        {
            get
            {
                return l_content.Font;
            }
            set
            {
                l_content.Font = value;
            }
        }

        public Color ContentForeColor
        {
            get
            {
                return l_content.ForeColor;
            }
            set
            {
                l_content.ForeColor = value;
            }
        }


        // 自定义委托事件
        public delegate void del_SelectedValueChanged(object selitem);
        public event del_SelectedValueChanged SelectedValueChanged;

        public HSCommbox()
        {
            InitializeComponent();

            // Custom painting with double buffering reduces flicker when the control redraws.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            m_oDataGridView = new DataGridView();

            m_oDataGridView.AllowUserToAddRows = false;
            m_oDataGridView.AllowUserToDeleteRows = false;
            m_oDataGridView.AllowUserToOrderColumns = true;
            m_oDataGridView.AllowUserToResizeColumns = false;
            m_oDataGridView.AllowUserToResizeRows = false;
            m_oDataGridView.BorderStyle = BorderStyle.None;
            m_oDataGridView.MultiSelect = false;
            m_oDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_oDataGridView.RowHeadersVisible = false;
            m_oDataGridView.ColumnHeadersVisible = false;
            m_oDataGridView.BackgroundColor = Color.WhiteSmoke;
            m_oDataGridView.RowsDefaultCellStyle.BackColor = Color.WhiteSmoke;

            m_oDataGridView.ReadOnly = true;
            m_oDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            m_oDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            m_oDataGridView.Margin = new Padding(0);
            // DoubleBuffered is a protected property of the grid, so reflection is used to switch
            // it on.
            m_oDataGridView.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m_oDataGridView, true, null);
            // No scroll bars; the click handler instead sizes the grid to fit every row.
            m_oDataGridView.ScrollBars = ScrollBars.None;

            m_oDataGridView.CellMouseMove += new DataGridViewCellMouseEventHandler(m_oDataGridView_CellMouseMove);
            m_oDataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(m_oDataGridView_CellMouseClick);

            InitView();

            // The grid is wrapped in a ToolStripControlHost so the drop-down can show it as a
            // popup.
            m_pGridViewControlHost = new ToolStripControlHost(m_oDataGridView);
            m_pToolStripDropDown = new ToolStripDropDown();
            m_pToolStripDropDown.Items.Add(m_pGridViewControlHost);
            m_pToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
        }


        // 单元格鼠标单击事件
        void m_oDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The popup closes before the selection is stored.
                m_pToolStripDropDown.Hide();

                KeyValuePair<string, string> oSelectItem = new KeyValuePair<string, string>(m_oDataGridView.Rows[e.RowIndex].Cells[Keys_key].Value.ToString(),
                           m_oDataGridView.Rows[e.RowIndex].Cells[Keys_value].Value.ToString());

                SelectItem = oSelectItem;
                // If the chosen value equals the current label text, the text does not change and
                // no event is raised.
                l_content.Text = SelectItem.Value.ToString();
            }
        }
        // 单元格鼠标移动事件
        void m_oDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Selecting the row under the pointer gives a hover highlight, using the selection
            // colours set in InitView.
            m_oDataGridView.ClearSelection();
            m_oDataGridView.Rows[e.RowIndex].Selected = true;
        }

        // 下拉按钮点击事件
        private void b_drapdown_Click(object sender, EventArgs e)
        {
            if (null != m_pToolStripDropDown)
            {
                // The height is the sum of all row heights, e.g. five rows of 22 pixels give 110;
                // with no rows the popup uses 300.
                int nHeight = 0;

                // 计算高度
                foreach (DataGridViewRow row in m_oDataGridView.Rows)
                {
                    nHeight += row.Height;
                }
                if (!(nHeight > 0))
                {
                    nHeight = 300;
                }

                // MaximumSize is raised before Height is set, since the 100-pixel cap from
                // InitView would otherwise clamp the new height.
                m_oDataGridView.MaximumSize = new System.Drawing.Size(m_oDataGridView.Width, nHeight);
                m_oDataGridView.Height = nHeight;

                // Offset (0, Height) places the popup flush under the control's left edge.
                m_pToolStripDropDown.Show(this, 0, this.Height);
            }

        }

        #region - 方法


        // 初始化视图
        private void InitView()
        {
            try
            {
                // Failures here are swallowed by the empty catch, leaving the grid partly set up.
                m_oDataGridView.Columns.Add(Keys_key, "key值");
                m_oDataGridView.Columns.Add(Keys_value, "value值");
                m_oDataGridView.Columns[Keys_key].HeaderText = "key值";
                m_oDataGridView.Columns[Keys_value].HeaderText = "value值";
                // Only the value column is shown; the key stays hidden for lookups.
                m_oDataGridView.Columns[Keys_key].Visible = false;

                m_oDataGridView.Columns[Keys_value].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // The control's width is read at construction time, e.g. 169 from the designer
                // gives 214.
                m_oDataGridView.Columns[Keys_value].MinimumWidth = this.Width + 45;
                m_oDataGridView.MaximumSize = new Size(this.Width + 45, 100);

                // Programmatic sort mode stops header clicks from reordering rows.
                m_oDataGridView.Columns[Keys_key].SortMode = DataGridViewColumnSortMode.Programmatic;
                m_oDataGridView.Columns[Keys_value].SortMode = DataGridViewColumnSortMode.Programmatic;

                m_oDataGridView.RowsDefaultCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
                m_oDataGridView.RowsDefaultCellStyle.SelectionForeColor = Color.Black;

            }
            catch { }

        }

        // 初始化视图
        private void InitGridView()
        {
            try
            {

                // The old selection is cleared before the rows are replaced, so it does not carry
                // over to the new data.
                SelectedKey = string.Empty;

                m_oDataGridView.Rows.Clear();
                foreach (DataRow row in DataSourceTable.Rows)
                {

                    // Cells are filled by position: the key first, then the value, matching the
                    // column order from InitView.
                    m_oDataGridView.Rows.Add(row[Keys_key], row[Keys_value]);

                }
            }
            catch { }
        }
        #endregion

        private void l_content_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text means nothing is selected, so no event is raised.
                if (l_content.Text.Length > 0)
                {
                    if (SelectedValueChanged != null)
                    {
                        if (IsHandleCreated)
                        {
                            // BeginInvoke queues the call on the UI message loop, so subscribers
                            // run after this handler returns; SelectItem is boxed now, so they
                            // receive this pair.
                            BeginInvoke(SelectedValueChanged, SelectItem);
                        }
                        else
                        {
                            // Before the window handle exists, BeginInvoke cannot be used, so
                            // subscribers are called directly.
                            SelectedValueChanged(SelectItem);
                        }
                    }
                }
            }
            catch { }
        }

        public bool IsSelect()
        {
            bool bSelect = false;

            // A default pair has a null key, so nothing counts as selected until a row with a
            // non-empty key is chosen.
            if (!string.IsNullOrEmpty(m_oSelectItem.Key) && m_oSelectItem.Key.Length > 0)
            {
                bSelect = true;
            }

            return bSelect;
        }
    }
}
