/*
 * Shows the logged-in trader's open orders in a dockable grid and keeps the grid in step with the
 * server through a message client. On load the form connects, subscribes to two message topics,
 * builds the grid columns and sends a list request (id 11005). Every incoming message is queued
 * onto the UI thread with BeginInvoke and handled in MsgResponse. A 11005 reply replaces the raw
 * source table and InitViewData rebuilds every display row from it. Messages 7 (only when their
 * open/close flag is 1) and 15 trigger a new request without the loading circle. Raw server rows
 * and display rows are kept in separate tables.
 */
#region using ...
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TorlaNia;
using GarriRel.tool;

using GarriRel.message;
using System.Reflection;
#endregion


namespace TraderClient
{
    public partial class OpenOrderForm : WeifenLuo.WinFormsUI.Docking.DockContent, IMessageDeal, IFormSetting
    {
        /// <summary>
        /// Never returns null or a column-less table: if the backing field is null or has no
        /// columns, it is replaced by a new empty table with fourteen raw columns. This lets
        /// InitViewData run before any server reply. The setter stores whatever table it is given,
        /// so a reply with zero columns is swapped for the empty schema on the next read.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_limitordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_holdordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_did);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_contractid);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_othername);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_qty);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_openprice);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_charge);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_opentime);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_operatetype);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_orderoperator);
                    m_dtDataTable.Columns.Add(MyKeys.OpenOrder_lttype);
                    return m_dtDataTable;
                }
            }
            set { m_dtDataTable = value; }
        }

        /// <summary>
        /// Built in OpenOrderForm_Load and used as the message client's identity and as the sender
        /// of every request; it stays empty until the form loads.
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// Acts as the schema template for the display columns: InitView binds it once, and
        /// InitViewData binds a copy of it, so this instance keeps no rows.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Raw rows from the latest 11005 reply, read and written only through DataTable_Source.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// Created with the form and disposed either when the form closes or when loading fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        #region 构造函数...
        /// <summary>
        /// SetFormStyle reads view_main, so it has to run after InitializeComponent has created the
        /// grid.
        /// </summary>
        public OpenOrderForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }
        #endregion

        /// <summary>
        /// Releases the message client when the form closes.
        /// </summary>
        private void OpenOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }
        #region OpenOrderForm_Load...
        private void OpenOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if needed, and adding it to the
                // identity gives each open instance of this form its own identity.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, the subscriptions and the first request,
                // so no reply can reach the client before MsgResponse is wired to it.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // The first argument given to the format (7 here, 15 below) is the MsgId that
                // MsgResponse switches on for these pushed messages.
                string szSubscibeContent = string.Format(GlobalInfo.g_MsgFormat_Post, 7, 7);
                m_oMessageClient.Subscibe(new object[] { szSubscibeContent });

                szSubscibeContent = string.Format(GlobalInfo.g_MsgFormat_Post, 15, 7);
                m_oMessageClient.Subscibe(new object[] { szSubscibeContent });

                // Order matters here. InitView must create and configure the columns before
                // InitViewData copies the view schema. At this point InitViewData binds an empty
                // grid because the source is still the default empty table. RefreshOpenOrderData
                // then sends the request and shows the loading circle.
                InitView();
                InitViewData();
                RefreshOpenOrderData(true);
            }
            catch (Exception ex)
            {
                // If any step of loading throws, the client is disposed, so the form stays open
                // with whatever columns were already built but receives no messages.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region InitView...
        /// <summary>
        /// Binds an empty fifteen-column table so the grid generates one column per name, then
        /// configures each column by name. Indexing a column name that was not added throws, and
        /// the exception is only logged.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_lttype);
                
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_unstandard_qty);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_charge);

                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_operatetype);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_opentime);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_limitordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_holdordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_orderoperator);
                view_main.DataSource = m_dtViewTable;

                // Two pairs of columns share a header text: contractname with othername, and qty
                // with unstandard_qty. In each pair, contractname and qty are hidden below, so the
                // user sees only one column of each pair.
                view_main.Columns[MyKeys.OpenOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.OpenOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.OpenOrder_openordernumber].HeaderText = "订立单号";
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].HeaderText = "委托单号";
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].HeaderText = "持货单号";
                view_main.Columns[MyKeys.OpenOrder_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.OpenOrder_lttype].HeaderText = "交易单类型";
                view_main.Columns[MyKeys.OpenOrder_qty].HeaderText = "订立数量";
                view_main.Columns[MyKeys.OpenOrder_unstandard_qty].HeaderText = "订立数量";
                view_main.Columns[MyKeys.OpenOrder_openprice].HeaderText = "订立价";
                view_main.Columns[MyKeys.OpenOrder_charge].HeaderText = "手续费";
                view_main.Columns[MyKeys.OpenOrder_operatetype].HeaderText = "成交类型";
                view_main.Columns[MyKeys.OpenOrder_opentime].HeaderText = "订立时间";
                view_main.Columns[MyKeys.OpenOrder_orderoperator].HeaderText = "操作人";

                view_main.Columns[MyKeys.OpenOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_contractname].MinimumWidth = 80;
                view_main.Columns[MyKeys.OpenOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_othername].MinimumWidth = 140;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.OpenOrder_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_bsflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.OpenOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_qty].MinimumWidth = 80;
                view_main.Columns[MyKeys.OpenOrder_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_unstandard_qty].MinimumWidth = 80;
                view_main.Columns[MyKeys.OpenOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_openprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.OpenOrder_charge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_charge].MinimumWidth = 100;
                view_main.Columns[MyKeys.OpenOrder_operatetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_operatetype].MinimumWidth = 100;
                view_main.Columns[MyKeys.OpenOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_opentime].MinimumWidth = 140;

                view_main.Columns[MyKeys.OpenOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_lttype].MinimumWidth = 140;
                // The operator column takes whatever width the other columns leave, with a floor
                // of 140 pixels.
                view_main.Columns[MyKeys.OpenOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].MinimumWidth = 140;

                // The contract id stays in the row data (InitViewData fills it) but is never
                // shown.
                view_main.Columns[MyKeys.OpenOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.OpenOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.OpenOrder_qty].Visible = false;

                view_main.Columns[MyKeys.OpenOrder_openordernumber].Tag = 0;
                view_main.Columns[MyKeys.OpenOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.OpenOrder_contractname].Tag = 0;
                view_main.Columns[MyKeys.OpenOrder_qty].Tag = 0;

                // With Programmatic mode, clicking a header does not sort these columns by itself.
                // The limit-order-number column is not listed, so it keeps the grid's default sort
                // mode.
                view_main.Columns[MyKeys.OpenOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_charge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_operatetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.OpenOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_operatetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_charge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_opentime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Only the order-type column is aligned bottom-left; every other aligned column is
                // centered or right-aligned.
                view_main.Columns[MyKeys.OpenOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;

                HSDataGridViewColumnSelector rc = new HSDataGridViewColumnSelector(view_main);

                // Turning auto-generation off after the columns are configured makes the later
                // DataSource swaps in InitViewData reuse these columns, with their headers, widths
                // and visibility, instead of regenerating them. This works only because the bound
                // copy keeps the same column names.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region InitViewData...
        /// <summary>
        /// Rebuilds every display row from DataTable_Source on each call, with no incremental
        /// update. Rows are built in a copy of the view schema and bound once at the end. If any
        /// raw column read here is missing from the reply, the indexer throws, the exception is
        /// logged, and the grid keeps its previous rows.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" selects every row, in table order.
                DataRow[] drs = DataTable_Source.Select("1=1");
                if (drs != null)
                {
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    int iIndex = 1;

                    foreach (DataRow dr in drs)
                    {
                        DataRow drView = dt.NewRow();

                        drView[MyKeys.OpenOrder_contractid] = dr[MyKeys.OpenOrder_contractid];
                        drView[MyKeys.OpenOrder_openordernumber] = dr[MyKeys.OpenOrder_openordernumber];
                        drView[MyKeys.OpenOrder_limitordernumber] = dr[MyKeys.OpenOrder_limitordernumber];
                        drView[MyKeys.OpenOrder_holdordernumber] = dr[MyKeys.OpenOrder_holdordernumber];
                        drView[MyKeys.OpenOrder_othername] = dr[MyKeys.OpenOrder_othername];
                        drView[MyKeys.OpenOrder_opentime] = dr[MyKeys.OpenOrder_opentime];
                        drView[MyKeys.OpenOrder_orderoperator] = dr[MyKeys.OpenOrder_orderoperator];

                        // Only the order-type column is checked before it is read; when the reply
                        // lacks it, the display cell stays empty.
                        if (dr.Table.Columns.Contains(MyKeys.OpenOrder_lttype))
                        {
                            // TryParse writes 0 to its out value on failure, so the -1 is always
                            // overwritten. A non-numeric code therefore looks up key 0. The same
                            // applies to the initial values 1, 1 and -1 used below.
                            int iValue = -1;
                            int.TryParse(dr[MyKeys.OpenOrder_lttype].ToString(), out iValue);
                            // A code found in the dictionary is shown as its text; an unknown code
                            // is copied through unchanged.
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(iValue))
                                drView[MyKeys.OpenOrder_lttype] = GlobalInfo.dir_TraderLimiteType[iValue];
                            else
                                drView[MyKeys.OpenOrder_lttype] = dr[MyKeys.OpenOrder_lttype];
                        }

                        Decimal dChange = 0;
                        Decimal.TryParse(dr[MyKeys.OpenOrder_charge].ToString(), out dChange);
                        // Charge is reformatted with two decimals and the current culture's group
                        // separator; for example 1234.5 becomes "1,234.50" under en-US, and
                        // unparsable text becomes "0.00". view_main_CellPainting parses this text
                        // again to choose the colour.
                        drView[MyKeys.OpenOrder_charge] = dChange.ToString("n2");

                        int iOperateType = 1;
                        int.TryParse(dr[MyKeys.OpenOrder_operatetype].ToString(), out iOperateType);
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(iOperateType))
                        {
                            drView[MyKeys.OpenOrder_operatetype] = (GlobalInfo.dir_OrderOperateType[iOperateType]);
                        }
                        else
                        {
                            // An unknown operate type is shown as the parsed number itself, which
                            // is 0 if the raw text was not numeric.
                            drView[MyKeys.OpenOrder_operatetype] = iOperateType;
                        }

                        int iBuyOrSell = 1;
                        int.TryParse(dr[MyKeys.OpenOrder_bsflag].ToString(), out iBuyOrSell);
                        if (GlobalInfo.dir_BSType.ContainsKey(iBuyOrSell))
                        {
                            drView[MyKeys.OpenOrder_bsflag] = (GlobalInfo.dir_BSType[iBuyOrSell]);
                        }
                        else
                        {
                            drView[MyKeys.OpenOrder_bsflag] = iBuyOrSell;
                        }

                        // The buy/sell code parsed above (iBuyOrSell) is reused below for the
                        // quantity formatting in both branches.
                        int iContractId = -1;
                        int.TryParse(dr[MyKeys.OpenOrder_contractid].ToString(), out iContractId);
                        // When the contract is known, its name, price and quantities are formatted
                        // by the contract's own rules. Otherwise the contract id goes into the
                        // name column and the price and quantity raw text is used.
                        ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(iContractId);
                        if (oContractInfo != null)
                        {
                            drView[MyKeys.OpenOrder_contractname] = oContractInfo.m_szName;

                            Decimal dPrice = 0;
                            Decimal.TryParse(dr[MyKeys.OpenOrder_openprice].ToString(), out dPrice);
                            drView[MyKeys.OpenOrder_openprice] = oContractInfo.FormatPrice(dPrice);

                            Decimal dQty = 0;
                            Decimal.TryParse(dr[MyKeys.OpenOrder_qty].ToString(), out dQty);
                            // The visible quantity column (unstandard_qty) uses the contract's
                            // non-standard format without the buy/sell treatment. The hidden qty
                            // column carries the buy/sell-adjusted standard format.
                            drView[MyKeys.OpenOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, oContractInfo.FormatQty(dQty));
                            drView[MyKeys.OpenOrder_unstandard_qty] = oContractInfo.FormatUnStanardQty(dQty);
                        }
                        else
                        { 
                            drView[MyKeys.OpenOrder_contractname] = iContractId;
                            drView[MyKeys.OpenOrder_openprice] = dr[MyKeys.OpenOrder_openprice];
                            // Without contract info, both quantity columns receive the same
                            // buy/sell-formatted raw text.
                            drView[MyKeys.OpenOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, dr[MyKeys.OpenOrder_qty].ToString());
                            drView[MyKeys.OpenOrder_unstandard_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, dr[MyKeys.OpenOrder_qty].ToString());
                        }

                        dt.Rows.Add(drView);
                        iIndex++;
                    }

                    // Rebinding replaces the whole grid content at once; the configured columns
                    // are kept because auto-generation is off.
                    view_main.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

		#region 刷新数据
		/// <summary>
        /// 刷新数据
        /// </summary>
		private void RefreshOpenOrderData(bool showwait)
		{
			// The reply is not awaited here: it arrives later as MsgResponse case 11005. showwait
			// only decides whether the loading circle appears, and that case hides it whatever the
			// reply holds. If no 11005 message ever arrives, the circle stays up.
			try
			{
				GarriRel.library.HSMessageStruct msg = new GarriRel.library.HSMessageStruct();
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11005, 1, GlobalInfo.g_iMsgQuantity);
				msg.Sender = m_szIdentity;
				msg.Receiver = Program.g_BizComm.ServiceIdentity;
				Dictionary<string, object> paras = new Dictionary<string, object>();
				// The request carries only the logged-in trader's did, so the reply lists that
				// trader's open orders.
				paras.Add(MyKeys.OpenOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
				msg.Content = paras;
				// The message is sent before the loading circle is shown; if Notify throws, the
				// circle never appears and the error is only logged.
				m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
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
		
		#region menu_view事件...
		private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
                // Items are matched by Name, so only the refresh item triggers a request.
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
				{
					RefreshOpenOrderData(true);
				}
			}
			catch (Exception ex)
			{
				Program.g_HSLog.Write(ex);
			}
		}
        #endregion

        #region Grid相关事件...
        /// <summary>
        /// Decides on every press which menu a right-click opens. A click on a column header or on
        /// the top-left corner clears the grid's context menu, so the refresh menu opens only over
        /// rows and the empty area; any other right-click restores it. The cursor is reset to an
        /// arrow on every button.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;

                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader ||
                        hitTest.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 在GridView区域，绘制行行号
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Numbers rows in reverse: rank = RowCount - RowIndex. With 5 rows, row 0 shows 5
                // and row 4 shows 1. The text is drawn 10 pixels right of and 5 pixels below the
                // row's top-left corner, in the column-header font.
                using (SolidBrush brush = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int rank = 0;
                    rank = view_main.RowCount - (e.RowIndex);
                    string strRowNumber = rank.ToString();
                    e.Graphics.DrawString(strRowNumber, this.view_main.ColumnHeadersDefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region IDeal
        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                // If Annex is not an HSMessageStruct, msg is null; MsgResponse then throws on
                // msg.MsgId and logs the exception.
                GarriRel.library.HSMessageStruct msg = e.Message.Annex as GarriRel.library.HSMessageStruct;
                GlobalInfo.Del_MessageResponse Dispatcher = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke needs a window handle, so a message that arrives before the handle
                // exists or after it is destroyed is dropped.
                if (this.IsHandleCreated)
                {
                    // BeginInvoke queues MsgResponse onto the UI thread and returns at once, so
                    // the sender is not blocked while the grid rebuilds.
                    this.BeginInvoke(Dispatcher, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(GarriRel.library.HSMessageStruct msg)
        {
            try
            {
                // Any MsgId other than 11005, 7 and 15 is ignored.
                switch (msg.MsgId)
                {
                    case 11005:
                        if (msg.MsgType == GarriRel.library.enHSMessageType.Binary)
                        {
                            // Only a Binary message whose content is a DataTable replaces the
                            // data. Anything else leaves the old rows in place, but the loading
                            // circle is still hidden below.
                            DataTable dtSource = msg.Content as DataTable;
                            if (dtSource != null)
                            {
                                DataTable_Source = dtSource;
                                InitViewData();
                            }
                        }
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    case 7:
                        if (msg.MsgType == GarriRel.library.enHSMessageType.Trader)
                        {
                            LimitOrderTradeInfo oTradeInfo = msg.Content as LimitOrderTradeInfo;
                            if (oTradeInfo != null)
                            {
                                // Only trades whose open/close flag equals 1 cause a refresh; all
                                // other trade notices are ignored.
                                if (oTradeInfo.m_iOpenCloseFlag == 1)
                                {
                                    // Pushed updates refresh without the loading circle, so each
                                    // trade does not cover the grid.
                                    RefreshOpenOrderData(false);
                                }
                            }
                        }
                        break;
                    case 15:
                        if (msg.MsgType == GarriRel.library.enHSMessageType.Trader)
                        {
                            // Every Trader-type 15 message triggers a refresh, whatever its
                            // content.
                            RefreshOpenOrderData(false);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion


        #region IFormLocal members
        public void SetLanguage()
        {
        }
        #endregion

        #region IFormSetting members

        /// <summary>
        /// Sets double buffering on the form and also on the grid. The grid's DoubleBuffered
        /// property is not public, so it is set through reflection. Both reduce flicker while rows
        /// are rebuilt and repainted.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);

            // The icon is looked up by key in the program's shared picture store.
            this.Icon = Program.g_Picture.GetIcon("fico_openorder");

            SetGridViewStytle();
        }


        /// <summary>
        /// Runs after InitializeComponent, so these skin colours and fonts override the designer's
        /// values. In particular, column-header height sizing changes from AutoSize to
        /// DisableResizing.
        /// </summary>
        private void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;

            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;

            /// 设置字体
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// Colours the charge cell by sign: "-3.50" turns green, "2.00" red and "0.00" black. The
        /// selection colour is set to the same value, so the sign stays visible on a selected row.
        /// Decimal.TryParse accepts the group separators added by the "n2" format, so "1,234.50"
        /// still parses under en-US. Text that fails to parse keeps the default style.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have index -1 and are skipped.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.OpenOrder_charge))
                {
                    Decimal dValue = 0;
                    if (Decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dValue))
                    {
                        if (dValue < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (dValue > 0)
                        {
                            e.CellStyle.ForeColor = Color.Red;
                            e.CellStyle.SelectionForeColor = Color.Red;
                        }
                        else
                        {
                            e.CellStyle.ForeColor = Color.Black;
                            e.CellStyle.SelectionForeColor = Color.Black;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Draws the shared layout icon in the top-left header corner, offset from half the
        /// row-header width. With the designer width of 40 it is drawn at x = 40 / 2 - 9 = 11, y =
        /// 3. Nothing is drawn while the icon is null.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, (view_main.RowHeadersWidth / 2) - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}
