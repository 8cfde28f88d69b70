/*
 * Shows rows grouped under collapsible header rows. When GroupFieldName is set, the DataSource
 * setter unbinds the grid and buckets the source's records by the text of that field. For each
 * bucket it adds a GroupGridViewRow, followed by plain rows filled column by column from each
 * column's DataPropertyName. Each group row keeps the list of plain rows it added and hides or
 * shows them on Toggle. Toggle is driven by a single left press on the group row's painted
 * expander icon or by a double-click anywhere on the group row. Group rows paint themselves as a
 * full-width title bar instead of cells, and with GroupFieldName empty the grid binds normally
 * with automatic sorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Reflection;
 
namespace GarriRel
{
    /// <summary>
    /// 分组的GridView控件
    /// </summary>
    public class GroupGridView : DataGridView
    {
        /// <summary>
        /// Keeps the value given to DataSource while grouping, since the grid itself is left
        /// unbound then and base.DataSource reads null.
        /// </summary>
        protected object objDataSource = null;
        /// <summary>
        /// Chooses whether the getter returns objDataSource or base.DataSource; in grouped mode it
        /// is set only after the binder returns without throwing.
        /// </summary>
        private bool isGroupping;  //标记是否启用分组模式
        /// <summary>
        /// 分组列名称
        /// </summary>
        public string GroupFieldName { get; set; }
        /// <summary>
        /// 组行模板
        /// </summary>
        public GroupGridViewRow GroupRowTemplate { get; protected set; }
        /// <summary>
        /// GroupGridView构造函数
        /// </summary>
        public GroupGridView()
        {
            AllowUserToAddRows = false;  //禁止用户添加
            AllowUserToDeleteRows = false;  //禁止用户删除
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;   //行选择模式
            EditMode = DataGridViewEditMode.EditProgrammatically;  //禁止用户自行编辑
            RowHeadersVisible = false;  //是否显示行头
            CellBorderStyle = DataGridViewCellBorderStyle.RaisedHorizontal;  //数据表格显示模式
            isGroupping = false;
            // CreateGroupGridViewRow clones this template, so each new group row starts as a copy
            // of it.
            GroupRowTemplate = new GroupGridViewRow();   //组模板
        }
        /// <summary>
        /// 创建组行
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public GroupGridViewRow CreateGroupGridViewRow(string title)
        {
            GroupGridViewRow row = GroupRowTemplate.Clone() as GroupGridViewRow;   //克隆组行
            // The cast yields null when the template's clone is not a GroupGridViewRow, and that
            // case is reported as an exception rather than returned.
            if (row == null) throw new NullReferenceException("组模板为空或者组模板类型不是GroupGridViewRow");
            row.Title = title;  //设置组行的标题
            // ParentGridView must be set before the row is used, since IsIconHit, AddRowToGroup
            // and Paint all read it.
            row.ParentGridView = this;   //设置组行的父GridView
            row.CreateCells(this, row.Title);  //创建组行的列
            // The group row is appended at the end of Rows, and AddRowToGroup appends after it, so
            // a group's rows follow their header only if each group is filled before the next
            // group row is created.
            Rows.Add(row);   //在表格中添加组行
            // The group holds no rows yet, so this only sets IsExpanded to false; the binders
            // collapse again after filling.
            row.CollapseGroup();  //组行为折叠状态
            return row;
        }
        /// <summary>
        /// 设置GridView的数据源属性
        /// </summary>
        public new object DataSource
        {
            get
            {
                if (isGroupping) return objDataSource;
                else return base.DataSource;
            }
 
            set
            {
                //根据分组字段是否存在来确定数据绑定模式
                if (string.IsNullOrEmpty(GroupFieldName))
                {
                    // Ungrouped mode lets each column sort by header click again, undoing
                    // NotSortable from an earlier grouped bind.
                    foreach (DataGridViewColumn column in Columns)
                        column.SortMode = DataGridViewColumnSortMode.Automatic;   //设置自动排序
                    base.DataSource = value;   //非分组模式
                    isGroupping = false;
                }
                else
                {                   
                    // Sorting would move plain rows away from their group row, so it is turned
                    // off; the columns present now also decide which values each row receives, as
                    // grouped binding never generates columns.
                    foreach (DataGridViewColumn column in Columns)
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;   //分组模式下禁止排序
                    // The grid must be unbound before rows can be added by hand, and Rows.Clear
                    // drops the rows of any earlier grouped bind.
                    base.DataSource = null;
                    Rows.Clear();
                    // DataTable and DataSet do not implement IEnumerable, so they reach their own
                    // branches; a null value matches no test and throws, leaving the grid empty
                    // with objDataSource and isGroupping unchanged.
                    if (value is IEnumerable)
                        BindIEnumerableDataSource(value as IEnumerable);
                    else if (value is DataTable)
                        BindDataTableDataSouce(value as DataTable);
                    else if (value is DataSet)
                        BindDataSetDataSource(value as DataSet);
                    else
                    {
                        throw new NotImplementedException("不支持此类型作数据源");
                    }
                    objDataSource = value;
                    isGroupping = true;  //分组模式
                }
            }
        }
        /// <summary>
        /// 重写鼠标单击处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // Only a single left-button press on a real cell is examined (headers report index
            // -1); every other press goes straight to the base handler.
            if (!(e.RowIndex != -1 && e.ColumnIndex != -1 && e.Button == MouseButtons.Left && e.Clicks == 1)) { base.OnCellMouseDown(e); return; }
            GroupGridViewRow row = this.Rows[e.RowIndex] as GroupGridViewRow;   //获取指定行
            // A press on a group row outside the icon does not toggle; IsIconHit checks the
            // 10-pixel square drawn by Paint.
            if (row != null && row.IsIconHit(e))   //点击了伸缩图标
                row.Toggle();  //切换行状态
            base.OnCellMouseDown(e);
        }
        /// <summary>
        /// 重写鼠标双击处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            // Header double-clicks return before base, so CellDoubleClick is not raised for them.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;
            GroupGridViewRow row = this.Rows[e.RowIndex] as GroupGridViewRow;   //获取指定行
            // Any double-click on a group row toggles it; on the icon the first press already
            // toggled it in OnCellMouseDown, so the group ends where it started.
            if (row != null)
                row.Toggle();   //切换行状态
            base.OnCellDoubleClick(e);
        }
        /// <summary>
        /// Base is not called, so the DataError event is not raised and the grid shows no default
        /// error dialog for bad cell values.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            
        }
        private void BindIEnumerableDataSource(IEnumerable enumerable)
        {
            IEnumerable ienumerable = enumerable as System.Collections.IEnumerable;
            if (ienumerable == null)
                return;
            // Every item's type is read in turn, so the last item's type is used for all property
            // lookups; an empty sequence leaves type null and binds nothing.
            Type type = null;
            foreach (object item in ienumerable)
                type = item.GetType();
            if (type == null)
                return;
            // Items are grouped by the text of this property: for example, Category values "A",
            // "B", "A" give group "A" with two items and group "B" with one; the sequence is
            // enumerated a second time here.
            PropertyInfo propertyInfo = type.GetProperty(GroupFieldName);
            Dictionary<string, List<object>> groups = new Dictionary<string, List<object>>();
            foreach (object item in ienumerable)
            {
                string key = propertyInfo.GetValue(item, null).ToString();
                if (!groups.ContainsKey(key))
                    groups[key] = new List<object>();
                groups[key].Add(item);
            }
            // Cell values are collected in column order because CreateCells assigns the array to
            // the cells by position.
            List<string> propertyNames = new List<string>(Columns.Count);
            foreach (DataGridViewColumn column in Columns)
                propertyNames.Add(column.DataPropertyName);
            GroupGridViewRow curGroupRow = null;
            // One buffer is reused for every row; ToArray copies it before Clear empties it for
            // the next item.
            List<object> rowData = new List<object>(propertyNames.Count);
            foreach (var rowGroup in groups)
            {
                curGroupRow = CreateGroupGridViewRow(rowGroup.Key);
                foreach (var item in rowGroup.Value)
                {
                    foreach (string propertyName in propertyNames)
                    {
                        // Each column's DataPropertyName must name a property of the item type for
                        // this lookup to find it.
                        rowData.Add(type.GetProperty(propertyName).GetValue(item, null));
                    }
                    curGroupRow.AddRowToGroup(rowData.ToArray());
                    rowData.Clear();
                }
                // Rows added after the group row's own collapse are visible, so each group is
                // collapsed again once it is filled.
                curGroupRow.CollapseGroup();
            }
        }
        private void BindDataTableDataSouce(DataTable table)
        {
            Dictionary<string, List<DataRow>> groups = new Dictionary<string, List<DataRow>>();
            foreach (DataRow row in table.Rows)
            {
                // Rows are keyed by the text of the group column; the DataRow indexer throws if
                // the table has no column of that name.
                string key = row[GroupFieldName].ToString();
                if (!groups.ContainsKey(key))
                    groups[key] = new List<DataRow>();
                groups[key].Add(row);
            }
            List<string> propertyNames = new List<string>(Columns.Count);
            foreach (DataGridViewColumn column in Columns)
            {
                propertyNames.Add(column.DataPropertyName);
            }
            GroupGridViewRow curGroupRow = null;
            List<object> rowData = new List<object>(propertyNames.Count);
            foreach (var rowGroup in groups)
            {
                curGroupRow = CreateGroupGridViewRow(rowGroup.Key);
                foreach (DataRow row in rowGroup.Value)
                {
                    foreach (string propertyName in propertyNames)
                    {
                        // A grid column with no matching table column gets an empty string, so the
                        // array still lines up with Columns.
                        if(row.Table.Columns.Contains(propertyName))
                            rowData.Add(row[propertyName]);
                        else
                            rowData.Add(string.Empty);
                    }
                    curGroupRow.AddRowToGroup(rowData.ToArray());
                    rowData.Clear();
                }
                curGroupRow.CollapseGroup();
            }
 
        }
        private void BindDataSetDataSource(DataSet dataset)
        {
            if (dataset == null || dataset.Tables.Count == 0)
                return;
            // Only the first table is shown; a null or table-less DataSet leaves the grid empty
            // but still switches to grouped mode.
            BindDataTableDataSouce(dataset.Tables[0]);
        }
    }
 
 
    /// <summary>
    /// 表格中的组行
    /// </summary>
    public class GroupGridViewRow : DataGridViewRow
    {
        /// <summary>
        /// 获取或设置组是否已展开
        /// </summary>
        public bool IsExpanded { get; private set; }
        /// <summary>
        /// 获取或设置组标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 获取或设置父GroupGridView
        /// </summary>
        public GroupGridView ParentGridView { get; set; }
        /// <summary>
        /// 获取或设置组中行
        /// </summary>
        private List<DataGridViewRow> groupRows { get; set; }
 
        /// <summary>
        /// 构造函数
        /// </summary>
        public GroupGridViewRow()
        {
            IsExpanded = false;   //默认折叠
            groupRows = new List<DataGridViewRow>();
        }
        /// <summary>
        /// 展开组
        /// </summary>
        public void ExpandGroup()
        {
            // Only the visibility of the rows listed in groupRows changes; the rows stay in the
            // grid.
            IsExpanded = true;
            foreach (DataGridViewRow row in groupRows)
                row.Visible = true;
        }
        /// <summary>
        /// 折叠组
        /// </summary>
        public void CollapseGroup()
        {
            IsExpanded = false;
            foreach (DataGridViewRow row in groupRows)
                row.Visible = false;
        }
        /// <summary>
        /// 切换组状态（展开/折叠）
        /// </summary>
        public void Toggle()
        {
            if (IsExpanded)
                CollapseGroup();
            else
                ExpandGroup();
        }
        /// <summary>
        /// 检查是否点击在图标上
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool IsIconHit(DataGridViewCellMouseEventArgs e)
        {
            //首先获取组行的边界矩形
            Rectangle rec = ParentGridView.GetRowDisplayRectangle(e.RowIndex, false);
            // The hit box is the icon square from Paint, with edges excluded: X between Left+5 and
            // Left+15, and Y between (Height-6)/2-2 and that value plus 10. For a 22-pixel row,
            // 16/2-2 gives 6 and 16, so Y runs from 7 to 15.
            if (e.X > (rec.Left + 5) && e.X < (rec.Left + 15) && e.Y > ((rec.Height - 1 - 5) / 2 - 2) && e.Y < ((rec.Height - 1 - 5) / 2 + 10 - 2))
                return true;
            else
                return false;
        }
        /// <summary>
        /// 添加行到组中
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public DataGridViewRow AddRowToGroup(params object[] values)
        {
            // Cloning the grid's RowTemplate gives plain rows the grid's row settings;
            // ParentGridView must already be set.
            DataGridViewRow row = ParentGridView.RowTemplate.Clone() as DataGridViewRow;
            if (row == null) throw new NullReferenceException("行模板为空或者组模板类型不是DataGridViewRow");
            row.CreateCells(ParentGridView, values);
            // The row goes to the end of the grid, right after whatever was added last, and
            // groupRows records it so this group can hide or show it.
            ParentGridView.Rows.Add(row);
            groupRows.Add(row);
            return row;
        }
 
        /// <summary>
        /// 重写绘图方法
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="rowBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="rowState"></param>
        /// <param name="isFirstDisplayedRow"></param>
        /// <param name="isLastVisibleRow"></param>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds,
            int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
        {
            // Background and border span only the total width of the visible columns, not the
            // whole row bounds.
            int width = ParentGridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
 
            //绘制组行背景色
            Color backColor;
            // Group rows paint no cells, so selection is shown only through this back color.
            if (this.Selected)
                backColor = ParentGridView.DefaultCellStyle.SelectionBackColor;
            else
                backColor = ParentGridView.DefaultCellStyle.BackColor;
            using (Brush backColorBrush = new SolidBrush(backColor))
            {
              graphics.FillRectangle(backColorBrush, rowBounds.X, rowBounds.Y, width, rowBounds.Height);
            }
 
            //绘制底部边界线
            using (Brush borderColorBrush = new SolidBrush(Color.FromKnownColor(KnownColor.GradientActiveCaption)))
            {
              graphics.FillRectangle(borderColorBrush, rowBounds.Left, rowBounds.Top + rowBounds.Height - 2, width, 2);
            }
 
            // Title text starts 20 pixels in, past the icon, and shifts with horizontal scrolling;
            // LineAlignment centers it on the row's middle.
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            Font titleFont = new System.Drawing.Font(ParentGridView.Font, FontStyle.Bold);
            graphics.DrawString(Title, titleFont, new SolidBrush(ParentGridView.DefaultCellStyle.ForeColor),
              rowBounds.Left - ParentGridView.HorizontalScrollingOffset + 20, rowBounds.Top + rowBounds.Height / 2, format);
 
            //绘制伸缩图标
            int iconLeft = rowBounds.Left - ParentGridView.HorizontalScrollingOffset + 5;
            // Same offset as IsIconHit: for a 22-pixel row, 22-1-5 is 16, halved is 8, and minus 2
            // puts the icon top 6 pixels down.
            int iconTop = rowBounds.Y + (rowBounds.Height - 1 - 5) / 2 - 2;
            if (Application.RenderWithVisualStyles)
            {
                 
                // With visual styles, the tree-view open or closed glyph is drawn into a 10 by 10
                // square.
                VisualStyleRenderer renderer;
                if(IsExpanded)
                  renderer = new VisualStyleRenderer(VisualStyleElement.TreeView.Glyph.Opened);
                else
                  renderer = new VisualStyleRenderer(VisualStyleElement.TreeView.Glyph.Closed);
                Rectangle rect = new Rectangle(iconLeft, iconTop, 10, 10); //需要绘制VisualStyleRenderer的矩形
                renderer.DrawBackground(graphics, rect);
            }
            else
            {
                // Without visual styles, an 8 by 8 box is drawn by hand with a horizontal bar
                // across its middle (y+4, from x+2 to x+6), forming a minus; a collapsed group
                // also gets the vertical bar, forming a plus.
                int rectangleHeight = 8;
                int rectangleWidth = 8;
                int rectangleLeft = iconLeft;
                int rectangleTop = iconTop;
                graphics.DrawRectangle(new Pen(SystemBrushes.ControlDark), rectangleLeft, rectangleTop, rectangleWidth, rectangleHeight);
                graphics.FillRectangle(new SolidBrush(Color.White), rectangleLeft + 1, rectangleTop + 1, rectangleWidth - 1, rectangleHeight - 1);
                graphics.DrawLine(new Pen(new SolidBrush(Color.Black)), rectangleLeft + 2, rectangleTop + 4, rectangleLeft + rectangleWidth - 2, rectangleTop + 4);
                if(!IsExpanded) //如果是折叠状态则需要绘制水平及垂直的两条直线
                  graphics.DrawLine(new Pen(new SolidBrush(Color.Black)), rectangleLeft + 4, rectangleTop + 2, rectangleLeft + 4, rectangleTop + rectangleHeight - 2);
 
            }
        }
    }
}
