/*
 * Fetches one record by the id passed to the constructor and shows it in a local report. When the
 * form loads, it connects a message client and sends request 13006. The reply is handled on the
 * form's thread: it sets the report's text parameters from the header dictionary, copies two
 * detail tables into lazily built local DataTables, adds one totals row built from header fields,
 * and refreshes the viewer. InitReportParam registers those same table objects as report data
 * sources before the Init methods fill them, so the final RefreshReport shows the filled rows.
 * Most methods catch exceptions and log them through Program.g_HSLog instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using Microsoft.Reporting.WinForms;

namespace TraderClient
{
    public partial class WarehouseReceiptOutStorageDetailForm : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Created with the form but connected only in OnLoad. OnClosed disposes it, so it belongs
        /// to this form alone.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Stays empty until OnLoad builds it. RefreshData copies it into the request's Sender, so
        /// the request must not be sent before OnLoad sets it.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Kept from the constructor without being checked. It is used only once, when OnLoad
        /// passes it to RefreshData.
        /// </summary>
        private object m_dlid;

        private System.Data.DataTable m_dtBullionSum = null;
        /// <summary>
        /// Holds the per-row summary lines copied from the reply. The getter builds the table only
        /// when it is first needed, and the setter can replace it.
        /// </summary>
        private System.Data.DataTable BullionSumTable
        {
            get
            {
                // A table that is null or has no columns is treated as missing. It is rebuilt with
                // the full schema, so callers can always index the columns by key.
                if (m_dtBullionSum != null && m_dtBullionSum.Columns.Count > 0)
                {
                    return m_dtBullionSum;
                }
                else
                {
                    // The first three columns have no type given, so they default to string. The
                    // remaining five columns are decimal, which lets the report do arithmetic on
                    // them.
                    m_dtBullionSum = new System.Data.DataTable();
                    this.m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_brand);
                    this.m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_san);
                    this.m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan);
                    this.m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty, typeof(decimal));
                    this.m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit, typeof(decimal));
                    this.m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd, typeof(decimal));
                    this.m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght, typeof(decimal));
                    this.m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff, typeof(decimal));
                    return m_dtBullionSum;
                }

            }
            // The assigned value is used as it is. If it has columns, the next get returns it
            // without adding the expected ones.
            set
            {
                m_dtBullionSum = value;
            }
        }

        private System.Data.DataTable m_dtBullionSumTotal = null;
        /// <summary>
        /// Holds the single totals row. It has the same decimal columns as BullionSumTable, but its
        /// first text column comes from the header's ctname instead of brand.
        /// </summary>
        private System.Data.DataTable BullionSumTotalTable
        {
            get
            {
                if (m_dtBullionSumTotal != null && m_dtBullionSumTotal.Columns.Count > 0)
                {
                    return m_dtBullionSumTotal;
                }
                else
                {
                    m_dtBullionSumTotal = new System.Data.DataTable();

                    // The column keys match those of BullionSumTable except the first one. This
                    // lets InitBullionSumTotal fill the row with the same mr_ keys.
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_ctname);
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_san);
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan);
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty, typeof(decimal));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit, typeof(decimal));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd, typeof(decimal));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght, typeof(decimal));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff, typeof(decimal));

                    return m_dtBullionSumTotal;
                }
            }
            set
            {
                m_dtBullionSumTotal = value;
            }
        }

        private System.Data.DataTable m_dtBullion = null;
        /// <summary>
        /// Holds one row per item in the reply's bn table. It has three decimal columns and a
        /// sequence column that InitBullion fills.
        /// </summary>
        private System.Data.DataTable BullionTable
        {
            get
            {
                if (m_dtBullion != null && m_dtBullion.Columns.Count > 0)
                {
                    return m_dtBullion;
                }
                else
                {
                    m_dtBullion = new System.Data.DataTable();

                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_rpid);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_bnid);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_bncode);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_san);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_dan);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_brand);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_wghtsd,typeof(decimal));
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_wght, typeof(decimal));
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_qly, typeof(decimal));
                    // The column has no type given, so it is a string column. The int written by
                    // InitBullion is stored as its text form.
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_indexno);

                    return m_dtBullion;
                }
            }
            set
            {
                m_dtBullion = value;
            }
        }

        /// <summary>
        /// Only saves the id. Nothing is requested until OnLoad, because the request needs the
        /// window handle for the identity.
        /// </summary>
        public WarehouseReceiptOutStorageDetailForm(object dlid)
        {
            InitializeComponent();

            m_dlid = dlid;
        }

        /// <summary>
        /// The order matters. Style and icon are set first, then the identity is built, the handler
        /// subscribed and the client connected, and only then is the request sent, so the reply has
        /// a handler and a valid Sender to come back to.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SetLanguage();

            this.SetFormStyle();

            // Adding the window handle makes the identity differ between two open instances of
            // this form. For example, two detail windows give two different suffixes.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

            this.m_oMessageClient.Identity = m_szIdentity;
            // The subscription is made before Connect and before the request, so a reply cannot
            // arrive before the handler is attached.
            this.m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            this.m_oMessageClient.Connect(HSMessageServer.ServerSite);

            RefreshData(m_dlid);
        }

        /// <summary>
        /// The client is disposed only after the base close logic has run. Replies that arrive
        /// later are also ignored by the IsHandleCreated check in Message_MessageReceived.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (this.m_oMessageClient != null)
                this.m_oMessageClient.Dispose();
        }

        /// <summary>
        /// Left empty, but still called from OnLoad.
        /// </summary>
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // Turns on double buffering and full user painting for the form itself. This has no
            // effect on the child ReportViewer's own painting.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);

            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
        }

        /// <summary>
        /// HSMessageClient接收到消息后的捕获方法
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // If Annex is not an HSMessageStruct, oMessage is null. MsgResponse then throws
                // when it reads MsgId, and its own catch logs the exception.
                HSMessageStruct oMessage = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse dPost = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Without a created handle, BeginInvoke would throw. This check drops the message
                // instead of logging an error.
                if (this.IsHandleCreated)
                {
                    // BeginInvoke queues MsgResponse to run on the thread that owns the form's
                    // handle and returns at once. Report controls are therefore changed only on
                    // that thread.
                    this.BeginInvoke(dPost, new object[] { oMessage });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 处理返回信息
        /// </summary>
        /// <param name="msg">返回信息</param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                int iMsgID = msg.MsgId;

                // Only id 13006, the same id RefreshData sends, is handled. Every other id is
                // ignored.
                switch (iMsgID)
                {
                    case 13006://详情(出库单)
                        // Messages of any other type that carry this id are skipped, so the report
                        // is built only from a response.
                        if (msg.MsgType == enHSMessageType.Responce)
                        {
                            Dictionary<string, object> dicRes = msg.Content as Dictionary<string, object>;
                            // Apart from the header keys checked with ContainsKey, every key is
                            // read directly. A missing key throws KeyNotFoundException, which is
                            // logged, and the report is left with only the steps done so far.
                            Dictionary<string, object> hdtable = dicRes[MyKeys.WarehouseReceiptDeliverDetail_res_body_hd] as Dictionary<string, object>;
                            // DateTime.Parse uses the current culture. Text it cannot read throws
                            // before any report parameter is set.
                            DateTime dlapplyTime = DateTime.Parse(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_time].ToString());
                            DateTime? dlDelTime = null;
                            // When dltime is absent, dlDelTime stays null. InitReportParam then
                            // sends empty strings for the two delivery parameters and "True" for
                            // hasdeilvertime.
                            if (hdtable.ContainsKey(MyKeys.WarehouseReceiptDeliverDetail_res_dltime))//交收时间可能为空
                                dlDelTime = DateTime.Parse(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_dltime].ToString());

                            // The transactor, certtype and certcode fields may be absent, and each
                            // becomes "" when it is. Every other argument is required.
                            InitReportParam(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_drname].ToString(),
                                hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_ctname].ToString(),
                                hdtable.ContainsKey(MyKeys.WarehouseReceiptDeliverDetail_res_transactor)?hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_transactor].ToString():"",
                                  hdtable.ContainsKey(MyKeys.WarehouseReceiptDeliverDetail_res_certtype)?hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_certtype].ToString():"",
                                 hdtable.ContainsKey(MyKeys.WarehouseReceiptDeliverDetail_res_certcode)?hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_certcode].ToString():"",
                                hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_dlcode].ToString(),
                                hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_rpcodes].ToString(),
                                hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_whname].ToString(),
                                dlapplyTime, dlDelTime);

                            // The tables are cast with as. A value of another type becomes null,
                            // and both Init methods then add no rows.
                            InitBullionSum(dicRes[MyKeys.WarehouseReceiptDeliverDetail_res_body_mr] as DataTable);
                            InitBullion(dicRes[MyKeys.WarehouseReceiptDeliverDetail_res_body_bn] as DataTable);

                            // TryParse leaves 0 for text it cannot parse. For example, an empty
                            // wght value gives a total weight of 0 instead of an exception.
                            decimal qty,wghtunit,wghtsd,wght,diff;
                            decimal.TryParse(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_qty].ToString(),out qty);
                            decimal.TryParse(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_wghtunit].ToString(),out wghtunit);
                            decimal.TryParse(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_wghtsd].ToString(),out wghtsd);
                            decimal.TryParse(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_wght].ToString(),out wght);
                            decimal.TryParse(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_diff].ToString(),out diff);

                            // The totals row reuses the header's ctname, san and dan. It is added
                            // after the detail tables, so it is the last of the three tables to be
                            // filled.
                            InitBullionSumTotal(hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_ctname].ToString(),
                                hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_san].ToString(),
                                hdtable[MyKeys.WarehouseReceiptDeliverDetail_res_dan].ToString(),
                                qty,wghtunit,wghtsd,wght,diff);
                            // This second refresh is needed. The refresh at the end of
                            // InitReportParam ran before any rows existed.
                            this.rv_view.RefreshReport();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        
        /// <summary>
        /// Builds thirteen report parameters. Every parameter is passed as a string, so dates and
        /// flags are formatted here, not in the report.
        /// </summary>
        private void InitReportParam(string dealername, string contractname, string transactor,
            string certtype, string certcode, 
            string dlcode, string rpcodes, string warehousename,DateTime applytime,DateTime? delivertime)
        {
            // The trade account comes from the global login info, not from the reply.
            ReportParameter rpaccount = new ReportParameter("tradeaccount", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount);
            ReportParameter rpdealername = new ReportParameter("dealername", dealername);
            ReportParameter rpcontractname = new ReportParameter("contractname", contractname);
            ReportParameter rptransactor = new ReportParameter("transactor", transactor);
            // The custom format prints year, month and day with literal CJK characters between
            // them, and no time part.
            ReportParameter rpapplytime = new ReportParameter("applytime", applytime.ToString("yyyy年MM月dd日"));
            // The delivery time is split into a date parameter and a time-of-day parameter. Each
            // one is "" when no time was given.
            ReportParameter rpdelivertime = new ReportParameter("deliverdate",delivertime.HasValue?delivertime.Value.ToString("yyyy年MM月dd日"):"");
            ReportParameter rpdelivertimedt = new ReportParameter("delivertime", delivertime.HasValue ? delivertime.Value.ToString("HH:mm:ss"): "");
            // Convert.ToString gives "True" when the delivery time is missing and "False" when it
            // is present. The value is the inverse of HasValue.
            ReportParameter rpdelivertimenull = new ReportParameter("hasdeilvertime", Convert.ToString(!delivertime.HasValue));

            int certtypeindex = 0;
            int.TryParse(certtype, out certtypeindex);
            // Only a parsed index above 0 is looked up in GlobalInfo.dir_Certtype. For example,
            // "2" maps to dir_Certtype[2], while "", "abc" or "0" all give "". A positive index
            // that is not in that collection throws.
            ReportParameter rpcerttype = new ReportParameter("certtype", certtypeindex > 0?GlobalInfo.dir_Certtype[certtypeindex]:"");
            ReportParameter rpcertcode = new ReportParameter("certcode", certcode);

            ReportParameter rpdlcode = new ReportParameter("dlcode", dlcode);
            ReportParameter rprpcodes = new ReportParameter("rpcodes", rpcodes);
            ReportParameter rpwhname = new ReportParameter("warehousename", warehousename);

            // SetParameters sends all values in one call. Each name must match a parameter defined
            // in the embedded report, or the call throws.
            this.rv_view.LocalReport.SetParameters(new ReportParameter[] { rpaccount, rpdealername, rpcontractname, rptransactor,
                rpcerttype,rpcertcode,
            rpdlcode,rprpcodes,rpwhname,
            rpapplytime, rpdelivertime,
            rpdelivertimedt,rpdelivertimenull});

            // The data sources are registered here while the tables are still empty. They point at
            // the same table objects that the Init methods fill later.
            this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullionSum", this.BullionSumTable));
            this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullion", this.BullionTable));
            this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullionSumTotal", this.BullionSumTotalTable));

            // Renders the report with the parameters and the still-empty tables.
            this.rv_view.RefreshReport();
        }

        /// <summary>
        /// Adds exactly one row per call, so a second 13006 response would add a second totals row.
        /// </summary>
        private void InitBullionSumTotal(string ctname, string san, string dan,
               decimal qty,decimal wghtunit,decimal whgtsd,decimal wght,decimal diff)
        {
            try
            {
                // NewRow only creates a row with the table's schema. The row is not part of the
                // table until Rows.Add below.
                DataRow drNew = this.BullionSumTotalTable.NewRow();

                drNew[MyKeys.WarehouseReceiptDeliverDetail_res_ctname] = ctname;
                drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_san] = san;
                drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan] = dan;
                drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty] = qty;
                drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit] = wghtunit;
                drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd] = whgtsd;
                drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght] = wght;
                drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff] = diff;

                this.BullionSumTotalTable.Rows.Add(drNew);
                this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullionSumTotal", this.BullionSumTotalTable));
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Copies the mr columns field by field from the reply into BullionSumTable. Values go into
        /// typed columns, so a value that cannot be converted to decimal throws and is logged.
        /// </summary>
        private void InitBullionSum(DataTable dt)
        {
            try
            {
                // A null or empty reply table adds no rows and registers nothing.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each call to the getter returns the same table unless it was null or had
                        // no columns, so all rows go into one table.
                        DataRow drNew = this.BullionSumTable.NewRow();

                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_brand] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_brand];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_san] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_san];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff];

                        this.BullionSumTable.Rows.Add(drNew);
                    }

                    this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullionSumTotal", this.BullionSumTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Copies each bn row from the reply, changes its qly value and numbers the rows, then adds
        /// them to BullionTable.
        /// </summary>
        private void InitBullion(DataTable dt)
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The counter restarts at 0 on each call. Numbering starts at 1 for the first
                    // row of this reply.
                    int index = 0;
                    foreach (DataRow dr in dt.Rows)
                    {
                        DataRow drNew = this.BullionTable.NewRow();

                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_rpid] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_rpid];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_bnid] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_bnid];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_bncode] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_bncode];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_san] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_san];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_dan] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_dan];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_brand] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_brand];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_wghtsd] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_wghtsd];
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_wght] = dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_wght];
                        // The value is parsed from its text form. Text that cannot be parsed
                        // throws into the catch, which keeps the rows already added and skips the
                        // step after the loop.
                        decimal qly = decimal.Parse(dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_qly].ToString());
                        // The value is scaled by 100, so 0.9999 is stored as 99.99.
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_qly] = qly * 100;
                        // The pre-increment gives 1, 2, 3 and so on in the order of the reply's
                        // rows.
                        drNew[MyKeys.WarehouseReceiptDeliverDetail_res_bn_indexno] = ++index;


                        this.BullionTable.Rows.Add(drNew);
                    }

                    this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullion", this.BullionTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData(object dlid)
        {
            // Sends the request without waiting for the reply. The result arrives later through
            // Message_MessageReceived, and send failures are only logged.
            try
            {
                HSMessageStruct oRequest = new HSMessageStruct();
                // The message id 13006 here is the same id that MsgResponse's switch handles.
                oRequest.Sign = string.Format(
                    GlobalInfo.g_MsgFormat,
                    13006,
                    1,
                    GlobalInfo.g_iMsgQuantity);
                oRequest.Sender = this.m_szIdentity;
                oRequest.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> dicBody = new Dictionary<string, object>();
                // The request pairs the logged-in trader's did with the record id taken from the
                // constructor.
                dicBody.Add(MyKeys.WarehouseReceiptDeliverDetail_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dicBody.Add(MyKeys.WarehouseReceiptDeliverDetail_req_dlid, dlid);
                oRequest.Content = dicBody;

                // The reply goes back to the identity set as Sender above, which is the one this
                // client connected with in OnLoad.
                this.m_oMessageClient.Notify(oRequest.Receiver, oRequest.oMessageDocument);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}
