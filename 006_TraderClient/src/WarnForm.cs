/*
 * Keeps a saved list of price and funds alert rules, shows them in a grid, and raises
 * notifications when incoming quote or funds messages meet an open rule. On load the form connects
 * its message client and subscribes to quote, funds, rule-add and rule-reset messages. It then
 * builds the grid columns, reads the rules from an XML file, drops rules whose contract or funds
 * item is unknown, and fills the grid. Incoming messages arrive off the UI thread and are posted
 * to it with BeginInvoke before MsgResponse dispatches them. Each rule is one row of
 * pipe-delimited code strings in the backing table, and every change is written back to the file
 * and followed by a full rebuild of the display table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.message;
using GarriRel.library;
using WeifenLuo.WinFormsUI.Docking;

namespace TraderClient
{
    /// <summary>
    /// Dockable alert window. It keeps two tables: the backing table holds raw rule codes and is
    /// the one saved to disk, and the display table holds translated labels and is rebuilt from the
    /// backing table after every change.
    /// </summary>
    public class WarnForm : DockContent
    {
        /// <summary>
        /// Set in the Load handler and given to the message client as its identity; it is not used
        /// anywhere else in the form.
        /// </summary>
        private String m_szIdentity;
        /// <summary>
        /// Backing table of rules in raw form. It is built lazily: on any read, if the field is
        /// null or has no columns, a new ten-column table named "warninfo" replaces it. As a
        /// result, assigning a table with no columns through the setter is undone on the next read,
        /// and any rows in that table are lost.
        /// </summary>
        private DataTable DataTable
        {
            get
            {
                // The column count check means an existing table whose schema was cleared is
                // rebuilt rather than returned.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    // The warn count and sound name columns exist only here and never reach the
                    // display table; the alert checks use them to throttle alerts and to pick a
                    // sound file.
                    m_dtDataTable = new DataTable("warninfo");
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_id);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_type);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_condition);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_way);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_effectivetime);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_status);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_lastwarntime);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_limit);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_soundname);
                    m_dtDataTable.Columns.Add(MyKeys.Warn_info_warncount);
                    return m_dtDataTable;
                }
            }
            // No check is made here. LoadDefaultData assigns a Clone of this same table, so the
            // schema stays the same after a load.
            set
            {
                m_dtDataTable = value;
            }
        }
        /// <summary>
        /// Display schema of eight columns, bound to the grid by InitView. InitViewData uses it
        /// only as a template: it copies the schema, empties it, and binds a new table each time.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Null until the first read of the DataTable property builds it.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// Created with the form and disposed in FormClosing. Its events drive every alert check
        /// and every rule add or reset.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        private DataGridView view_main;
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_add;
        private ToolStripMenuItem menuitem_modify;
        private ToolStripMenuItem menuitem_delete;
        private ToolStripMenuItem menuitem_openstop;
        private ToolStripSeparator toolStripSeparator1;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because SetFormStyle uses view_main, which
        /// InitializeComponent creates.
        /// </summary>
        public WarnForm()
        {
            InitializeComponent();
            SetFormStyle();
        }

        #region event

        /// <summary>
        /// Runs once when the form first loads. It connects the client before subscribing, and it
        /// prepares the grid before loading and showing the rules.
        /// </summary>
        private void WarnForm_Load(object sender, EventArgs e)
        {
            // Reading Handle forces the window handle to be created. From here on, the
            // IsHandleCreated check in Message_MessageReceived passes.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            // The handler is attached before Connect so that no message received after connecting
            // is missed by this form.
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            // Each subscription sign combines a message id with the CounterRequest type through
            // the shared format string. MsgResponse accepts a message only when its type is also
            // CounterRequest.
            string szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradeUserMessage.TraderQuote, (int)enHSMessageType.CounterRequest);
            m_oMessageClient.Subscibe(szSubscibe);

            szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradeUserMessage.Order_WarnAdd, (int)enHSMessageType.CounterRequest);
            m_oMessageClient.Subscibe(szSubscibe);

            szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradeUserMessage.Order_WarnReset, (int)enHSMessageType.CounterRequest);
            m_oMessageClient.Subscibe(szSubscibe);

            szSubscibe = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradeUserMessage.TraderFundsInfo, (int)enHSMessageType.CounterRequest);
            m_oMessageClient.Subscibe(szSubscibe);

            // Order matters here. InitView creates the named grid columns that InitViewData later
            // selects by. LoadDefaultData fills the backing table that InitViewData reads. Running
            // InitViewData first would show an empty grid.
            InitView();
            LoadDefaultData();
            InitViewData();
        }

        /// <summary>
        /// Disposes the client so it stops raising events into a form that is closing. The field
        /// itself is not cleared.
        /// </summary>
        private void WarnForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Runs on the client's thread. It casts the message annex to HSMessageStruct and posts
        /// MsgResponse to the UI thread without waiting. If the form has no handle yet, the message
        /// is dropped. A failed cast or any other exception is logged and not passed on.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse callback = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    // BeginInvoke is used because the handlers below touch the grid and the
                    // backing table, and both must be changed only on the UI thread.
                    this.BeginInvoke(callback, msg);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. It dispatches by message id. Every case also requires the
        /// CounterRequest type and content of the expected class; anything else is ignored without
        /// a log entry.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)enTradeUserMessage.TraderQuote:
                        {
                            if (msg.MsgType == enHSMessageType.CounterRequest)
                            {
                                Quote quote = msg.Content as Quote;
                                if (quote != null)
                                {
                                    // WarnQuote receives the value returned by Copy and stores it
                                    // on the matched contract's QuoteInfo before reading that
                                    // contract's last price.
                                    WarnQuote(quote.Copy());
                                }
                            }
                            break;
                        }
                    case (int)enTradeUserMessage.TraderFundsInfo:
                        {
                            if (msg.MsgType == enHSMessageType.CounterRequest)
                            {
                                TraderFundInfo funds = msg.Content as TraderFundInfo;
                                if (funds != null)
                                {
                                    WarnFunds(funds);
                                }
                            }
                            break;
                        }
                    case (int)enTradeUserMessage.Order_WarnAdd:
                        {
                            if (msg.MsgType == enHSMessageType.CounterRequest)
                            {
                                WarnInfo order = msg.Content as WarnInfo;
                                if (order != null)
                                {
                                    // true makes UpdateViewDate append a new rule row. The
                                    // rule-reset case below passes false to overwrite the row that
                                    // has the same ID.
                                    UpdateViewDate(order, true);
                                }
                            }
                            break;
                        }
                    case (int)enTradeUserMessage.Order_WarnReset:
                        {
                            if (msg.MsgType == enHSMessageType.CounterRequest)
                            {
                                WarnInfo order = msg.Content as WarnInfo;
                                if (order != null)
                                {
                                    UpdateViewDate(order, false);
                                }
                            }
                            break;
                        }
                    default: break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Builds the display schema, binds it so the grid creates one column per field, and then
        /// sets header text, widths, sort mode and alignment on those columns by name. The status
        /// column comes third here, while it is sixth in the backing table; the grid order follows
        /// this table.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_id);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_type);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_status);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_condition);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_way);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_effectivetime);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_lastwarntime);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_limit);

                // Binding must happen before the name lookups below, because AutoGenerateColumns
                // is still true at this point and is what creates the named columns.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.Warn_info_id].HeaderText = "ID";
                view_main.Columns[MyKeys.Warn_info_type].HeaderText = "预警类型";
                view_main.Columns[MyKeys.Warn_info_condition].HeaderText = "预警内容";
                view_main.Columns[MyKeys.Warn_info_way].HeaderText = "预警方式";
                view_main.Columns[MyKeys.Warn_info_effectivetime].HeaderText = "有效时段";
                view_main.Columns[MyKeys.Warn_info_status].HeaderText = "状态";
                view_main.Columns[MyKeys.Warn_info_lastwarntime].HeaderText = "最新预警时间";
                view_main.Columns[MyKeys.Warn_info_limit].HeaderText = "限制条件";

                // The ID column is hidden but kept. The menu handlers read it from the selected
                // grid row to find the matching backing row, because the visible cells hold
                // translated labels rather than codes.
                view_main.Columns[MyKeys.Warn_info_id].Visible = false;
                view_main.Columns[MyKeys.Warn_info_id].Tag = 0;

                view_main.Columns[MyKeys.Warn_info_type].Tag = 0;
                view_main.Columns[MyKeys.Warn_info_type].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_type].MinimumWidth = 100;

                view_main.Columns[MyKeys.Warn_info_condition].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_condition].MinimumWidth = 300;

                view_main.Columns[MyKeys.Warn_info_way].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_way].MinimumWidth = 140;

                view_main.Columns[MyKeys.Warn_info_effectivetime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_effectivetime].MinimumWidth = 140;

                view_main.Columns[MyKeys.Warn_info_status].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_status].MinimumWidth = 80;

                view_main.Columns[MyKeys.Warn_info_lastwarntime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_lastwarntime].MinimumWidth = 140;

                // The limit column is the only one set to Fill, so it takes whatever width the
                // other columns leave.
                view_main.Columns[MyKeys.Warn_info_limit].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.Warn_info_limit].MinimumWidth = 200;

                // With Programmatic sort mode, clicking a header does not sort on its own. None of
                // the handlers in this form sorts the grid.
                view_main.Columns[MyKeys.Warn_info_type].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_condition].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_way].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_effectivetime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_status].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_lastwarntime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_limit].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.Warn_info_type].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_condition].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Warn_info_way].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_effectivetime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_status].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_lastwarntime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_limit].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // The selector is given the grid, and no reference to it is kept here.
                GarriRel.tool.HSDataGridViewColumnSelector sel = new GarriRel.tool.HSDataGridViewColumnSelector(view_main);

                // Turning off auto-generation after setup lets the later DataSource swaps in
                // InitViewData bind to the columns already configured here, instead of creating
                // new ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Rebuilds the display table from the backing table. It copies the ID, time window, last
        /// alert time and limit, translates codes into labels, and rebinds the grid. It then
        /// reselects the row that was at the same position before the rebuild.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The position is remembered, not the rule ID. After a delete, the same index
                // therefore selects the row that moved into that slot.
                int index = 0;
                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                {
                    index = view_main.SelectedRows[0].Index;
                }

                // Copying the template and clearing its rows gives an empty table with the display
                // schema.
                DataTable dt = m_dtViewTable.Copy();
                dt.Rows.Clear();
                foreach (DataRow dr in DataTable.Rows)
                {
                    DataRow drow = dt.NewRow();
                    drow[MyKeys.Warn_info_id] = dr[MyKeys.Warn_info_id];
                    // The window is stored as "start|end", for example "09:00:00|15:00:00", and
                    // the pipe is replaced by a separator for display.
                    drow[MyKeys.Warn_info_effectivetime] = dr[MyKeys.Warn_info_effectivetime].ToString().Replace(@"|", " 至  ");
                    drow[MyKeys.Warn_info_lastwarntime] = dr[MyKeys.Warn_info_lastwarntime];
                    drow[MyKeys.Warn_info_limit] = dr[MyKeys.Warn_info_limit];
                    // The raw type code is kept in strtype because GetConditionDescn below needs
                    // the code, not the label. Codes that are not in the dictionary are shown as
                    // they are.
                    String strtype = dr[MyKeys.Warn_info_type].ToString();
                    if (GlobalInfo.g_dirWarnType.ContainsKey(strtype))
                    {
                        drow[MyKeys.Warn_info_type] = GlobalInfo.g_dirWarnType[strtype];
                    }
                    else
                    {
                        drow[MyKeys.Warn_info_type] = strtype;
                    }
                    string strcondition = dr[MyKeys.Warn_info_condition].ToString();
                    drow[MyKeys.Warn_info_condition] = GetConditionDescn(strtype, strcondition);
                    string strstatus = dr[MyKeys.Warn_info_status].ToString();
                    if (GlobalInfo.g_dirWarnStatus.ContainsKey(strstatus))
                    {
                        drow[MyKeys.Warn_info_status] = GlobalInfo.g_dirWarnStatus[strstatus];
                    }
                    else
                    {
                        drow[MyKeys.Warn_info_status] = strstatus;
                    }
                    // The ways value is a pipe list of codes, and each code is mapped on its own.
                    // For example, "1|2" with both codes known becomes "A | B | " and is then
                    // trimmed to "A | B". Unknown codes are kept as they are.
                    string strway = dr[MyKeys.Warn_info_way].ToString();
                    string[] straway = strway.Split('|');
                    string strways = String.Empty;
                    foreach (string s in straway)
                    {
                        if (GlobalInfo.g_dirWarnWay.ContainsKey(s))
                        {
                            strways += GlobalInfo.g_dirWarnWay[s];
                            strways += " | ";
                        }
                        else
                        {
                            strways += s;
                            strways += " | ";
                        }
                    }
                    // Trim removes any pipes and spaces at either end, including ones that belong
                    // to the first or last label.
                    drow[MyKeys.Warn_info_way] = strways.Trim('|', ' ');
                    // The limit is "seconds|count", for example "60|3", and is turned into a
                    // sentence. The seconds part is mapped through g_dirWarnLimitTime, or kept raw
                    // if it is not found. A value of any other shape keeps the raw text copied
                    // above.
                    string strLimit = dr[MyKeys.Warn_info_limit].ToString();
                    string[] strLimits = strLimit.Split('|');
                    if (strLimits.Length == 2)
                    {
                        string strtime = String.Empty;
                        if (GlobalInfo.g_dirWarnLimitTime.ContainsKey(strLimits[0]))
                        {
                            strtime += GlobalInfo.g_dirWarnLimitTime[strLimits[0]];
                        }
                        else
                        {
                            strtime += strLimits[0];
                        }
                        string strcount = strLimits[1];
                        drow[MyKeys.Warn_info_limit] = String.Format("在 {0} 内最多重复预警 {1} 次", strtime, strcount);
                    }
                    dt.Rows.Add(drow);
                }
                // A new table is bound each time. Because AutoGenerateColumns is false, the
                // columns and their settings from InitView stay in place.
                view_main.DataSource = dt;
                view_main.ClearSelection();
                // Selection is restored only if the old index is still in range. Otherwise, for
                // example after the last row is deleted, no row stays selected.
                if (view_main.RowCount > 0)
                {
                    if (index < view_main.RowCount)
                    {
                        view_main.Rows[index].Selected = true;
                        view_main.FirstDisplayedScrollingRowIndex = index;
                        // The current cell is put on the type column because the ID column is
                        // hidden, and WinForms throws if CurrentCell is set to a cell in an
                        // invisible column.
                        view_main.CurrentCell = view_main.Rows[index].Cells[MyKeys.Warn_info_type];
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// A flag of true appends the rule as a new row. A flag of false overwrites the first row
        /// whose ID matches. Either way, the file is saved and the grid is rebuilt afterwards, even
        /// when no row matched.
        /// </summary>
        private void UpdateViewDate(WarnInfo order, Boolean flag)
        {
            try
            {
                if (flag)
                {
                    // A new rule starts with a warn count of 0 and an empty last alert time, so
                    // the first time it fires counts as its first alert.
                    DataRow drow = DataTable.NewRow();
                    drow[MyKeys.Warn_info_id] = order.m_szID;
                    drow[MyKeys.Warn_info_type] = order.m_szType;
                    drow[MyKeys.Warn_info_condition] = order.m_szCondition;
                    drow[MyKeys.Warn_info_way] = order.m_szWay;
                    drow[MyKeys.Warn_info_effectivetime] = order.m_szEffectiveTime;
                    drow[MyKeys.Warn_info_status] = order.m_szStatus;
                    drow[MyKeys.Warn_info_limit] = order.m_szLimitCondition;
                    drow[MyKeys.Warn_info_soundname] = order.m_szSoundName;
                    drow[MyKeys.Warn_info_warncount] = 0;
                    DataTable.Rows.Add(drow);
                }
                else
                {
                    // The ID is compared as a quoted string in a DataTable filter expression.
                    DataRow[] drs = DataTable.Select(String.Format("{0}='{1}'", MyKeys.Warn_info_id, order.m_szID));
                    if (drs != null && drs.Length > 0)
                    {
                        // A reset replaces every field except the warn count and last alert time,
                        // so the rule's throttling state is kept.
                        drs[0][MyKeys.Warn_info_id] = order.m_szID;
                        drs[0][MyKeys.Warn_info_type] = order.m_szType;
                        drs[0][MyKeys.Warn_info_condition] = order.m_szCondition;
                        drs[0][MyKeys.Warn_info_way] = order.m_szWay;
                        drs[0][MyKeys.Warn_info_effectivetime] = order.m_szEffectiveTime;
                        drs[0][MyKeys.Warn_info_status] = order.m_szStatus;
                        drs[0][MyKeys.Warn_info_limit] = order.m_szLimitCondition;
                        drs[0][MyKeys.Warn_info_soundname] = order.m_szSoundName;
                    }
                }
                // The save comes before the rebuild so the file matches the table whatever the
                // grid does next.
                SaveDefaultData();
                InitViewData();
                // After the rebuild, InitViewData selects index 0 when only one row exists; that
                // selection is cleared here.
                if (view_main.RowCount == 1)
                {
                    view_main.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Paints a 1-based row number in each row header, 10 px right of and 5 px below the row's
        /// top-left corner. It uses the column header font and the row header text colour. The
        /// brush is disposed once per row.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int rowindex = e.RowIndex + 1;
                    String rownumber = rowindex.ToString();
                    e.Graphics.DrawString(rownumber,
                        view_main.ColumnHeadersDefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Turns a raw "part1|part2|part3" condition into readable text for the given type code.
        /// Any other number of parts returns an empty string. A type that does not parse as an
        /// integer throws; the error is logged and the empty string is returned.
        /// </summary>
        private string GetConditionDescn(String type, String condition)
        {
            string strcon = String.Empty;
            try
            {
                string[] strconditions = condition.Split('|');
                if (strconditions.Length == 3)
                {
                    switch (Convert.ToInt32(type))
                    {
                        case (int)enWarnType.Quote:
                            // A quote condition starts with the contract ID. If that ID parses as
                            // a long, it is replaced by the contract name, or by a fixed
                            // unknown-item text when no contract has that ID. A part that is not
                            // numeric is shown as it is.
                            strcon = strconditions[0];
                            string strname = strconditions[0];
                            if (!string.IsNullOrEmpty(strname) && strname.Length > 0)
                            {
                                long lid = 0;
                                if (long.TryParse(strname, out lid))
                                {
                                    ContractInfo code = GlobalInfo.g_oContractList.GetLock(lid);
                                    if (code != null)
                                    {
                                        strcon = code.m_szName;
                                    }
                                    else
                                    {
                                        strcon = "未知商品";
                                    }
                                }
                            }
                            // The result is "name  comparison  threshold", with two spaces between
                            // parts. For example, "1001|X|12.5" becomes the name of contract 1001,
                            // then the label mapped for X (or X itself), then 12.5.
                            strcon += "  ";
                            if (GlobalInfo.g_dirQuoteWarnCondition.ContainsKey(strconditions[1]))
                            {
                                strcon += GlobalInfo.g_dirQuoteWarnCondition[strconditions[1]];
                            }
                            else
                            {
                                strcon += strconditions[1];
                            }
                            strcon += "  ";
                            strcon += strconditions[2];
                            break;
                        case (int)enWarnType.Funds:
                            // For funds, the first part is an item code. Unknown items are
                            // replaced by a fixed text rather than shown raw, unlike the
                            // comparison part below.
                            strcon = strconditions[0];
                            if (GlobalInfo.g_dirFundsWarnItem.ContainsKey(strconditions[0]))
                            {
                                strcon = GlobalInfo.g_dirFundsWarnItem[strconditions[0]];
                            }
                            else
                            {
                                strcon = "未知内容";
                            }
                            strcon += "  ";
                            if (GlobalInfo.g_dirFundsWarnCondition.ContainsKey(strconditions[1]))
                            {
                                strcon += GlobalInfo.g_dirFundsWarnCondition[strconditions[1]];
                            }
                            else
                            {
                                strcon += strconditions[1];
                            }
                            strcon += "  ";
                            strcon += strconditions[2];
                            break;
                        // Types other than quote and funds produce an empty description.
                        default: break;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return strcon;
        }

        /// <summary>
        /// Loads the saved rules into the backing table and then drops invalid ones. When the
        /// folder is missing, it is only created: nothing is read or checked, and the backing table
        /// stays as the empty table built by the lazy getter.
        /// </summary>
        private void LoadDefaultData()
        {
            try
            {
                string szPath = System.IO.Path.GetDirectoryName(GlobalInfo.g_WarnInfoDefaultFile);
                if (!System.IO.Directory.Exists(szPath))
                {
                    System.IO.Directory.CreateDirectory(szPath);
                }
                else
                {
                    // Clone copies the ten-column schema without rows. ReadXml then fills the rows
                    // by matching column names; when the file is missing, the table simply stays
                    // empty.
                    DataTable dt = DataTable.Clone();
                    if (System.IO.File.Exists(GlobalInfo.g_WarnInfoDefaultFile))
                    {
                        dt.ReadXml(GlobalInfo.g_WarnInfoDefaultFile);
                    }
                    DataTable = dt;
                    CheckDefaultData();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Writes the whole backing table to the rules file, replacing what was there. WriteXml
        /// with a file path writes the data without a schema, which is why LoadDefaultData reads it
        /// into a table that already has the schema. The folder is recreated if needed, and
        /// failures are only logged.
        /// </summary>
        private void SaveDefaultData()
        {
            try
            {
                string szPath = System.IO.Path.GetDirectoryName(GlobalInfo.g_WarnInfoDefaultFile);
                if (!System.IO.Directory.Exists(szPath))
                {
                    System.IO.Directory.CreateDirectory(szPath);
                }
                DataTable.WriteXml(GlobalInfo.g_WarnInfoDefaultFile);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Removes rules that can no longer be evaluated. These are quote rules whose first
        /// condition part is not the numeric ID of a known contract, and funds rules whose item
        /// code is not in the items dictionary. Rows whose condition does not have exactly three
        /// parts, or whose type is neither of these, are kept.
        /// </summary>
        private void CheckDefaultData()
        {
            try
            {
                // IDs are collected first and the rows removed afterwards, because removing rows
                // while enumerating DataTable.Rows would break the enumeration.
                List<string> lstcontractid = new List<string>();
                foreach (DataRow dr in DataTable.Rows)
                {
                    String strcondition = dr[MyKeys.Warn_info_condition].ToString();
                    String strtype = dr[MyKeys.Warn_info_type].ToString();
                    string[] strconditions = strcondition.Split('|');
                    if (strconditions.Length == 3)
                    {
                        // A type that is not an integer throws here. The catch below then ends the
                        // whole check, and no rows are removed.
                        switch (Convert.ToInt32(strtype))
                        {
                            case (int)enWarnType.Quote:
                                string strname = strconditions[0];
                                if (!string.IsNullOrEmpty(strname) && strname.Length > 0)
                                {
                                    long lid = 0;
                                    if (long.TryParse(strname, out lid))
                                    {
                                        ContractInfo code = GlobalInfo.g_oContractList.GetLock(lid);
                                        if (code != null)
                                        {
                                            // This break leaves only the switch, so a rule whose
                                            // contract is known is kept. Every other quote path
                                            // falls through to the Add below.
                                            break;
                                        }
                                    }
                                }
                                lstcontractid.Add(dr[MyKeys.Warn_info_id].ToString());
                                break;
                            case (int)enWarnType.Funds:
                                if (!GlobalInfo.g_dirFundsWarnItem.ContainsKey(strconditions[0]))
                                {
                                    lstcontractid.Add(dr[MyKeys.Warn_info_id].ToString());
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                if (lstcontractid != null && lstcontractid.Count > 0)
                {
                    foreach (string s in lstcontractid)
                    {
                        // Each listed ID removes the first row that has that ID.
                        DataRow[] drs = DataTable.Select(String.Format("{0}='{1}'", MyKeys.Warn_info_id, s));
                        if (drs != null && drs.Length > 0)
                        {
                            DataTable.Rows.Remove(drs[0]);
                        }
                    }
                    // The file is rewritten only when something was removed, so loading a clean
                    // file does not touch the disk.
                    SaveDefaultData();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        /// <summary>
        /// A double-click on a data row goes through the same path as choosing the modify item in
        /// the menu. Header rows (index -1) are excluded, as are clicks with a column index of 0 or
        /// less.
        /// </summary>
        private void view_main_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                menu_view_ItemClicked(this, new ToolStripItemClickedEventArgs(menuitem_modify));
            }
        }

        /// <summary>
        /// Checks every open quote rule against an incoming quote. A rule fires when its time
        /// window contains the current time, its contract ID equals the quote's ID, its comparison
        /// holds, and the repeat limit allows it. Firing updates the row's count and time, sends a
        /// notice and/or plays a sound, and records the message.
        /// </summary>
        private void WarnQuote(Quote quote)
        {
            // This becomes true once any rule fires. The finally block then saves and rebuilds the
            // grid a single time, even if a later step throws.
            Boolean isupdate = false;
            try
            {
                string strtype = ((int)enWarnType.Quote).ToString();
                // Only rules whose type and status codes match quote and open are checked, so
                // closed rules never fire.
                DataRow[] drs = DataTable.Select(String.Format("{0}='{1}' and {2}='{3}'",
                    MyKeys.Warn_info_type, strtype, MyKeys.Warn_info_status, ((int)enWarnStatus.Open).ToString()));
                if (drs != null && drs.Length > 0)
                {
                    foreach (DataRow dr in drs)
                    {
                        // Each row has its own try, so a badly formed rule is logged and skipped
                        // without stopping the checks on the other rules.
                        try
                        {
                            string strTime = dr[MyKeys.Warn_info_effectivetime].ToString();
                            string[] strTimes = strTime.Split('|');
                            if (strTimes.Length == 2)
                            {
                                DateTime dtnow = DateTime.Now;
                                string time = dtnow.ToString(@"HH:mm:ss");
                                // Times are compared as zero-padded 24-hour "HH:mm:ss" strings, so
                                // comparing text matches comparing times, and both ends count. For
                                // example, with "09:00:00|11:30:00" and the time 10:15:02, the
                                // rule passes. A window whose start is later than its end never
                                // matches.
                                if (time.CompareTo(strTimes[0]) >= 0 && time.CompareTo(strTimes[1]) <= 0)
                                {
                                    string strcondition = dr[MyKeys.Warn_info_condition].ToString();
                                    string[] strconditions = strcondition.Split('|');
                                    if (strconditions.Length == 3)
                                    {
                                        string strname = strconditions[0];
                                        if (!string.IsNullOrEmpty(strname) && strname.Length > 0)
                                        {
                                            long lid = 0;
                                            if (long.TryParse(strname, out lid))
                                            {
                                                ContractInfo code = GlobalInfo.g_oContractList.GetLock(lid);
                                                if (code != null)
                                                {
                                                    // Every open quote rule is checked on every quote,
                                                    // but only the rule for the contract that matches
                                                    // the quote's ID goes further.
                                                    if (quote.id.Equals(code.m_lId))
                                                    {
                                                        // The quote is stored on the contract before
                                                        // GetCurLastPrice_sz is read.
                                                        code.QuoteInfo = quote;
                                                        Boolean iswarn = false;
                                                        // The threshold and the last price are both parsed
                                                        // as decimals. A value that cannot be parsed throws,
                                                        // and the per-row catch skips this rule.
                                                        decimal result = Convert.ToDecimal(strconditions[2]);
                                                        decimal price = Convert.ToDecimal(code.GetCurLastPrice_sz());
                                                        // The second condition part selects greater-than,
                                                        // equal or less-than. Any other code leaves iswarn
                                                        // false. When the rule fires, result is replaced by
                                                        // the actual price so the message shows the price
                                                        // that triggered it.
                                                        if (strconditions[1].Equals(((int)enWarnQuoteType.Big).ToString()))
                                                        {
                                                            if (price > result)
                                                            {
                                                                result = price;
                                                                iswarn = true;
                                                            }
                                                        }
                                                        else if (strconditions[1].Equals(((int)enWarnQuoteType.Equal).ToString()))
                                                        {
                                                            if (price == result)
                                                            {
                                                                result = price;
                                                                iswarn = true;
                                                            }
                                                        }
                                                        else if (strconditions[1].Equals(((int)enWarnQuoteType.Small).ToString()))
                                                        {
                                                            if (price < result)
                                                            {
                                                                result = price;
                                                                iswarn = true;
                                                            }
                                                        }
                                                        // Repeat limit with "seconds|count". For example,
                                                        // with "60|3", a last alert at 10:00:00 and a count
                                                        // of 2, an alert at 10:00:30 is within the window
                                                        // and 2 < 3, so it fires with a count of 3. At
                                                        // 10:00:40 the count is 3, which is not below 3, so
                                                        // it is suppressed. At 10:01:05 the window has
                                                        // passed, so the count resets to 1 and it fires.
                                                        int iwarncount = Convert.ToInt32(dr[MyKeys.Warn_info_warncount].ToString());
                                                        if (iswarn)
                                                        {
                                                            string strlastwarntime = dr[MyKeys.Warn_info_lastwarntime].ToString();
                                                            // With no earlier alert time, the count just goes
                                                            // up. When the limit is not two parts, the rule
                                                            // fires without changing the count.
                                                            if (!string.IsNullOrEmpty(strlastwarntime))
                                                            {
                                                                DateTime dtlastwarn = Convert.ToDateTime(strlastwarntime);
                                                                string strlimit = dr[MyKeys.Warn_info_limit].ToString();
                                                                string[] strlimits = strlimit.Split('|');
                                                                if (strlimits.Length == 2)
                                                                {
                                                                    // The window is measured from the last alert that
                                                                    // fired, because the last alert time is written only
                                                                    // when a rule fires.
                                                                    if (dtlastwarn.AddSeconds(Convert.ToInt32(strlimits[0])) >= dtnow)
                                                                    {
                                                                        if (iwarncount >= Convert.ToInt32(strlimits[1]))
                                                                        {
                                                                            iswarn = false;
                                                                        }
                                                                        else
                                                                        {
                                                                            iwarncount += 1;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        iwarncount = 1;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                iwarncount += 1;
                                                            }
                                                        }

                                                        if (iswarn)
                                                        {
                                                            // The count and time are written only when the rule
                                                            // really fires, so suppressed matches do not extend
                                                            // the window.
                                                            dr[MyKeys.Warn_info_warncount] = iwarncount;
                                                            dr[MyKeys.Warn_info_lastwarntime] = dtnow.ToString(@"yyyy-MM-dd HH:mm:ss");
                                                            string strway = dr[MyKeys.Warn_info_way].ToString();
                                                            string[] strways = strway.Split('|');
                                                            String msg = String.Format("行情预警\r\n【{0} | {1}】\r\n触发条件\r\n【{2}】", result, quote.qt, GetConditionDescn(strtype, strcondition));
                                                            // Each code in the rule's way list is handled
                                                            // separately. The window code broadcasts a notice
                                                            // message through this form's client, and the sound
                                                            // code plays a wav named after the rule's sound
                                                            // name. Other codes are ignored.
                                                            foreach (string ss in strways)
                                                            {
                                                                if (ss.Equals(((int)enWarnWay.Window).ToString()))
                                                                {
                                                                    GarriRel.tool.NoticeMsg msgmain = new GarriRel.tool.NoticeMsg();
                                                                    // The dictionary indexer throws if the type code is
                                                                    // missing. The per-row catch then logs it, and the
                                                                    // rule's count and time have already been updated.
                                                                    msgmain.m_szTitle = GlobalInfo.g_dirWarnType[strtype];
                                                                    msgmain.m_szContent = msg;
                                                                    msgmain.m_szTime = dtnow.ToString(@"yyyy-MM-dd HH:mm:ss");
                                                                    HSMessageStruct hsmsg = new HSMessageStruct();
                                                                    hsmsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradeUserMessage.NoticeAdd, (int)enHSMessageType.CounterRequest);
                                                                    hsmsg.Content = msgmain;
                                                                    m_oMessageClient.Broadcast(hsmsg.oMessageDocument);
                                                                }
                                                                else if (ss.Equals(((int)enWarnWay.Sound).ToString()))
                                                                {
                                                                    // The sound file path is the domain path, then the
                                                                    // warnsound folder, then the sound name with a .wav
                                                                    // extension.
                                                                    String sourcefile = string.Format(@"{0}warnsound\{1}.wav", GlobalInfo.g_szDomainPath, dr[MyKeys.Warn_info_soundname].ToString());
                                                                    GarriRel.library.HSSoundPlayer.PlaySound(sourcefile, 1);
                                                                }
                                                            }
                                                            isupdate = true;
                                                            // The message is also saved in the notice cache,
                                                            // stamped with a fresh DateTime.Now rather than
                                                            // dtnow.
                                                            MyCache.Instance().SaveNoticeMsgToXml(GlobalInfo.g_dirWarnType[strtype], msg, DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                if (isupdate)
                {
                    SaveDefaultData();
                    InitViewData();
                }
            }
        }

        /// <summary>
        /// Same flow as WarnQuote for open funds rules. Here all three condition parts are numbers:
        /// item code, comparison code and threshold. The value compared depends on the item, and an
        /// item code other than the four handled never fires.
        /// </summary>
        private void WarnFunds(TraderFundInfo funds)
        {
            Boolean isupdate = false;
            try
            {
                string strtype = ((int)enWarnType.Funds).ToString();
                DataRow[] drs = DataTable.Select(String.Format("{0}='{1}' and {2}='{3}'",
                    MyKeys.Warn_info_type, strtype, MyKeys.Warn_info_status, ((int)enWarnStatus.Open).ToString()));
                if (drs != null && drs.Length > 0)
                {
                    foreach (DataRow dr in drs)
                    {
                        // Each row has its own try, so a condition part that is not numeric skips
                        // only that rule.
                        try
                        {
                            string strTime = dr[MyKeys.Warn_info_effectivetime].ToString();
                            string[] strTimes = strTime.Split('|');
                            if (strTimes.Length == 2)
                            {
                                DateTime dtnow = DateTime.Now;
                                string time = dtnow.ToString(@"HH:mm:ss");
                                if (time.CompareTo(strTimes[0]) >= 0 && time.CompareTo(strTimes[1]) <= 0)
                                {
                                    string strcondition = dr[MyKeys.Warn_info_condition].ToString();
                                    string[] strconditions = strcondition.Split('|');
                                    if (strconditions.Length == 3)
                                    {
                                        Boolean iswarn = false;
                                        int item = Convert.ToInt32(strconditions[0]);
                                        int condition = Convert.ToInt32(strconditions[1]);
                                        decimal result = Convert.ToDecimal(strconditions[2]);
                                        // For the capital item, the risk percent is compared after
                                        // rounding it to two places, away from zero; for example,
                                        // 12.345 becomes 12.35. A RiskPercent equal to
                                        // decimal.MaxValue is skipped, so no comparison is made.
                                        if (item == (int)enWarnFundsItem.Capital)
                                        {
                                            if (funds.RiskPercent != decimal.MaxValue)
                                            {
                                                decimal price = decimal.Round(funds.RiskPercent, 2, MidpointRounding.AwayFromZero);
                                                // Comparison codes other than the greater and
                                                // smaller ones are treated as equality, unlike
                                                // WarnQuote, which checks the equal code explicitly.
                                                if (condition == (int)enWarnFundsCondition.Big)
                                                {
                                                    if (price > result)
                                                    {
                                                        result = price;
                                                        iswarn = true;
                                                    }
                                                }
                                                else if (condition == (int)enWarnFundsCondition.Small)
                                                {
                                                    if (price < result)
                                                    {
                                                        result = price;
                                                        iswarn = true;
                                                    }
                                                }
                                                else
                                                {
                                                    if (price == result)
                                                    {
                                                        result = price;
                                                        iswarn = true;
                                                    }
                                                }
                                            }
                                        }
                                        else if (item == (int)enWarnFundsItem.Balance)
                                        {
                                            if (condition == (int)enWarnFundsCondition.Big)
                                            {
                                                if (funds.CurBalance > result)
                                                {
                                                    result = funds.CurBalance;
                                                    iswarn = true;
                                                }
                                            }
                                            else if (condition == (int)enWarnFundsCondition.Small)
                                            {
                                                if (funds.CurBalance < result)
                                                {
                                                    result = funds.CurBalance;
                                                    iswarn = true;
                                                }
                                            }
                                            else
                                            {
                                                if (funds.CurBalance == result)
                                                {
                                                    result = funds.CurBalance;
                                                    iswarn = true;
                                                }
                                            }
                                        }
                                        else if (item == (int)enWarnFundsItem.Free)
                                        {
                                            if (condition == (int)enWarnFundsCondition.Big)
                                            {
                                                if (funds.FreeMargin > result)
                                                {
                                                    result = funds.FreeMargin;
                                                    iswarn = true;
                                                }
                                            }
                                            else if (condition == (int)enWarnFundsCondition.Small)
                                            {
                                                if (funds.FreeMargin < result)
                                                {
                                                    result = funds.FreeMargin;
                                                    iswarn = true;
                                                }
                                            }
                                            else
                                            {
                                                if (funds.FreeMargin == result)
                                                {
                                                    result = funds.FreeMargin;
                                                    iswarn = true;
                                                }
                                            }
                                        }
                                        else if (item == (int)enWarnFundsItem.Floating)
                                        {
                                            if (condition == (int)enWarnFundsCondition.Big)
                                            {
                                                if (funds.m_dbFloatPL > result)
                                                {
                                                    result = funds.m_dbFloatPL;
                                                    iswarn = true;
                                                }
                                            }
                                            else if (condition == (int)enWarnFundsCondition.Small)
                                            {
                                                if (funds.m_dbFloatPL < result)
                                                {
                                                    result = funds.m_dbFloatPL;
                                                    iswarn = true;
                                                }
                                            }
                                            else
                                            {
                                                if (funds.m_dbFloatPL == result)
                                                {
                                                    result = funds.m_dbFloatPL;
                                                    iswarn = true;
                                                }
                                            }
                                        }
                                        
                                        // The repeat-limit logic is the same as in WarnQuote:
                                        // within the window the count goes up until it reaches the
                                        // limit, and once the window has passed it resets to 1.
                                        int iwarncount = Convert.ToInt32(dr[MyKeys.Warn_info_warncount].ToString());
                                        if (iswarn)
                                        {
                                            string strlastwarntime = dr[MyKeys.Warn_info_lastwarntime].ToString();
                                            if (!string.IsNullOrEmpty(strlastwarntime))
                                            {
                                                DateTime dtlastwarn = Convert.ToDateTime(strlastwarntime);
                                                string strlimit = dr[MyKeys.Warn_info_limit].ToString();
                                                string[] strlimits = strlimit.Split('|');
                                                if (strlimits.Length == 2)
                                                {
                                                    if (dtlastwarn.AddSeconds(Convert.ToInt32(strlimits[0])) >= dtnow)
                                                    {
                                                        if (iwarncount >= Convert.ToInt32(strlimits[1]))
                                                        {
                                                            iswarn = false;
                                                        }
                                                        else
                                                        {
                                                            iwarncount += 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        iwarncount = 1;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                iwarncount += 1;
                                            }
                                        }

                                        if (iswarn)
                                        {
                                            dr[MyKeys.Warn_info_warncount] = iwarncount;
                                            dr[MyKeys.Warn_info_lastwarntime] = dtnow.ToString(@"yyyy-MM-dd HH:mm:ss");
                                            string strway = dr[MyKeys.Warn_info_way].ToString();
                                            string[] strways = strway.Split('|');
                                            // The triggering value is formatted with "n2": two
                                            // decimals with group separators, for example 1234.5
                                            // becomes "1,234.50", following the current culture.
                                            String msg = String.Format("资金预警\r\n【{0}】\r\n 触发条件\r\n【{1}】", result.ToString("n2"), GetConditionDescn(strtype, strcondition));
                                            foreach (string s in strways)
                                            {
                                                if (s.Equals(((int)enWarnWay.Window).ToString()))
                                                {
                                                    GarriRel.tool.NoticeMsg msgmain = new GarriRel.tool.NoticeMsg();
                                                    msgmain.m_szTitle = GlobalInfo.g_dirWarnType[strtype];
                                                    msgmain.m_szContent = msg;
                                                    msgmain.m_szTime = dtnow.ToString(@"yyyy-MM-dd HH:mm:ss");
                                                    HSMessageStruct hsmsg = new HSMessageStruct();
                                                    hsmsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradeUserMessage.NoticeAdd, (int)enHSMessageType.CounterRequest);
                                                    hsmsg.Content = msgmain;
                                                    m_oMessageClient.Broadcast(hsmsg.oMessageDocument);
                                                }
                                                else if (s.Equals(((int)enWarnWay.Sound).ToString()))
                                                {
                                                    String sourcefile = string.Format(@"{0}warnsound\{1}.wav", GlobalInfo.g_szDomainPath, dr[MyKeys.Warn_info_soundname].ToString());
                                                    GarriRel.library.HSSoundPlayer.PlaySound(sourcefile, 1);
                                                }
                                            }
                                            // Setting this makes the finally block save the file
                                            // and rebuild the grid once, after all rules are
                                            // checked.
                                            isupdate = true;
                                            MyCache.Instance().SaveNoticeMsgToXml(GlobalInfo.g_dirWarnType[strtype], msg, DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                if (isupdate)
                {
                    SaveDefaultData();
                    InitViewData();
                }
            }
        }

        /// <summary>
        /// Context menu dispatcher. It tells the items apart by their Name. Modify, delete and
        /// toggle all act on the first selected grid row and look up the matching backing row by
        /// the hidden ID.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem.Name.Equals("menuitem_add"))
                {
                    // This handler opens the dialog and never changes the table itself. Rows are
                    // added only when an Order_WarnAdd message reaches UpdateViewDate.
                    WarnForm_Edit editform = new WarnForm_Edit();
                    editform.OperatorType = EditFormOperatorType.Add;
                    editform.ShowDialog();
                }
                else if (e.ClickedItem.Name.Equals("menuitem_modify"))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        int rowindex = view_main.SelectedRows[0].Index;
                        if (rowindex >= 0)
                        {
                            // The ID comes from the hidden cell because the visible cells hold
                            // labels; the raw codes are read from the backing row.
                            String warnid = view_main.Rows[rowindex].Cells[MyKeys.Warn_info_id].Value.ToString();
                            DataRow[] drs = DataTable.Select(String.Format("{0}='{1}'", MyKeys.Warn_info_id, warnid));
                            if (drs != null && drs.Length > 0)
                            {
                                WarnForm_Edit editform = new WarnForm_Edit();
                                editform.OperatorType = EditFormOperatorType.Modify;
                                // The dialog is given the raw stored codes, not the display
                                // labels.
                                WarnInfo order = new WarnInfo();
                                order.m_szID = drs[0][MyKeys.Warn_info_id].ToString();
                                order.m_szType = drs[0][MyKeys.Warn_info_type].ToString();
                                order.m_szCondition = drs[0][MyKeys.Warn_info_condition].ToString();
                                order.m_szEffectiveTime = drs[0][MyKeys.Warn_info_effectivetime].ToString();
                                order.m_szWay = drs[0][MyKeys.Warn_info_way].ToString();
                                order.m_szLimitCondition = drs[0][MyKeys.Warn_info_limit].ToString();
                                order.m_szStatus = drs[0][MyKeys.Warn_info_status].ToString();
                                order.m_szSoundName = drs[0][MyKeys.Warn_info_soundname].ToString();
                                editform.ModifyWarnInfo = order;
                                editform.ShowDialog(this);
                            }
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_delete"))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        int rowindex = view_main.SelectedRows[0].Index;
                        if (rowindex >= 0)
                        {
                            String warnid = view_main.Rows[rowindex].Cells[MyKeys.Warn_info_id].Value.ToString();
                            // Only OK deletes. The row is removed from the backing table, the file
                            // is saved, and the grid is rebuilt, which selects whatever row now
                            // sits at the same index.
                            if (MessageBoxEx.Show(this, String.Format("您确定要删除选中预警信息？", warnid), "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                DataRow[] drs = DataTable.Select(String.Format("{0}='{1}'", MyKeys.Warn_info_id, warnid));
                                if (drs != null && drs.Length > 0)
                                {
                                    DataTable.Rows.Remove(drs[0]);
                                    SaveDefaultData();
                                    InitViewData();
                                }
                            }
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_openstop"))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        int rowindex = view_main.SelectedRows[0].Index;
                        if (rowindex >= 0)
                        {
                            String warnid = view_main.Rows[rowindex].Cells[MyKeys.Warn_info_id].Value.ToString();
                            DataRow[] drs = DataTable.Select(String.Format("{0}='{1}'", MyKeys.Warn_info_id, warnid));
                            if (drs != null && drs.Length > 0)
                            {
                                // The toggle sends a closed rule to open and any other status to
                                // closed. A status that is not numeric throws and is logged.
                                int istatus = Convert.ToInt32(drs[0][MyKeys.Warn_info_status]);
                                if (istatus == (int)enWarnStatus.Close)
                                {
                                    drs[0][MyKeys.Warn_info_status] = ((int)enWarnStatus.Open).ToString();
                                }
                                else
                                {
                                    drs[0][MyKeys.Warn_info_status] = ((int)enWarnStatus.Close).ToString();
                                }
                                SaveDefaultData();
                                InitViewData();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// On a right-click, selects the row under the pointer so that the context menu acts on the
        /// row that was clicked. Column header clicks (row -1) are ignored.
        /// </summary>
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (e.RowIndex < 0)
                    {
                        return;
                    }
                    if (!view_main.Rows[e.RowIndex].Selected)
                    {
                        view_main.ClearSelection();
                        view_main.Rows[e.RowIndex].Selected = true;
                    }
                    if (view_main.SelectedRows.Count == 1)
                    {
                        // This sets the current cell only when exactly one row is selected, which
                        // MultiSelect = false keeps true once a row is selected.
                        view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Sets the context menu when the right button is pressed, so the choice is in place when
        /// the menu is requested. Clicks on column headers and on the top-left corner get no menu;
        /// anywhere else gets menu_view.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    System.Windows.Forms.DataGridView.HitTestInfo hit = view_main.HitTest(e.X, e.Y);
                    if (hit.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader || hit.Type == System.Windows.Forms.DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Keeps the menu in step with the selection: add is always enabled, and modify, delete and
        /// toggle are enabled only while a row is selected.
        /// </summary>
        private void view_main_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                //add, modify, delete, openstop
                menuitem_add.Checked = false;
                menuitem_modify.Checked = false;
                menuitem_delete.Checked = false;
                menuitem_openstop.Checked = false;

                menuitem_add.Enabled = false;
                menuitem_modify.Enabled = false;
                menuitem_delete.Enabled = false;
                menuitem_openstop.Enabled = false;

                menuitem_add.Enabled = true;
                if (view_main.SelectedRows.Count > 0)
                {
                    menuitem_modify.Enabled = true;
                    menuitem_delete.Enabled = true;
                    menuitem_openstop.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Draws the layout icon in the top-left header area, placed relative to half the row
        /// header width, whenever the grid paints.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region Construction
        /// <summary>
        /// Must run after InitializeComponent. DataGridView.DoubleBuffered is protected, so it is
        /// set through reflection to reduce flicker on the frequent rebuilds.
        /// </summary>
        public void SetFormStyle()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            // The icon comes from the shared picture store by its key.
            this.Icon = Program.g_Picture.GetIcon(@"fico_warn");//预警
            // Grid colours, fonts and borders from the shared skin settings are applied last,
            // overriding the defaults set in InitializeComponent.
            SetGridViewStytle();
        }

        /// <summary>
        /// 设置预警数据表格显示样式
        /// </summary>
        private void SetGridViewStytle()
        {
            //设置背景颜色 
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            //交错行 
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            //网格线颜色
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            //设置默认行颜色
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            //选择中颜色
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            //设置前景色
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            //设置字体
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            //设置标头高度不再变化
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            //设置列标题边框样式
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            //设置单元格边框样式
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            //设置行标题边框样式
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// Creates the grid and the menu and wires their events. The grid is read-only with single
        /// full-row selection, and modify, delete and toggle start disabled until SelectionChanged
        /// enables them. The form's Load and FormClosing handlers are hooked up here, and the close
        /// button is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_add = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_modify = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitem_openstop = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.menu_view.SuspendLayout();
            this.SuspendLayout();
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            this.view_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 0);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(705, 341);
            this.view_main.TabIndex = 4;
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            this.view_main.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.view_main_CellDoubleClick);
            this.view_main.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.SelectionChanged += new System.EventHandler(this.view_main_SelectionChanged);
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_add,
            this.menuitem_modify,
            this.menuitem_delete,
            this.toolStripSeparator1,
            this.menuitem_openstop});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(130, 98);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_add
            // 
            this.menuitem_add.Name = "menuitem_add";
            this.menuitem_add.Size = new System.Drawing.Size(129, 22);
            this.menuitem_add.Text = "新建";
            // 
            // menuitem_modify
            // 
            this.menuitem_modify.Enabled = false;
            this.menuitem_modify.Name = "menuitem_modify";
            this.menuitem_modify.Size = new System.Drawing.Size(129, 22);
            this.menuitem_modify.Text = "修改";
            // 
            // menuitem_delete
            // 
            this.menuitem_delete.Enabled = false;
            this.menuitem_delete.Name = "menuitem_delete";
            this.menuitem_delete.Size = new System.Drawing.Size(129, 22);
            this.menuitem_delete.Text = "删除";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(126, 6);
            // 
            // menuitem_openstop
            // 
            this.menuitem_openstop.Enabled = false;
            this.menuitem_openstop.Name = "menuitem_openstop";
            this.menuitem_openstop.Size = new System.Drawing.Size(129, 22);
            this.menuitem_openstop.Text = "启用/关闭";
            // 
            // WarnForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 341);
            this.CloseButton = false;
            this.Controls.Add(this.view_main);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.Name = "WarnForm";
            this.TabText = "预警";
            this.Text = "预警";
            this.Load += new System.EventHandler(this.WarnForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WarnForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.menu_view.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Disposes the components container, which owns the context menu because the menu was
        /// created with it. The message client is disposed separately, in FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

}
