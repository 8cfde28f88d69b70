/*
 * Lists the logged-in trader's limit orders in a dockable grid. On Load the form connects its own
 * message client, subscribes to several broadcast ids, builds the grid columns from m_arrColumns
 * and sends a query to the business service. Messages arrive on MessageReceived, are marshalled to
 * the UI thread through BeginInvoke and handled in MsgResponse. A message carrying a DataTable
 * replaces DataTable_Source, and InitViewData turns each raw row into a display row with names and
 * formatted prices and quantities. Notices without a table only trigger a quiet re-query, whose
 * reply then refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    /// <summary>
    /// 委托单: the trader's limit orders of the day (reply "lr"), reloaded on trade and order notices.
    /// </summary>
    public partial class LimitOrderForm : WeifenLuo.WinFormsUI.Docking.DockContent, IMessageDeal, IFormSetting
    {
        /// <summary>
        /// Owned by this form: connected in Load and disposed when the form closes or when Load
        /// fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Address the service replies to; it stays empty until Load sets it, which happens before
        /// the first query is sent.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema-only table whose columns AddGridColumns builds from m_arrColumns; InitViewData
        /// copies its schema for every rebuild and never adds rows to it.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Raw table of the latest message that carried one; null until then, and read only through
        /// DataTable_Source.
        /// </summary>
        private DataTable m_dtDataTable = null;

        // view column: key, header (null = hidden), minimum width, right aligned
        private static readonly object[][] m_arrColumns = new object[][] {
            new object[] { MyKeys.LimitOrder_contractid, null, 0, false },
            new object[] { MyKeys.LimitOrder_ordernumber, "委托单号", 150, false },
            new object[] { MyKeys.LimitOrder_contractname, null, 0, false },
            new object[] { MyKeys.LimitOrder_othername, "商品名称", 140, false },
            new object[] { MyKeys.LimitOrder_ocflag, "委托类型", 60, false },
            new object[] { MyKeys.LimitOrder_bsflag, "买/卖", 60, false },
            new object[] { MyKeys.LimitOrder_lttype, "交易单类型", 140, false },
            new object[] { MyKeys.LimitOrder_orderqty, null, 0, true },
            new object[] { MyKeys.LimitOrder_tradeqty, null, 0, true },
            new object[] { MyKeys.LimitOrder_unstandard_orderqty, "委托数量", 80, true },
            new object[] { MyKeys.LimitOrder_unstandard_tradeqty, "成交数量", 80, true },
            new object[] { MyKeys.LimitOrder_orderprice, "委托价", 100, true },
            new object[] { MyKeys.LimitOrder_tradeprice, "成交均价", 100, true },
            new object[] { MyKeys.LimitOrder_fzmg, "冻结履约资金", 100, true },
            new object[] { MyKeys.LimitOrder_fzcharge, "冻结手续费", 100, true },
            new object[] { MyKeys.LimitOrder_orderstatus, "委托单状态", 100, false },
            new object[] { MyKeys.LimitOrder_ordertime, "委托时间", 140, false },
            new object[] { MyKeys.LimitOrder_orderoperator, "操作人", 140, false } };

        /// <summary>
        /// Before the first reply an empty table is returned, so InitViewData shows no rows.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                // A table without columns also counts as no data, so a column-less reply yields
                // zero rows instead of rows that find none of their keys.
                if (m_dtDataTable == null || m_dtDataTable.Columns.Count == 0)
                {
                    m_dtDataTable = new DataTable();
                }
                return m_dtDataTable;
            }
            set { m_dtDataTable = value; }
        }

        public LimitOrderForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void LimitOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing the client ends message delivery to this form.
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        private void LimitOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if it does not exist yet; the handle
                // keeps the identity distinct between open instances of this form.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                // The subscriptions and the first query below depend on this connection; if it
                // throws, the catch disposes the client and only logs the error.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // 7 = trade fill push, 14/15 = limit-order refresh after a failed commit, and the
                // two commit results BizCommCenter broadcasts after a 12201 reply.
                foreach (int iId in new HashSet<int>(new int[] { 7, 14, 15, (int)enFunctionType.LimitOrderResult, (int)enFunctionType.CommitLimitOrderResult }))
                {
                    m_oMessageClient.Subscibe(new object[] { string.Format(GlobalInfo.g_MsgFormat_Post, iId, (int)enFunctionDealStep.BroadPostPackage) });
                }

                // Columns must exist before InitViewData copies their schema; with no reply yet it
                // binds an empty grid, which the query's reply fills later.
                InitView();
                InitViewData();
                RefreshLimitOrderData(true);
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null) m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                // Entries with a null header still get a column, which InitViewData relies on when
                // it writes the contract name and signed quantities; writing to a missing column
                // would throw.
                GlobalFunc.AddGridColumns(view_main, m_dtViewTable, m_arrColumns);
                view_main.Columns[MyKeys.LimitOrder_ordernumber].Tag = 0;
                // The operator column takes the leftover width so the grid fills the window.
                view_main.Columns[MyKeys.LimitOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                view_main.DataSource = m_dtViewTable;
                HSDataGridViewColumnSelector rc = new HSDataGridViewColumnSelector(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// A missing column reads as an empty string, which the later TryParse calls turn into 0,
        /// so a reply lacking a field does not throw.
        /// </summary>
        private static string GetText(DataRow row, string key)
        {
            return row.Table.Columns.Contains(key) ? row[key].ToString() : string.Empty;
        }

        /// <summary>
        /// Returns the display name, or the code itself when it is unknown; for example, a status 9
        /// absent from the dictionary shows as 9.
        /// </summary>
        private static object GetName(Dictionary<int, string> dir, int key)
        {
            return dir.ContainsKey(key) ? (object)dir[key] : key;
        }

        private void InitViewData()
        {
            try
            {
                // Copy and Clear give a fresh table with the view's schema; binding a new table
                // each time replaces the whole grid instead of editing rows in place.
                DataTable dt = m_dtViewTable.Copy();
                dt.Rows.Clear();
                // Select("1=1") returns every row as an array, giving one display row per source
                // row in source order.
                foreach (DataRow row in DataTable_Source.Select("1=1"))
                {
                    DataRow dr = dt.NewRow();
                    foreach (string key in new string[] { MyKeys.LimitOrder_contractid, MyKeys.LimitOrder_ordernumber, MyKeys.LimitOrder_othername, MyKeys.LimitOrder_ordertime, MyKeys.LimitOrder_orderoperator })
                    {
                        dr[key] = GetText(row, key);
                    }
                    // A failed parse leaves 0, so a missing frozen amount shows as 0.00; "n2"
                    // gives two decimals with group separators, for example 12345.6 becomes
                    // 12,345.60.
                    decimal dValue = 0;
                    decimal.TryParse(GetText(row, MyKeys.LimitOrder_fzmg), out dValue);
                    dr[MyKeys.LimitOrder_fzmg] = dValue.ToString("n2");
                    decimal.TryParse(GetText(row, MyKeys.LimitOrder_fzcharge), out dValue);
                    dr[MyKeys.LimitOrder_fzcharge] = dValue.ToString("n2");

                    // iValue is reused in turn for operate type, order-line type, open/close flag,
                    // status and contract id, so each TryParse must run before its value is read.
                    int iValue = 0;
                    int.TryParse(GetText(row, MyKeys.LimitOrder_optype), out iValue);
                    // Operate type 6 shows the operator text kept under key 5, as in the history form.
                    if (iValue == 6 && GlobalInfo.dir_OrderOperateType.ContainsKey(5))
                    {
                        dr[MyKeys.LimitOrder_orderoperator] = GlobalInfo.dir_OrderOperateType[5];
                    }
                    // Without this column the order-line type cell stays empty; an unknown code
                    // keeps the raw source value.
                    if (row.Table.Columns.Contains(MyKeys.LimitOrder_lttype))
                    {
                        int.TryParse(GetText(row, MyKeys.LimitOrder_lttype), out iValue);
                        dr[MyKeys.LimitOrder_lttype] = GlobalInfo.dir_TraderLimiteType.ContainsKey(iValue) ? GlobalInfo.dir_TraderLimiteType[iValue] : row[MyKeys.LimitOrder_lttype];
                    }
                    int.TryParse(GetText(row, MyKeys.LimitOrder_ocflag), out iValue);
                    dr[MyKeys.LimitOrder_ocflag] = GetName(GlobalInfo.dir_OpenCloseType, iValue);
                    int.TryParse(GetText(row, MyKeys.LimitOrder_orderstatus), out iValue);
                    dr[MyKeys.LimitOrder_orderstatus] = GetName(GlobalInfo.dir_LimitOrderStatus, iValue);
                    int iBuyOrSell = 1;
                    int.TryParse(GetText(row, MyKeys.LimitOrder_bsflag), out iBuyOrSell);
                    dr[MyKeys.LimitOrder_bsflag] = GetName(GlobalInfo.dir_BSType, iBuyOrSell);

                    // A missing or unparsable contract id becomes 0; if GetLock returns no
                    // contract, the else branch shows raw text.
                    int.TryParse(GetText(row, MyKeys.LimitOrder_contractid), out iValue);
                    ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(iValue);
                    decimal dOrderQty = 0, dTradeQty = 0, dOrderPrice = 0, dTradePrice = 0;
                    decimal.TryParse(GetText(row, MyKeys.LimitOrder_orderqty), out dOrderQty);
                    decimal.TryParse(GetText(row, MyKeys.LimitOrder_tradeqty), out dTradeQty);
                    decimal.TryParse(GetText(row, MyKeys.LimitOrder_orderprice), out dOrderPrice);
                    decimal.TryParse(GetText(row, MyKeys.LimitOrder_tradeprice), out dTradePrice);
                    // With contract info, prices and quantities use the contract's own formatting:
                    // the hidden columns get the signed quantity from FormatQtyByBuyOrSell, and
                    // the shown columns get the unstandard form.
                    if (oContractInfo != null)
                    {
                        dr[MyKeys.LimitOrder_contractname] = oContractInfo.m_szName;
                        dr[MyKeys.LimitOrder_orderprice] = oContractInfo.FormatPrice(dOrderPrice);
                        dr[MyKeys.LimitOrder_tradeprice] = oContractInfo.FormatPrice(dTradePrice);
                        dr[MyKeys.LimitOrder_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, oContractInfo.FormatQty(dOrderQty));
                        dr[MyKeys.LimitOrder_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, oContractInfo.FormatQty(dTradeQty));
                        dr[MyKeys.LimitOrder_unstandard_orderqty] = oContractInfo.FormatUnStanardQty(dOrderQty);
                        dr[MyKeys.LimitOrder_unstandard_tradeqty] = oContractInfo.FormatUnStanardQty(dTradeQty);
                    }
                    else
                    {
                        // Without contract info the contract id stands in for the name, prices
                        // stay unformatted, and shown and hidden quantity columns get the same
                        // signed text.
                        dr[MyKeys.LimitOrder_contractname] = iValue;
                        dr[MyKeys.LimitOrder_orderprice] = GetText(row, MyKeys.LimitOrder_orderprice);
                        dr[MyKeys.LimitOrder_tradeprice] = GetText(row, MyKeys.LimitOrder_tradeprice);
                        dr[MyKeys.LimitOrder_orderqty] = dr[MyKeys.LimitOrder_unstandard_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, GetText(row, MyKeys.LimitOrder_orderqty));
                        dr[MyKeys.LimitOrder_tradeqty] = dr[MyKeys.LimitOrder_unstandard_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, GetText(row, MyKeys.LimitOrder_tradeqty));
                    }
                    dt.Rows.Add(dr);
                }
                // The whole rebuilt table is swapped in at once.
                view_main.DataSource = dt;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 刷新数据
        private void RefreshLimitOrderData(bool showwait)
        {
            try
            {
                HSMessageStruct msg = new HSMessageStruct();
                // Sign carries Get_LimitOrder_Res, the same id MsgResponse tests to stop the
                // spinner.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMessageID.Get_LimitOrder_Res, 1, GlobalInfo.g_iMsgQuantity);
                // Sender tells the business service which client the reply goes back to.
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> paras = new Dictionary<string, object>();
                // The query is limited to the logged-in trader's m_lDid.
                paras.Add(MyKeys.LimitOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                msg.Content = paras;
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                // The spinner starts only after Notify returns, so a send that throws never leaves
                // it spinning; automatic re-queries pass false and refresh silently.
                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Name.Equals(menuitem_refresh.Name)) RefreshLimitOrderData(true);
        }

        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            view_main.Cursor = Cursors.Arrow;
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                bool bHeader = hitTest.Type == DataGridViewHitTestType.ColumnHeader || hitTest.Type == DataGridViewHitTestType.TopLeftHeader;
                // A right-click on a column header or the top-left header detaches the refresh
                // menu so it does not open there; a right-click anywhere else reattaches it.
                view_main.ContextMenuStrip = bHeader ? null : this.menu_view;
            }
        }

        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Writes the 1-based row number into the row header, 10 px right of and 5 px below
                // the row's top-left corner.
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.view_main.ColumnHeadersDefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
            }
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            if (GlobalInfo.g_iconGridViewLayOut != null)
            {
                // Places the icon in the top-left header; with the designer's 40 px row header
                // width it is drawn at x = 40 / 2 - 9 = 11.
                e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, (view_main.RowHeadersWidth / 2) - 9, 3);
            }
        }

        #region IMessageDeal
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // MsgResponse touches controls, so BeginInvoke queues it on the UI thread; without
                // a window handle BeginInvoke would throw, so messages arriving then are dropped.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new GlobalInfo.Del_MessageResponse(MsgResponse), new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // The reply, and the LimitOrderPushOrder broadcast that BizCommCenter makes of any
                // limit-order reply, carry the table; the other notices only ask for a new query.
                DataTable dtSource = msg.Content as DataTable;
                // A table in the content replaces the source and redraws the grid, whatever the
                // message id.
                if (dtSource != null)
                {
                    DataTable_Source = dtSource;
                    InitViewData();
                }
                // Only the query reply stops the spinner. A table-less notice, such as a
                // subscribed trade fill, instead calls RefreshLimitOrderData(false), and that
                // query's reply brings the fresh table.
                if (msg.MsgId == (int)enMessageID.Get_LimitOrder_Res)
                {
                    ntLoadingCircle.Visible = false;
                    ntLoadingCircle.Active = false;
                }
                else if (dtSource == null)
                {
                    RefreshLimitOrderData(false);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region IFormSetting
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // Double buffering on the form and the grid cuts flicker when the table is rebound;
            // DoubleBuffered is protected on DataGridView, so it is set through reflection.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_limitorder");

            // Colours and the cell font come from the global skin and account settings, replacing
            // the designer values.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // This replaces the designer's AutoSize, so header height no longer grows with wrapped
            // header text.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }
        #endregion
    }
}
