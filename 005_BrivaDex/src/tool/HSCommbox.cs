/*
 * A drop-down picker that shows one value per key. The key and value columns of an assigned
 * DataTable are copied into a hidden DataGridView hosted in a ToolStripDropDown. The arrow button
 * sizes that grid to its rows and pops it up under the control. Hovering highlights a row, and a
 * left click stores the row's key and value in SelectItem and writes the value into the label. The
 * label's TextChanged handler then raises SelectedValueChanged with that pair. The SelectedKey
 * setter and IsSelect work on the same stored pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace BrivaDex.tool
{
    /// <summary>
    /// 下拉框
    /// </summary>
    public partial class HSCommbox : UserControl
    {
        #region 变量定义
        /// <summary>
        /// key列的名称
        /// </summary>
        private string Keys_key = "key";
        /// <summary>
        /// value列的名称
        /// </summary>
        private string Keys_value = "value";
        /// <summary>
        /// 弹出的控件
        /// </summary>
        private System.Windows.Forms.DataGridView m_oDataGridView;
        /// <summary>
        /// 数据源
        /// </summary>
        private System.Data.DataTable m_dtData;
        /// <summary>
        /// 查询后显示的数据源
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// 选中项
        /// </summary>
        private KeyValuePair<string, string> m_oSelectItem = new KeyValuePair<string, string>();
        /// <summary>
        /// 容器
        /// </summary>
        private ToolStripControlHost m_pGridViewControlHost;
        /// <summary>
        /// 下拉框
        /// </summary>
        private ToolStripDropDown m_pToolStripDropDown;
        /// <summary>
        /// 选中时触发事件
        /// </summary>
        private del_SelectedValueChanged del_SelChange;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public HSCommbox()
        {
            InitializeComponent();
            // Double buffering the user-drawn control keeps it from flickering when it repaints.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            //弹出列表
            m_oDataGridView = new DataGridView();
            //不允许增加行
            m_oDataGridView.AllowUserToAddRows = false;
            //不允许删除行
            m_oDataGridView.AllowUserToDeleteRows = false;
            //允许顺序
            m_oDataGridView.AllowUserToOrderColumns = true;
            //不允许改变列宽
            m_oDataGridView.AllowUserToResizeColumns = false;
            //不允许行改变行宽
            m_oDataGridView.AllowUserToResizeRows = false;
            //无边框
            m_oDataGridView.BorderStyle = BorderStyle.None;
            //只能单行显示
            m_oDataGridView.MultiSelect = false;
            //选择整行
            m_oDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            //无行头
            m_oDataGridView.RowHeadersVisible = false;
            //无列头
            m_oDataGridView.ColumnHeadersVisible = false;
            //背景色
            m_oDataGridView.BackgroundColor = Color.WhiteSmoke;
            //背景色
            m_oDataGridView.RowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
            //不能编辑
            m_oDataGridView.ReadOnly = true;
            //行自动伸缩
            m_oDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            //无格子线
            m_oDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            //去掉不知道什么东西的边
            m_oDataGridView.Margin = new Padding(0);
            //提高性能
            m_oDataGridView.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.NonPublic).SetValue(m_oDataGridView, true, null);
            //滚动条
            m_oDataGridView.ScrollBars = ScrollBars.None;
            //鼠标移动事件
            m_oDataGridView.CellMouseMove += new DataGridViewCellMouseEventHandler(m_oDataGridView_CellMouseMove);
            //点击事件
            m_oDataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(m_oDataGridView_CellMouseClick);
            //初始化界面布局
            InitView();
            //容器加载列表
            m_pGridViewControlHost = new ToolStripControlHost(m_oDataGridView);
            //下拉框
            m_pToolStripDropDown = new ToolStripDropDown();
            //容器加入下拉框
            m_pToolStripDropDown.Items.Add(m_pGridViewControlHost);
            //设置弹出框离4个边距都没有
            m_pToolStripDropDown.Padding = new Padding(0, 0, 0, 0);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_oDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_pToolStripDropDown.Hide();
                //给选中项并显示选中的内容
                KeyValuePair<string, string> pair = new KeyValuePair<string, string>(m_oDataGridView.Rows[e.RowIndex].Cells[Keys_key].Value.ToString(),
                    m_oDataGridView.Rows[e.RowIndex].Cells[Keys_value].Value.ToString());
                // SelectItem must be stored before the label text changes, because the label's
                // TextChanged handler reads m_oSelectItem when it raises the event. Clicking the
                // row already shown leaves the text unchanged, so no event follows.
                SelectItem = pair;
                l_content.Text = SelectItem.Value.ToString();
            }
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_oDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            //鼠标移到哪里，哪里就变色
            m_oDataGridView.ClearSelection();
            // Clearing first keeps only the row under the pointer highlighted, since hovering uses
            // the selection colours as a hover effect.
            m_oDataGridView.Rows[e.RowIndex].Selected = true;
        }

        /// <summary>
        /// 经典点击下拉框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_drapdown_Click(object sender, EventArgs e) {
            if (m_pToolStripDropDown != null)
            {
                //计算下拉框的高度
                int drapdown = 0;
                // Scrollbars are switched off, so the popup must be tall enough for every row. For
                // example, five rows of 22 pixels give 110.
                foreach (DataGridViewRow dr in m_oDataGridView.Rows)
                {
                    //累加每行的高度
                    drapdown += dr.Height;                 
                }
                //如果高度小于等于0 手动设置高度
                if(drapdown <= 0)
                {
                    // With no rows, the popup still opens at 300 pixels rather than with no
                    // height.
                    drapdown = 300;
                }
                //设置最大高度
                m_oDataGridView.MaximumSize = new Size(m_oDataGridView.Width, drapdown);
                // MaximumSize is raised first, so this height is not clamped by the earlier
                // 100-pixel cap set in InitView.
                m_oDataGridView.Height = drapdown;

                //下拉
                m_pToolStripDropDown.Show(this, 0, this.Height);
            }
        }

        /// <summary>
        /// 初始化界面的布局
        /// </summary>
        private void InitView()
        {
            try
            {
                //增加两列
                m_oDataGridView.Columns.Add("key", "key值");
                // These column names must equal Keys_key and Keys_value, because every later
                // lookup indexes the columns by those fields. A mismatch makes the lookups throw,
                // and that exception is silently caught here.
                m_oDataGridView.Columns.Add("value", "value值");

                m_oDataGridView.Columns[Keys_key].HeaderText = "key值";
                // Both column names are copied from the control's width once, at construction.
                // With the designer width of 169 that is 214.
                m_oDataGridView.Columns[Keys_value].HeaderText = "value值";
                //key设置为隐藏
                m_oDataGridView.Columns[Keys_key].Visible = false;
                //value列填充剩余宽度
                m_oDataGridView.Columns[Keys_value].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                //增加value单元格的长度
                m_oDataGridView.Columns[Keys_value].MinimumWidth = this.Width + 45;
                //限制控件最大的长度
                m_oDataGridView.MaximumSize = new Size(this.Width + 45, 100);
                //设置排序模式
                m_oDataGridView.Columns[Keys_key].SortMode = DataGridViewColumnSortMode.Programmatic;
                // Programmatic sort mode stops a click from sorting the list on its own.
                m_oDataGridView.Columns[Keys_value].SortMode = DataGridViewColumnSortMode.Programmatic;
                //设置选中后的背景色
                m_oDataGridView.RowsDefaultCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
                m_oDataGridView.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
            }
            catch
            {
                
            }
        }
        
        /// <summary>
        /// 根据数据源填充弹出控件
        /// </summary>
        private void InitGridView()
        {
            try
            {
                //初始化的时候总是选第一行，故先反选
                this.SelectedKey = string.Empty;
                // Assigning SelectedKey an empty string first clears the selection, the label and
                // SelectItem, so a new data source never keeps a stale choice. Because the label
                // is set to empty, no change event is raised.
                m_oDataGridView.Rows.Clear();
                foreach (DataRow dr in this.DataSourceTable.Rows)
                {
                    // Rows are copied in table order. A DBNull cell later reads back as an empty
                    // string through ToString.
                    m_oDataGridView.Rows.Add(dr[Keys_key], dr[Keys_value]);
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// 文本长度变化视事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void l_content_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text, as set when the selection is cleared, raises no event.
                if (l_content.Text.Length > 0)
                {
                    if (del_SelChange != null)
                    {
                        // BeginInvoke needs a window handle, so before the handle exists the
                        // handlers are called directly instead.
                        if (this.IsHandleCreated)
                        {
                            del_SelectedValueChanged method = del_SelChange;
                            // The pair is boxed into the argument array now, so handlers receive
                            // the selection made at this moment. They run later on the UI thread,
                            // after this handler returns.
                            this.BeginInvoke(method, m_oSelectItem);
                        }
                        else
                        {
                            del_SelChange(m_oSelectItem);
                        }
                        
                    }
                }
            }
            catch
            { 
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 数据源
        /// </summary>
        [Browsable(false)]
        public System.Data.DataTable DataSourceTable
        {
            get
            {
                //表存在且表中有数据列
                if (m_dtData != null && m_dtData.Columns.Count > 0 && m_dtData.Columns.Contains(Keys_key) && m_dtData.Columns.Contains(Keys_value))
                {
                    // The table is accepted only if it has columns named after Keys_key and
                    // Keys_value. Any other columns are ignored.
                    return m_dtData;
                }
                else
                {
                    //构建一个空的默认表，让控件正确显示
                    m_dtData = new DataTable();
                    m_dtData.Columns.Add(Keys_key);
                    m_dtData.Columns.Add(Keys_value);
                    // The getter has a side effect: a missing or unsuitable table is replaced and
                    // kept, so the setter's call to InitGridView then shows an empty list.
                    return m_dtData;
                }
            }
            set
            {
                m_dtData = value;
                // Every assignment rebuilds the popup rows and clears the current selection.
                InitGridView();
            }
        }

        /// <summary>
        /// 选中项
        /// </summary>
        [Browsable(false)]
        public KeyValuePair<string, string> SelectItem
        {
            get { return m_oSelectItem; }
            // Setting this changes neither the label nor the grid, and it raises no event; only
            // changes to the label text do.
            set { m_oSelectItem = value; }
        }

        /// <summary>
        /// 选中某个key值
        /// </summary>
        public string SelectedKey
        {
            set
            {
                //先反选
                SelectItem = new KeyValuePair<string, string>();
                // Clearing the label here and setting it again below ensures TextChanged fires
                // even when the newly chosen value has the same text as before.
                l_content.Text = string.Empty;
                m_oDataGridView.ClearSelection();
                // A null or empty key leaves everything cleared.
                if (!string.IsNullOrEmpty(value) && value.Length > 0)
                {
                    string key;
                    string v;
                    foreach (DataGridViewRow dr in m_oDataGridView.Rows)
                    {
                        key = dr.Cells[Keys_key].Value.ToString();
                        v = dr.Cells[Keys_value].Value.ToString();
                        // The comparison is exact and case-sensitive. With duplicate keys, the
                        // first matching row wins.
                        if (key.Equals(value))
                        {
                            //给选中项并显示选中的内容
                            SelectItem = new KeyValuePair<string, string>(key, v);
                            // SelectItem was set just before this line, so the TextChanged handler
                            // raises SelectedValueChanged with the new pair.
                            l_content.Text = v;
                            dr.Selected = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 选中时触发事件
        /// </summary>
        public event del_SelectedValueChanged SelectedValueChanged
        {
            add
            {
                del_SelChange += value; ;
            }
            remove
            {
                // Handlers are kept in del_SelChange, which l_content_TextChanged invokes.
                del_SelChange -= value;
            }
        }

        public Image DropButtonImage
        {
            set
            {
                // Write-only: the image is shown stretched on the arrow button.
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
                // Font and colour are applied to the label that shows the selected value, not to
                // the popup list.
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
        #endregion

        #region 公共方法
        /// <summary>
        /// 判断用户是否有选中项
        /// </summary>
        /// <returns></returns>
        public bool IsSelect()
        {
            bool bselect = false;
            // A selected pair whose key is an empty string counts as no selection.
            if (!string.IsNullOrEmpty(m_oSelectItem.Key) && m_oSelectItem.Key.Length > 0)
            {
                bselect = true;
            }
            return bselect;
        }
        #endregion

        #region 定义一个委托用于事件
        /// <summary>
        /// Handlers receive the selected KeyValuePair&lt;string, string&gt; boxed as object.
        /// </summary>
        public delegate void del_SelectedValueChanged(object selitem);
        #endregion
    }
}
