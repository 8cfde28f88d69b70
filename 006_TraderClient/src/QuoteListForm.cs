/*
 * Shows a dockable market-quote grid with one row per visible contract, kept live by messages from
 * an HSMessageClient and coloured against the 昨结价 (yesterday reckon) column. On Load the form
 * connects the client, subscribes to five business-data message ids, builds the grid columns once
 * in InitView and fills the rows in InitViewData. Message_MessageReceived passes incoming messages
 * to the UI thread, where MsgResponse either patches a single row (ids 1 and 2) or rebuilds the
 * whole table (ids 10110, 15261, 26 and the 11001 result). The flag m_bIsAcceptQuote is shared by
 * these paths: while it is false, row updates are dropped and the right-click menu is withheld.
 * Price-column clicks, the context menu and double-clicks turn the selected row's hidden contract
 * id into an order dialog, a close dialog or a broadcast chart message, and the user's column
 * order is saved to and restored from GlobalInfo.CustomInfo.
 */
using System;
using System.Drawing;
using System.Data;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Linq;
using GarriRel;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;
using WeifenLuo.WinFormsUI.Docking;

namespace TraderClient
{
    public partial class QuoteListForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Created with the form, given an identity and connected in Load, and disposed either when
        /// the form closes or when Load fails.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in Load to the form's ToString plus its window handle, so two open instances get
        /// different identities; used as the client identity and as Sender on outgoing requests.
        /// </summary>
        string m_szIdentity = String.Empty;
        /// <summary>
        /// Built by InitView and bound once to the grid; InitViewData binds a fresh copy of it on
        /// each rebuild, so this instance never holds rows and serves only as the column schema.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Gate for live updates: false until InitViewData finishes, and set false again by
        /// RefreshContractData until its reply triggers a rebuild. While false, MsgResponse ignores
        /// messages 1 and 2 and view_main_MouseDown gives the grid no context menu.
        /// </summary>
        private bool m_bIsAcceptQuote = false;
        private enBuyOrSellType m_enCurSelBSColumn = enBuyOrSellType.Sell;
        /// <summary>
        /// Id of the contract whose cell was last pressed, kept by view_main_CellMouseDown; stays
        /// -1 until the first press on a data cell.
        /// </summary>
        private Int64 m_lSelContract = -1;

        public QuoteListForm()
        {
            InitializeComponent();

            // SetFormStyle changes view_main and reads the account font settings, so it has to run
            // after InitializeComponent has created the grid.
            SetFormStyle();
            SetLanguage();
        }

        private void QuoteListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the message client when the form closes; Load's failure path releases it
            // the same way.
            if (this.m_oMessageClient != null)
            {
                this.m_oMessageClient.Dispose();
            }
        }

        private void QuoteListForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle is valid here because Load runs after the window exists; the
                // handle value keeps the identity distinct between instances of this form.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect and before the subscriptions, so it is
                // already in place for the first delivered message.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Each subscription sign is GlobalInfo.g_MsgFormat_Post filled with a message id
                // and the BizData type; the ids 1, 10110, 26, 15261 and 2 are the BizData ids that
                // MsgResponse branches on.
                string szSign = string.Format(GlobalInfo.g_MsgFormat_Post, 1, (int)enHSMessageType.BizData);
                m_oMessageClient.Subscibe(szSign);
                szSign = string.Format(GlobalInfo.g_MsgFormat_Post, 10110, (int)enHSMessageType.BizData);
                m_oMessageClient.Subscibe(szSign);
                szSign = string.Format(GlobalInfo.g_MsgFormat_Post, 26, (int)enHSMessageType.BizData);
                m_oMessageClient.Subscibe(szSign);
                szSign = string.Format(GlobalInfo.g_MsgFormat_Post, 15261, (int)enHSMessageType.BizData);
                m_oMessageClient.Subscibe(szSign);
                szSign = string.Format(GlobalInfo.g_MsgFormat_Post, 2, (int)enHSMessageType.BizData);
                m_oMessageClient.Subscibe(szSign);

                // InitView must run before InitViewData: it creates the bound columns and turns
                // off AutoGenerateColumns, and the rows InitViewData fills are addressed by those
                // column names.
                this.InitView();
                this.InitViewData();
            }
            catch (Exception ex)
            {
                // On any failure the client is disposed and the error is only logged; the form
                // stays open with the grid in whatever state it reached.
                if (this.m_oMessageClient != null)
                {
                    this.m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
            }
        }

        //刷新合约数据
        private void RefreshContractData()
        {
            try
            {
                //获取合约
                HSMessageStruct oHSMessage = new HSMessageStruct();
                // Requests the contract list as a Function message with id 11001, formatted with
                // GlobalInfo.g_iMsgQuantity and sent by Notify straight to the business service
                // identity rather than broadcast; the content carries the logged-in trader's did
                // under MyKeys.Contract_req_did.
                oHSMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, 11001, (int)enHSMessageType.Function, GlobalInfo.g_iMsgQuantity);
                oHSMessage.Sender = this.m_szIdentity;
                oHSMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dicMsgContent = new Dictionary<string, object>();
                dicMsgContent.Add(MyKeys.Contract_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                oHSMessage.Content = dicMsgContent;
                m_oMessageClient.Notify(oHSMessage.Receiver, oHSMessage.oMessageDocument);

                // From here quotes are ignored until a message with id 11001 and type Result
                // reaches MsgResponse, whose InitViewData rebuilds the rows and reopens the flag.
                // Both this method and MsgResponse run on the UI thread, so the reply cannot be
                // handled before this line; if no such reply arrives, the grid stays frozen and
                // its context menu stays off.
                this.m_bIsAcceptQuote = false;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitView()
        {
            try
            {
                //表头
                m_dtViewTable = new DataTable();
                // Column names are MyKeys constants and the grid columns are looked up by the same
                // names after binding; only Contract_id is typed Int64, every other column uses
                // the default string type.
                m_dtViewTable.Columns.Add(MyKeys.Contract_symbolname);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_sellprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_buyprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_lastprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_curvolume);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_holdvolume);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_volume);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_turnover);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_open);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_highprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_lowprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_changepercent);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_changevalue);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_amplitude);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_yesterdayclose);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_yesterdayreckon);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_flag);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_time);
                m_dtViewTable.Columns.Add(MyKeys.Contract_id, typeof(Int64));
                m_dtViewTable.Columns.Add(MyKeys.Contract_symbol);
                // Binding while AutoGenerateColumns still has its default value creates one grid
                // column per DataColumn, named after it, which is what all the lookups below
                // depend on. The image column from InitializeComponent was added before this, so
                // bound columns come after it and it keeps index 0.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.Contract_symbol].HeaderText = "商品代码";
                view_main.Columns[MyKeys.Contract_symbolname].HeaderText = "商品";
                view_main.Columns[MyKeys.Contract_quote_sellprice].HeaderText = "卖价";
                view_main.Columns[MyKeys.Contract_quote_buyprice].HeaderText = "买价";
                view_main.Columns[MyKeys.Contract_quote_lastprice].HeaderText = "最新价";
                view_main.Columns[MyKeys.Contract_quote_curvolume].HeaderText = "现量";
                view_main.Columns[MyKeys.Contract_quote_holdvolume].HeaderText = "持货量";
                view_main.Columns[MyKeys.Contract_quote_volume].HeaderText = "成交量";
                view_main.Columns[MyKeys.Contract_quote_turnover].HeaderText = "成交额";
                view_main.Columns[MyKeys.Contract_quote_open].HeaderText = "开盘价";
                view_main.Columns[MyKeys.Contract_quote_highprice].HeaderText = "最高价";
                view_main.Columns[MyKeys.Contract_quote_lowprice].HeaderText = "最低价";
                view_main.Columns[MyKeys.Contract_quote_changepercent].HeaderText = "涨跌幅%";
                view_main.Columns[MyKeys.Contract_quote_changevalue].HeaderText = "涨跌值";
                view_main.Columns[MyKeys.Contract_quote_amplitude].HeaderText = "振幅%";
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].HeaderText = "昨收价";
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].HeaderText = "昨结价";
                view_main.Columns[MyKeys.Contract_quote_time].HeaderText = "时间";

                // DisplayedCells sizes a column to the content of the rows on screen, and
                // MinimumWidth keeps it usable while those cells are empty or short.
                view_main.Columns[MyKeys.Contract_symbolname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_symbolname].MinimumWidth = 80;

                view_main.Columns[MyKeys.Contract_quote_lastprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_lastprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_buyprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_buyprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_sellprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_sellprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_open].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_open].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_curvolume].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_curvolume].MinimumWidth = 70;

                view_main.Columns[MyKeys.Contract_quote_highprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_highprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_lowprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_lowprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_changepercent].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_changepercent].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_changevalue].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_changevalue].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_amplitude].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_amplitude].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].MinimumWidth = 70;
                // The time column uses Fill, so it absorbs whatever width the other columns leave
                // over in the docked window.
                view_main.Columns[MyKeys.Contract_quote_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.Contract_quote_time].MinimumWidth = 80;

                // Hidden columns still carry data: the id feeds every click and menu handler, and
                // the flag holds the last-price change that picks the arrow picture in
                // CellPainting.
                view_main.Columns[MyKeys.Contract_id].Visible = false;
                view_main.Columns[MyKeys.Contract_symbol].Visible = false;
                view_main.Columns[MyKeys.Contract_quote_flag].Visible = false;
                view_main.Columns[MyKeys.Contract_quote_holdvolume].Visible = false;
                view_main.Columns[MyKeys.Contract_quote_volume].Visible = false;
                view_main.Columns[MyKeys.Contract_quote_turnover].Visible = false;

                // Tag 0 is given to the id, name, symbol and flag columns here and to the image
                // column below; the other bound columns keep a null Tag.
                view_main.Columns[MyKeys.Contract_id].Tag = 0;
                view_main.Columns[MyKeys.Contract_symbolname].Tag = 0;
                view_main.Columns[MyKeys.Contract_symbol].Tag = 0;
                view_main.Columns[MyKeys.Contract_quote_flag].Tag = 0;

                // Programmatic sort mode means a header click does not reorder the rows on its
                // own.
                view_main.Columns[MyKeys.Contract_symbol].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_symbolname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_buyprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_sellprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_lastprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_holdvolume].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_curvolume].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_volume].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_turnover].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_open].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_highprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_lowprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_changepercent].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_changevalue].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_amplitude].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Names and times are centred, numeric columns right-aligned so digits line up.
                view_main.Columns[MyKeys.Contract_symbolname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Contract_quote_buyprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_sellprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_lastprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_open].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_holdvolume].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_curvolume].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_volume].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_turnover].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_highprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_lowprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_changepercent].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_changevalue].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_amplitude].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // The image column is looked up by MyKeys.Contract_fluctuat; its header is
                // blanked, and its NullValue of the "quote_equal" picture means every row shows
                // the equal marker until CellPainting assigns a different image.
                view_main.Columns[MyKeys.Contract_fluctuat].Tag = 0;
                view_main.Columns[MyKeys.Contract_fluctuat].HeaderText = "";
                view_main.Columns[MyKeys.Contract_fluctuat].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                view_main.Columns[MyKeys.Contract_fluctuat].MinimumWidth = 35;
                view_main.Columns[MyKeys.Contract_fluctuat].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_fluctuat].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Contract_fluctuat].DefaultCellStyle.NullValue = Program.g_Picture.GetPNG("quote_equal");

                HSDataGridViewColumnSelector m_DataGridColumnSelector = new HSDataGridViewColumnSelector(view_main, 0);
                // Switching AutoGenerateColumns off after the first binding makes the DataSource
                // assignments in InitViewData reuse the columns configured above instead of
                // generating fresh, unstyled ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);

                // Saved display order is applied first and the image and name columns are frozen
                // afterwards; freezing a column also freezes every column to its left in display
                // order, so the frozen block depends on the restored order.
                DisplayViewColumnIndex(new EventHandler((p, d) =>
                    {
                        view_main.Columns[MyKeys.Contract_fluctuat].Frozen = true;
                        view_main.Columns[MyKeys.Contract_symbolname].Frozen = true;
                    })
                );
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitViewData()
        {
            try
            {
                // The inner catch only logs; the outer finally reopens m_bIsAcceptQuote in every
                // case, including a null contract list or an exception partway through, and in
                // those cases the grid keeps its previous table.
                try
                {
                    //初始化数据之前让视图不更新缓存中的行情，以免报价混乱
                    m_bIsAcceptQuote = false;

                    if (GlobalInfo.g_oContractList != null)
                    {
                        // Copy followed by Rows.Clear yields an empty table with the same schema;
                        // rows are filled off-screen and bound in one assignment, so the grid
                        // never shows a half-built list.
                        DataTable view_table = m_dtViewTable.Copy();
                        view_table.Rows.Clear();

                        foreach (ContractInfo contract in GlobalInfo.g_oContractList)
                        {
                            // A contract is left out when its identity is in the account's
                            // hidden-contract list or its show right is 0.
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(contract.GetIdentity()) || contract.m_cCParameterRights.m_iRights_Show == 0)
                            {
                                continue;
                            }

                            // The contract is given the cached quote and price-volume entries for
                            // its id before the Get calls below read prices and volumes from it.
                            contract.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(contract.m_lId);
                            contract.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(contract.m_lId);

                            DataRow dr = view_table.NewRow();
                            dr[MyKeys.Contract_id] = contract.m_lId;
                            dr[MyKeys.Contract_symbol] = contract.m_szSymbol;
                            dr[MyKeys.Contract_symbolname] = contract.m_szName;
                            dr[MyKeys.Contract_quote_buyprice] = contract.GetCurBuyPrice_sz();
                            dr[MyKeys.Contract_quote_sellprice] = contract.GetCurSellPrice_sz();
                            dr[MyKeys.Contract_quote_lastprice] = contract.GetCurLastPrice_sz();
                            dr[MyKeys.Contract_quote_curvolume] = contract.GetCurVolume();
                            dr[MyKeys.Contract_quote_holdvolume] = contract.GetHoldVolume();
                            dr[MyKeys.Contract_quote_volume] = contract.GetVolume();
                            dr[MyKeys.Contract_quote_turnover] = contract.GetTurnover();
                            dr[MyKeys.Contract_quote_highprice] = contract.GetCurHighPrice_sz();
                            dr[MyKeys.Contract_quote_lowprice] = contract.GetCurLowPrice_sz();
                            dr[MyKeys.Contract_quote_open] = contract.GetOpenPrice_sz();
                            dr[MyKeys.Contract_quote_changepercent] = contract.GetChangePercent();
                            dr[MyKeys.Contract_quote_changevalue] = contract.GetChangeValue();
                            dr[MyKeys.Contract_quote_amplitude] = contract.GetAmplitude();
                            dr[MyKeys.Contract_quote_yesterdayclose] = contract.GetZuoShouPrice_sz();
                            dr[MyKeys.Contract_quote_yesterdayreckon] = contract.GetZuoJiePrice_sz();
                            // Flag "0" parses to zero, so CellPainting shows the equal picture
                            // until a later quote stores a non-zero difference.
                            dr[MyKeys.Contract_quote_flag] = "0";

                            // The DateTime.Now value is only a placeholder for the out parameter.
                            // If qt parses as a date-time it is shown as hours, minutes and
                            // seconds, so a time of 9:05:07 becomes "09:05:07"; text that does not
                            // parse is shown as it came.
                            DateTime time = DateTime.Now;
                            if (DateTime.TryParse(contract.QuoteInfo.qt, out time))
                            {
                                dr[MyKeys.Contract_quote_time] = time.ToString("HH:mm:ss");
                            }
                            else
                            {
                                dr[MyKeys.Contract_quote_time] = contract.QuoteInfo.qt;
                            }

                            view_table.Rows.Add(dr);
                        }

                        // Assigning DataSource swaps in the whole new table; the columns set up in
                        // InitView stay, because AutoGenerateColumns is off.
                        view_main.DataSource = view_table;
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
            }
            finally
            {
                m_bIsAcceptQuote = true;
            }
        }

        private void UpdateViewData(Quote quote)
        {
            try
            {
                // The row is found by comparing the hidden id cell's text with quote.id's text;
                // the scan is linear and stops at the first matching row even when the contract is
                // missing from the global list. A quote for a contract with no row changes
                // nothing.
                foreach (DataGridViewRow dr in view_main.Rows)
                {
                    if (dr.Cells[MyKeys.Contract_id].Value.ToString().Equals(quote.id.ToString()))
                    {
                        ContractInfo contractinfo = GlobalInfo.g_oContractList.GetLock(quote.id);
                        if (contractinfo != null)
                        {
                            // The quote is stored on the contract first so that the Get calls
                            // below return values from this quote.
                            contractinfo.QuoteInfo = quote;

                            // The flag becomes the new price n minus the price currently
                            // displayed, and is left unchanged when the cell is null or shows
                            // g_szPriceBlankFlag. Example: displayed 3520.5 and n = 3521.0 give
                            // 0.5, which CellPainting turns into the up picture. If the displayed
                            // text does not parse, old_price stays 0 and the flag equals n.
                            if (dr.Cells[MyKeys.Contract_quote_lastprice].Value != null && !dr.Cells[MyKeys.Contract_quote_lastprice].Value.Equals(GlobalInfo.g_szPriceBlankFlag))
                            {
                                decimal old_price = new decimal();
                                decimal.TryParse(dr.Cells[MyKeys.Contract_quote_lastprice].Value.ToString(), out old_price);
                                dr.Cells[MyKeys.Contract_quote_flag].Value = contractinfo.QuoteInfo.n - old_price;
                            }

                            // Buy and sell prices are not written here; they change only through
                            // the QuotePV overload.
                            dr.Cells[MyKeys.Contract_quote_lastprice].Value = contractinfo.GetCurLastPrice_sz();
                            dr.Cells[MyKeys.Contract_quote_curvolume].Value = contractinfo.GetCurVolume();
                            dr.Cells[MyKeys.Contract_quote_holdvolume].Value = contractinfo.GetHoldVolume();
                            dr.Cells[MyKeys.Contract_quote_volume].Value = contractinfo.GetVolume();
                            dr.Cells[MyKeys.Contract_quote_turnover].Value = contractinfo.GetTurnover();
                            dr.Cells[MyKeys.Contract_quote_highprice].Value = contractinfo.GetCurHighPrice_sz();
                            dr.Cells[MyKeys.Contract_quote_lowprice].Value = contractinfo.GetCurLowPrice_sz();
                            dr.Cells[MyKeys.Contract_quote_open].Value = contractinfo.GetOpenPrice_sz();
                            dr.Cells[MyKeys.Contract_quote_changepercent].Value = contractinfo.GetChangePercent();
                            dr.Cells[MyKeys.Contract_quote_changevalue].Value = contractinfo.GetChangeValue();
                            dr.Cells[MyKeys.Contract_quote_amplitude].Value = contractinfo.GetAmplitude();
                            dr.Cells[MyKeys.Contract_quote_yesterdayclose].Value = contractinfo.GetZuoShouPrice_sz();
                            dr.Cells[MyKeys.Contract_quote_yesterdayreckon].Value = contractinfo.GetZuoJiePrice_sz();

                            // Same time rule as in InitViewData: a parsable qt is shown as
                            // HH:mm:ss, anything else unchanged.
                            DateTime time = DateTime.Now;
                            if (DateTime.TryParse(contractinfo.QuoteInfo.qt, out time))
                            {
                                dr.Cells[MyKeys.Contract_quote_time].Value = time.ToString("HH:mm:ss");
                            }
                            else
                            {
                                dr.Cells[MyKeys.Contract_quote_time].Value = contractinfo.QuoteInfo.qt;
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void UpdateViewData(QuotePV quotepv)
        {
            try
            {
                foreach (DataGridViewRow dr in view_main.Rows)
                {
                    // Same linear row lookup as the quote overload, keyed by ctid; after the
                    // contract's QuotePVInfo is replaced, only the buy and sell price cells are
                    // rewritten.
                    if (dr.Cells[MyKeys.Contract_id].Value.ToString().Equals(quotepv.ctid.ToString()))
                    {
                        ContractInfo contractinfo = GlobalInfo.g_oContractList.GetLock(quotepv.ctid);
                        if (contractinfo != null)
                        {
                            contractinfo.QuotePVInfo = quotepv;

                            dr.Cells[MyKeys.Contract_quote_buyprice].Value = contractinfo.GetCurBuyPrice_sz();
                            dr.Cells[MyKeys.Contract_quote_sellprice].Value = contractinfo.GetCurSellPrice_sz();
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row, handled in the else branch; data rows are
                // coloured by column name.
                if (e.RowIndex > -1)
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_symbolname))
                    {
                        // The commodity name is always drawn in the same light yellow, selected or
                        // not, so selection does not change its colour.
                        e.CellStyle.ForeColor = Color.FromArgb(240, 248, 138);
                        e.CellStyle.SelectionForeColor = Color.FromArgb(240, 248, 138);
                    }
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_changevalue) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_changepercent))
                    {
                        // Change value and change percent are coloured by their own sign: below
                        // zero lime, above zero red, zero silver; text that is not a number keeps
                        // Gainsboro. Example: "-0.35" is drawn lime. The colour is written to the
                        // cell's own Style, which stays on the cell, not to e.CellStyle, which
                        // applies only to this paint pass.
                        Color forecolor = Color.Gainsboro;
                        decimal value = new decimal();
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                        {
                            if (value < 0)
                            {
                                forecolor = Color.Lime;
                            }
                            else if (value > 0)
                            {
                                forecolor = Color.FromArgb(255, 50, 50);
                            }
                            else
                            {
                                forecolor = Color.FromArgb(192, 192, 192);
                            }
                        }

                        view_main[e.ColumnIndex, e.RowIndex].Style.ForeColor = forecolor;
                        view_main[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = forecolor;
                    }
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_lastprice))
                    {
                        // Painting the last-price cell also sets the picture in the image column
                        // from the flag's sign: negative gives "quote_down", positive "quote_up",
                        // zero "quote_equal"; a flag that does not parse leaves the picture
                        // unchanged.
                        decimal tempvalue = new decimal();
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[MyKeys.Contract_quote_flag].Value.ToString(), out tempvalue))
                        {
                            if (tempvalue < 0)
                            {
                                view_main[MyKeys.Contract_fluctuat, e.RowIndex].Value = Program.g_Picture.GetPNG("quote_down");
                            }
                            else if (tempvalue > 0)
                            {
                                view_main[MyKeys.Contract_fluctuat, e.RowIndex].Value = Program.g_Picture.GetPNG("quote_up");
                            }
                            else
                            {
                                view_main[MyKeys.Contract_fluctuat, e.RowIndex].Value = Program.g_Picture.GetPNG("quote_equal");
                            }
                        }

                        Color forecolor = Color.Gainsboro;
                        decimal value = new decimal();
                        decimal v = new decimal();
                        // The last price is compared with the yesterday-reckon cell of the same
                        // row, e.g. 101.2 against 100 gives 1.2 above zero and so red; both cells
                        // must parse, otherwise the colour stays Gainsboro.
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[MyKeys.Contract_quote_lastprice].Value.ToString(), out value)
                            && decimal.TryParse(view_main.Rows[e.RowIndex].Cells[MyKeys.Contract_quote_yesterdayreckon].Value.ToString(), out v))
                        {
                            value = value - v;
                            if (value < 0)
                            {
                                forecolor = Color.Lime;
                            }
                            else if (value > 0)
                            {
                                forecolor = Color.FromArgb(255, 50, 50);
                            }
                            else
                            {
                                forecolor = Color.FromArgb(192, 192, 192);
                            }
                        }

                        view_main[MyKeys.Contract_quote_lastprice, e.RowIndex].Style.ForeColor = forecolor;
                        view_main[MyKeys.Contract_quote_lastprice, e.RowIndex].Style.SelectionForeColor = forecolor;
                    }
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_sellprice) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_buyprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_highprice) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_lowprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_open))
                    {
                        // Sell, buy, high, low and open prices follow the same rule as the last
                        // price: their difference from the yesterday-reckon price picks lime, red
                        // or silver, and Gainsboro when either value does not parse.
                        Color forecolor = Color.Gainsboro;
                        decimal value = new decimal();
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                        {
                            decimal v = new decimal();
                            if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[MyKeys.Contract_quote_yesterdayreckon].Value.ToString(), out v))
                            {
                                decimal tempvalue = value - v;
                                if (tempvalue < 0)
                                {
                                    forecolor = Color.Lime;
                                }
                                else if (tempvalue > 0)
                                {
                                    forecolor = Color.FromArgb(255, 50, 50);
                                }
                                else
                                {
                                    forecolor = Color.FromArgb(192, 192, 192);
                                }
                            }
                        }

                        view_main[e.ColumnIndex, e.RowIndex].Style.ForeColor = forecolor;
                        view_main[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = forecolor;
                    }
                    else
                    {
                        // Every other data column is drawn in plain Gainsboro.
                        e.CellStyle.ForeColor = Color.Gainsboro;
                        e.CellStyle.SelectionForeColor = Color.Gainsboro;
                    }
                }
                else
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_symbolname))
                    {
                        // Header text is left-aligned for the name column and right-aligned for
                        // all others, overriding the centred header style set in
                        // InitializeComponent for each paint.
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    }
                    else
                    {
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Removing the Focus part keeps the grid from drawing its dotted focus rectangle on
            // any row.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;

            //用自定义方式绘制选中行状态
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                Rectangle rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top,
                    this.view_main.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - this.view_main.HorizontalScrollingOffset + 1, e.RowBounds.Height);

                // For the selected row a yellow line is drawn two pixels above the row's bottom
                // edge, as long as the visible columns' total width minus the horizontal scroll
                // offset; e.g. 640 px of columns scrolled by 120 px give a 520 px line.
                int gridWidth = this.view_main.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - this.view_main.HorizontalScrollingOffset;

                e.Graphics.DrawLine(new Pen(Color.FromArgb(240, 248, 138)), new Point(e.RowBounds.Left, e.RowBounds.Top + e.RowBounds.Height - 2),
                    new Point(e.RowBounds.Left + gridWidth, e.RowBounds.Top + e.RowBounds.Height - 2));

                using (Brush gridBrush = new LinearGradientBrush(rect, e.InheritedRowStyle.BackColor, Color.FromArgb(240, 248, 138), LinearGradientMode.Vertical))
                {
                }
            }
        }

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Menu items are matched by their Name strings, so these literals must stay equal
                // to the names given in InitializeComponent.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    this.RefreshContractData();
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_open_buy"))
                {
                    // Both open-order items go through ShowOpenOrderDialog, which reads the
                    // contract from the row of the first selected cell; nothing happens when no
                    // row is selected.
                    if (view_main.SelectedRows.Count > 0)
                    {
                        this.ShowOpenOrderDialog(enBuyOrSellType.Buy);
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_open_sell"))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        this.ShowOpenOrderDialog(enBuyOrSellType.Sell);
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_close_buy"))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        // The close items build an OrderSubmitInfo from the selected row's hidden
                        // id and the chosen side and show CloseOrder_EditForm modally; if the id
                        // text does not parse as a long, no dialog opens.
                        long contractid = -1;
                        if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.Contract_id].Value.ToString(), out contractid))
                        {
                            OrderSubmitInfo oOrderSubmitInfo = new OrderSubmitInfo();
                            oOrderSubmitInfo.m_lContractId = contractid;
                            oOrderSubmitInfo.m_iBuyOrSellType = (int)enBuyOrSellType.Buy;

                            CloseOrder_EditForm dialog = new CloseOrder_EditForm();
                            dialog.m_oOrderSubmitInfo = oOrderSubmitInfo;
                            dialog.ShowDialog(this);
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_close_sell"))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        long contractid = -1;
                        if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.Contract_id].Value.ToString(), out contractid))
                        {
                            OrderSubmitInfo oOrderSubmitInfo = new OrderSubmitInfo();
                            oOrderSubmitInfo.m_lContractId = contractid;
                            oOrderSubmitInfo.m_iBuyOrSellType = (int)enBuyOrSellType.Sell;

                            CloseOrder_EditForm dialog = new CloseOrder_EditForm();
                            dialog.m_oOrderSubmitInfo = oOrderSubmitInfo;
                            dialog.ShowDialog(this);
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_chart"))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        long contractid = -1;
                        // The chart item broadcasts message id 28 with the whole ContractInfo as
                        // content to every listener, instead of notifying one receiver; a
                        // double-click on a non-price cell sends the same message.
                        if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.Contract_id].Value.ToString(), out contractid))
                        {
                            ContractInfo contractinfo = GlobalInfo.g_oContractList.GetLock(contractid);
                            if (contractinfo != null)
                            {
                                HSMessageStruct oHSMessage = new HSMessageStruct();
                                oHSMessage.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 28, (int)enHSMessageType.BizData);
                                oHSMessage.Content = contractinfo;
                                m_oMessageClient.Broadcast(oHSMessage.oMessageDocument);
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

        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Any button press resets the grid's cursor to the arrow.
                view_main.Cursor = Cursors.Arrow;

                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                    // Each right click decides afresh whether the grid carries the menu: none on
                    // column headers or the top-left header cell, and none while m_bIsAcceptQuote
                    // is false, e.g. during a pending refresh.
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader || hitTest.Type == DataGridViewHitTestType.TopLeftHeader || !m_bIsAcceptQuote)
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

        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (e.RowIndex >= 0)
                    {
                        // A right click on an unselected row clears the selection and selects that
                        // row alone, so the menu items act on the row under the pointer; a right
                        // click on an already selected row keeps the selection.
                        if (!view_main.Rows[e.RowIndex].Selected)
                        {
                            view_main.ClearSelection();
                            view_main.Rows[e.RowIndex].Selected = true;
                        }

                        if (view_main.SelectedRows.Count == 1)
                        {
                            // CurrentCell is moved to the clicked cell only when exactly one row
                            // is selected.
                            view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        }
                    }
                }

                // For any button on a data cell the clicked row's contract id is remembered in
                // m_lSelContract, and it is replaced only when it differs from the stored one.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    Int64 nContractId = -1;
                    if (Int64.TryParse(view_main[MyKeys.Contract_id, e.RowIndex].Value.ToString(), out nContractId))
                    {
                        if (m_lSelContract != nContractId)
                        {
                            ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(nContractId);

                            m_lSelContract = nContractId;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // ColumnIndex > 0 leaves out index 0, the image column, which precedes all bound
            // columns.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Clicking the buy-price (买价) column opens a sell order and clicking the
                    // sell-price (卖价) column opens a buy order; the row comes from the grid's
                    // current selection.
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_buyprice))
                    {
                        this.ShowOpenOrderDialog(enBuyOrSellType.Sell);
                    }
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_sellprice))
                    {
                        this.ShowOpenOrderDialog(enBuyOrSellType.Buy);
                    }
                }
            }
        }

        private void view_main_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex > 0)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // Price columns are left to CellMouseClick; a left double-click on any
                        // other data cell broadcasts the chart message (id 28) for the selected
                        // row, as the chart menu item does.
                        if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_buyprice) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_sellprice))
                        {
                            return;
                        }
                        else
                        {
                            if (view_main.SelectedRows.Count > 0)
                            {
                                long contractid = -1;
                                if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.Contract_id].Value.ToString(), out contractid))
                                {
                                    ContractInfo contractinfo = GlobalInfo.g_oContractList.GetLock(contractid);
                                    if (contractinfo != null)
                                    {
                                        HSMessageStruct oHSMessage = new HSMessageStruct();
                                        oHSMessage.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 28, (int)enHSMessageType.BizData);
                                        oHSMessage.Content = contractinfo;
                                        m_oMessageClient.Broadcast(oHSMessage.oMessageDocument);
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

        private void ShowOpenOrderDialog(enBuyOrSellType bstype)
        {
            try
            {
                // With FullRowSelect on and MultiSelect off, the first selected cell lies in the
                // single selected row, so its row index identifies the contract.
                if (view_main.SelectedCells.Count > 0)
                {
                    int rowindex = view_main.SelectedCells[0].RowIndex;
                    if (rowindex >= 0)
                    {
                        long contractid = -1;
                        if (long.TryParse(view_main[MyKeys.Contract_id, rowindex].Value.ToString(), out contractid))
                        {
                            OrderSubmitInfo oOrderSubmitInfo = new OrderSubmitInfo();
                            oOrderSubmitInfo.m_lContractId = contractid;
                            oOrderSubmitInfo.m_iBuyOrSellType = (int)bstype;

                            // Order_EditForm is shown modally with the contract id and the side
                            // passed in bstype; an id that does not parse means no dialog.
                            Order_EditForm dialog = new Order_EditForm();
                            dialog.m_oOrderSubmitInfo = oOrderSubmitInfo;
                            dialog.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // The form's cursor is reset on every move and becomes a hand only over buy or
                // sell price cells, marking the cells that open an order on click.
                this.Cursor = Cursors.Default;

                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_sellprice) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_buyprice))
                    {
                        this.Cursor = Cursors.Hand;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // Double buffering on the form reduces flicker while quotes repaint rows often.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DataGridView's DoubleBuffered property is not public, so it is set through
            // reflection with BindingFlags.NonPublic to double-buffer the grid as well.
            this.view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_quote");

            // The grid style applied here overrides values set in InitializeComponent, such as the
            // auto-sized header height and the raised horizontal cell borders.
            SetGridViewStytle();
        }

        private void SetGridViewStytle()
        {
            // Row font comes from the account's grid font, one point larger and bold, e.g. a 9 pt
            // setting gives 10 pt bold cells.
            view_main.RowsDefaultCellStyle.Font = new Font(GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont.FontFamily, GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont.Size + 1, FontStyle.Bold);
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.None;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        }

        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The message's Annex is expected to be an HSMessageStruct; a different type makes
                // the cast throw, and the error is only logged.
                HSMessageStruct oHSMessage = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse d = new GlobalInfo.Del_MessageResponse(MsgResponse);

                // BeginInvoke queues MsgResponse on the UI thread and returns at once, so every
                // grid change happens on the UI thread; messages received before the window handle
                // exists are dropped.
                if (base.IsHandleCreated)
                {
                    base.BeginInvoke(d, new Object[] { oHSMessage });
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
                // Messages are dispatched by id and checked by type, so the same id with another
                // type is ignored.
                if (msg.MsgId.Equals(1))//获取报价
                {
                    // Single quotes are applied only while m_bIsAcceptQuote is true, so they
                    // cannot land on a table that is being rebuilt or is about to be replaced; the
                    // Copy of the quote is what gets stored on the contract.
                    if (msg.MsgType == enHSMessageType.BizData && m_bIsAcceptQuote)
                    {
                        Quote quote = msg.Content as Quote;
                        if (quote != null)
                        {
                            UpdateViewData(quote.Copy());
                        }
                    }
                }
                else if (msg.MsgId.Equals(2))
                {
                    if (msg.MsgType == enHSMessageType.BizData && m_bIsAcceptQuote)
                    {
                        QuotePV quotepv = msg.Content as QuotePV;
                        if (quotepv != null)
                        {
                            UpdateViewData(quotepv.Copy());
                        }
                    }
                }
                else if (msg.MsgId.Equals(15261))
                {
                    // Ids 15261, 10110 and 26 as BizData, and 11001 as a Result, all rebuild the
                    // whole grid with InitViewData, which also reopens m_bIsAcceptQuote.
                    if (msg.MsgType == enHSMessageType.BizData)
                    {
                        this.InitViewData();
                    }
                }
                else if (msg.MsgId.Equals(10110))
                {
                    if (msg.MsgType == enHSMessageType.BizData)
                    {
                        this.InitViewData();
                    }
                }
                else if (msg.MsgId.Equals(11001))
                {
                    if (msg.MsgType == enHSMessageType.Result)
                    {
                        this.InitViewData();
                    }
                }
                else if (msg.MsgId.Equals(26))
                {
                    if (msg.MsgType == enHSMessageType.BizData)
                    {
                        this.InitViewData();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // After the grid paints, the shared layout icon is drawn at (10, 3) over its
                // top-left corner when GlobalInfo.g_iconGridViewLayOut is set.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, 10, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                // Builds "name:displayIndex" pairs for visible columns joined by '|', e.g. columns
                // X at 0 and Y at 1 give "X:0|Y:1" once the trailing '|' is trimmed; hidden
                // columns are left out. The event also fires for DisplayIndex changes made in
                // code, including those in DisplayViewColumnIndex, so restoring the order rewrites
                // the saved string.
                String szIndex = String.Empty;
                foreach (DataGridViewColumn dc in view_main.Columns)
                {
                    if (dc.Visible)
                    {
                        szIndex += dc.Name;
                        szIndex += ":";
                        szIndex += dc.DisplayIndex;
                        szIndex += "|";
                    }
                }

                szIndex = szIndex.TrimEnd(new char[] { '|' });

                GlobalInfo.CustomInfo.m_szQuoteViewOrder = szIndex;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void DisplayViewColumnIndex(EventHandler callback)
        {
            try
            {
                // The saved string is parsed by GlobalInfo.CustomInfo.GetViewOrder; columns whose
                // names it does not contain keep their current display index.
                Dictionary<string, int> di = GlobalInfo.CustomInfo.GetViewOrder(GlobalInfo.CustomInfo.m_szQuoteViewOrder);
                foreach (DataGridViewColumn dc in view_main.Columns)
                {
                    if (di.ContainsKey(dc.Name))
                        dc.DisplayIndex = di[dc.Name];
                }

                // The callback runs only after the order is applied, and not at all if applying it
                // throws, since the exception skips straight to the log.
                if (callback != null)
                {
                    callback(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}
