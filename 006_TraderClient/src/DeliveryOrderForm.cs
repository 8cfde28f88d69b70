/*
 * Shows the logged-in trader's delivery orders in a dockable grid, filtered by contract, status
 * and a date range, and lets the trader act on completed ones. Requests go out through a per-form
 * message client. Replies arrive in Message_MessageReceived, are moved to the UI thread and are
 * dispatched by MsgResponse on message id. A list reply replaces DataTable_Source, and
 * InitViewData rebuilds the displayed table from it with display strings, formatted numbers and an
 * operation text per row. Clicking that text either confirms an invoice through
 * ConfirmPostInvoice, which refreshes the list when the server accepts, or opens the invoice
 * upload dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using WeifenLuo.WinFormsUI.Docking;
using GarriRel.message;
using GarriRel.library;
using GarriRel.tool;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace TraderClient
{
    public partial class DeliveryOrderForm : DockContent, IFormSetting, IMessageDeal
    {
        #region 变量
        /// <summary>
        /// Created with the form and disposed in OnClosing, or in OnLoad if setup throws. OnLoad
        /// sets its Identity from m_szIdentity before it connects.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Built in OnLoad from the form's text and window handle. It is the Sender of every
        /// request, so replies are addressed back to this form instance.
        /// </summary>
        string m_szIdentity = string.Empty;
        //需要显示的列表
        DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Raw rows from the last list reply, kept apart from the displayed table that InitViewData
        /// derives from them. Read and written through DataTable_Source.
        /// </summary>
        DataTable m_dtDataTable = null;
        /// <summary>
        /// 当前选中行
        /// </summary>
        DataRow SelectedRow
        {
            get
            {
                // Returns the DataRow behind the first selected grid row, or null when nothing is
                // selected. MultiSelect is off and selection is full-row, so this is the one
                // highlighted row. The cast relies on the grid being bound to a DataTable, as
                // InitView and InitViewData arrange.
                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                {
                    return (view_main.SelectedRows[0].DataBoundItem as DataRowView).Row;
                }
                return null;
            }
        }

        /// <summary>
        /// 实际的返回表
        /// </summary>
        DataTable DataTable_Source
        {
            // Stored as given, even null; the getter decides whether the table is usable.
            set
            {
                m_dtDataTable = value;
            }
            get
            {
                //如果为空
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    // A null table, or one without columns, is replaced by an empty table with the
                    // 13 raw columns. This lets InitViewData run during OnLoad, before any reply,
                    // and still find every column it indexes. Columns added by name only are
                    // string-typed.
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_id);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_code);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_tradeid);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_tradename);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_price);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_money);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_dlytime);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_status);
                    m_dtDataTable.Columns.Add(MyKeys.Delivery_res_ispostinvoice);

                    return m_dtDataTable;
                }
            }
           
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// 交收单窗体构造函数
        /// </summary>
        public DeliveryOrderForm()
        {
            // InitializeComponent must run first, because it creates the controls that
            // SetFormStyle restyles and the grid that the event below is attached to.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
            // The grid raises this event when a link in the multi-link operation column is
            // clicked. The handler receives the link text as sender.
            view_main.MulLinkCellContentClickEvent += new EventHandler(MulLinkCellContentClickEvent);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (m_oMessageClient != null)
            {
                // Releases the client that OnLoad connected.
                m_oMessageClient.Dispose();
            }
        }
        #endregion

        #region 重写父类方法

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Reading Handle forces the window handle to be created. This separates two open
                // instances of this form, and it lets the IsHandleCreated check in
                // Message_MessageReceived pass for later replies.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                //刷新事件监听
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect and before the first request. The Init
                // calls that follow must keep their order: InitView builds the view table and link
                // column that InitViewData fills, and RefreshDeliveryData reads the combos and
                // date pickers set up by the three calls before it.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                //登录服务器
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                //初始化合约下拉列表
                InitContract();
                //初始化状态
                InitStatus();
                //时间初始化开始和结束时间
                InitTime();
                //初始化展示列表
                InitView();
                //设置视图数据源
                InitViewData();
                //刷新数据
                RefreshDeliveryData(true);
            }
            catch (Exception error)
            {
                // A failure anywhere in the setup sequence disposes the client and is logged. The
                // form stays open with whatever was initialised before the throw.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(error);
            }
        }
        #endregion

        #region 功能函数

        /// <summary>
        /// 确认开票
        /// </summary>
        /// <param name="dlyid"></param>
        private void ConfirmPostInvoice(long dlyid)
        {
            // Builds a Confirm_Post_Invoice request carrying the logged-in trader's did and the
            // delivery id. Sign is formatted from the global message format with the message id,
            // version 1 and the global message quantity.
            HSMessageStruct req = new HSMessageStruct();
            req.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MessageComm.enBizMsgId.Confirm_Post_Invoice, (int)HSMessageVersion.Version_1, GlobalInfo.g_iMsgQuantity);
            req.Sender = m_szIdentity;
            req.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> reqDic = new Dictionary<string, object>();
            reqDic.Add(MyKeys.Confirm_Post_Invoice_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            reqDic.Add(MyKeys.Confirm_Post_Invoice_dlyid, dlyid);
            req.Content = reqDic;
            // Notify only sends the request. The result comes back later through MsgResponse,
            // which hides the spinner shown below and refreshes the list on success.
            m_oMessageClient.Notify(req.Receiver, req.oMessageDocument);
            //设置等待
            ntLoadingCircle.Visible = true;
            ntLoadingCircle.Active = true;
        }

        /// <summary>
        /// 上传发票
        /// </summary>
        /// <param name="dlyid"></param>
        /// <param name="base64invoice"></param>
        private void PostInvoice(long dlyid,string base64invoice)
        {
            // Uses the same envelope as ConfirmPostInvoice and also carries the invoice as a
            // base64 string. No spinner is shown, and MsgResponse has no case for the
            // Delivery_Post_Invoice reply, so nothing on this form reacts to it.
            HSMessageStruct req = new HSMessageStruct();
            req.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MessageComm.enBizMsgId.Delivery_Post_Invoice, (int)HSMessageVersion.Version_1, GlobalInfo.g_iMsgQuantity);
            req.Sender = m_szIdentity;
            req.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> reqDic = new Dictionary<string, object>();
            reqDic.Add(MyKeys.Delivery_Post_Invoice_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            reqDic.Add(MyKeys.Delivery_Post_Invoice_req_dlyid, dlyid);
            reqDic.Add(MyKeys.Delivery_Post_Invoice_req_invoiceb64, base64invoice);
            req.Content = reqDic;
            m_oMessageClient.Notify(req.Receiver, req.oMessageDocument);
        }
        /// <summary>
        /// 初始化合约
        /// </summary>
        private void InitContract()
        {
            // With no contracts the combo is only cleared. SelectedIndex then stays -1, which
            // RefreshDeliveryData also treats as no contract filter.
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                // Maps contract id to name, with -1 for "全部" added first so that index 0 means no
                // filter. Dictionary.Add throws on a repeated contract id or on a contract whose
                // id is -1, and the exception propagates to OnLoad's catch.
                Dictionary<long, string> dir = new Dictionary<long, string>();
                //增加全部的选项
                dir.Add(-1, "全部");
                foreach (ContractInfo bankInfo in GlobalInfo.g_oContractList)
                {
                    dir.Add(bankInfo.m_lId, bankInfo.m_szName);
                }
                BindingSource bs_filter = new BindingSource();
                bs_filter.DataSource = dir;
                // A Dictionary bound through a BindingSource lists KeyValuePair entries, so the
                // name (Value) is shown and the id (Key) becomes SelectedValue.
                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = bs_filter;
                if (dir != null && dir.Count > 0)
                    cbb_contract.SelectedIndex = 0;
            }
            else
            {
                cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// 初始化状态
        /// </summary>
        private void InitStatus()
        {
            // The status combo is filled only when the contract list is non-empty; otherwise it is
            // cleared like the contract combo.
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                BindingSource bs_filter = new BindingSource();
                // Entry 0 of this dictionary is selected by default, and RefreshDeliveryData sends
                // no status for index 0. Whatever entry comes first therefore acts as the
                // unfiltered choice.
                bs_filter.DataSource = GlobalInfo.dir_DeliverySecStatus;
                cbb_status.DisplayMember = "Value";
                cbb_status.ValueMember = "Key";
                cbb_status.DataSource = bs_filter;
                if (GlobalInfo.dir_DeliverySecStatus != null && GlobalInfo.dir_DeliverySecStatus.Count > 0)
                    cbb_status.SelectedIndex = 0;
            }
            else
            {
                cbb_status.Items.Clear();
            }
        }

        /// <summary>
        /// 初始化time
        /// </summary>
        private void InitTime()
        {
            // The ToString/Parse round trip drops the time of day, giving today at 00:00:00. The
            // end is one day later minus one second, which is today at 23:59:59, so the default
            // range covers the whole current day.
            DateTime datetimefirst = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
            DateTime datetimeend = datetimefirst.AddDays(1).AddSeconds(-1);
            dtp_begintime.Value = datetimefirst;
            dtp_endtime.Value = datetimeend;
        }

        /// <summary>
        /// 获取查询时间
        /// </summary>
        /// <param name="dtp">控件</param>
        /// <param name="isfirst">是否是第一个控件</param>
        /// <returns></returns>
        private DateTime GetDTPTime(DateTimePicker dtp, bool isfirst)
        {
            // Truncates the same way as InitTime. For a picker holding 15:30 on some day, isfirst
            // gives 00:00:00 of that day and otherwise 23:59:59, so both bounds cover whole days
            // whatever time the control holds.
            DateTime datetimebefor = DateTime.Parse(dtp.Value.ToString("yyyy-MM-dd"));
            if (isfirst)
            {
                return datetimebefor;
            }
            return datetimebefor.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// 验证查询界面
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool ValidateFrom(out string errorMsg)
        {
            errorMsg = string.Empty;
            // The end is pushed to 23:59:59, so equal dates give 86399 seconds and pass. Only an
            // end date earlier than the begin date fails; one day earlier, for example, gives -1
            // second.
            DateTime dtbegintime = GetDTPTime(dtp_begintime, true);
            DateTime dtendtime = GetDTPTime(dtp_endtime, false);
            //判读时间大小
            if ((dtendtime - dtbegintime).TotalSeconds <= 0)
            {
                errorMsg = "开始日期必须小于结束日期";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 初始化展示
        /// </summary>
        private void InitView()
        {
            try
            {
                //加载交收单列表
                m_dtViewTable = new DataTable();
                // All 18 columns are string-typed because they are added by name only. Raw codes
                // (bsflag, status, ispostinvoice) sit beside their display-string counterparts,
                // unstandard_qty holds the contract-formatted quantity, and ope holds the
                // operation text.
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_id);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_code);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_tradeid);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_tradename);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_bsflagstr);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_unstandard_qty);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_price);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_money);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_dlytime);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_status);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_statusstr);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_ispostinvoice);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_ispostinvoicestr);
                m_dtViewTable.Columns.Add(MyKeys.Delivery_res_ope);
                // Assigned while AutoGenerateColumns still has its default value of true. The grid
                // therefore creates one column per table column, named after it, and the
                // Columns[MyKeys...] lookups below depend on that.
                view_main.DataSource = m_dtViewTable;

                // The link column is appended after the 18 generated ones, giving it index 18,
                // which MulLinkCellContentClickEvent tests for. DataPropertyName binds it to the
                // same ope field as the generated ope column, which is hidden below, so its cells
                // show the operation text built in InitViewData.
                DataGridViewMulLinkCellColumn opecol = new DataGridViewMulLinkCellColumn();
                opecol.HeaderText = "操作";
                opecol.DataPropertyName = MyKeys.Delivery_res_ope;
                opecol.ActiveLinkColor = Color.White;
                opecol.LinkBehavior = LinkBehavior.SystemDefault;
                opecol.LinkColor = Color.Blue;
                opecol.TrackVisitedState = true;
                opecol.VisitedLinkColor = Color.YellowGreen;
                view_main.Columns.Add(opecol);

                // Each raw/display-string pair shares one header text; only the display column
                // stays visible after the Visible settings below.
                view_main.Columns[MyKeys.Delivery_res_id].HeaderText = "交易商id";
                view_main.Columns[MyKeys.Delivery_res_code].HeaderText = "交收单号";
                view_main.Columns[MyKeys.Delivery_res_tradeid].HeaderText = "交易对手id";
                view_main.Columns[MyKeys.Delivery_res_tradename].HeaderText = "对方交易商";
                view_main.Columns[MyKeys.Delivery_res_ctid].HeaderText = "商品名称id";
                view_main.Columns[MyKeys.Delivery_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.Delivery_res_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.Delivery_res_bsflagstr].HeaderText = "买/卖";
                view_main.Columns[MyKeys.Delivery_res_qty].HeaderText = "数量";
                view_main.Columns[MyKeys.Delivery_res_unstandard_qty].HeaderText = "数量";
                view_main.Columns[MyKeys.Delivery_res_price].HeaderText = "交收价格";
                view_main.Columns[MyKeys.Delivery_res_money].HeaderText = "交收货款";
                view_main.Columns[MyKeys.Delivery_res_dlytime].HeaderText = "交收日期";
                view_main.Columns[MyKeys.Delivery_res_status].HeaderText = "状态";
                view_main.Columns[MyKeys.Delivery_res_statusstr].HeaderText = "状态";
                view_main.Columns[MyKeys.Delivery_res_ispostinvoice].HeaderText = "是否开票";
                view_main.Columns[MyKeys.Delivery_res_ispostinvoicestr].HeaderText = "是否开票";

                // Columns size to their displayed cells but never below their minimum widths. For
                // example, the delivery code is at least 140 px and the counterparty columns at
                // least 150 px.
                view_main.Columns[MyKeys.Delivery_res_id].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_id].MinimumWidth = 80;
                view_main.Columns[MyKeys.Delivery_res_code].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_code].MinimumWidth = 140;
                view_main.Columns[MyKeys.Delivery_res_tradeid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_tradeid].MinimumWidth = 150;
                view_main.Columns[MyKeys.Delivery_res_tradename].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_tradename].MinimumWidth = 150;
                view_main.Columns[MyKeys.Delivery_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_ctid].MinimumWidth = 80;
                view_main.Columns[MyKeys.Delivery_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_ctname].MinimumWidth = 80;
                view_main.Columns[MyKeys.Delivery_res_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_bsflag].MinimumWidth = 80;
                view_main.Columns[MyKeys.Delivery_res_bsflagstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_bsflagstr].MinimumWidth = 80;
                view_main.Columns[MyKeys.Delivery_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.Delivery_res_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_unstandard_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.Delivery_res_price].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_price].MinimumWidth = 100;
                view_main.Columns[MyKeys.Delivery_res_money].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_money].MinimumWidth = 100;
                view_main.Columns[MyKeys.Delivery_res_dlytime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_dlytime].MinimumWidth = 100;
                view_main.Columns[MyKeys.Delivery_res_status].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_status].MinimumWidth = 100;
                view_main.Columns[MyKeys.Delivery_res_statusstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_statusstr].MinimumWidth = 100;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoice].MinimumWidth = 100;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoicestr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoicestr].MinimumWidth = 100;
                opecol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                opecol.MinimumWidth = 120;

                // Hidden columns: internal ids, raw codes, the generated ope column (its text
                // shows through the link column instead) and the raw qty (shown through
                // unstandard_qty). The same eight columns get Tag 0 below.
                view_main.Columns[MyKeys.Delivery_res_id].Visible = false;
                view_main.Columns[MyKeys.Delivery_res_ctid].Visible = false;
                view_main.Columns[MyKeys.Delivery_res_bsflag].Visible = false;
                view_main.Columns[MyKeys.Delivery_res_status].Visible = false;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoice].Visible = false;
                view_main.Columns[MyKeys.Delivery_res_ope].Visible = false;
                view_main.Columns[MyKeys.Delivery_res_tradeid].Visible = false;
                view_main.Columns[MyKeys.Delivery_res_qty].Visible = false;

                view_main.Columns[MyKeys.Delivery_res_id].Tag = 0;
                view_main.Columns[MyKeys.Delivery_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.Delivery_res_bsflag].Tag = 0;
                view_main.Columns[MyKeys.Delivery_res_status].Tag = 0;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoice].Tag = 0;
                view_main.Columns[MyKeys.Delivery_res_ope].Tag = 0;
                view_main.Columns[MyKeys.Delivery_res_tradeid].Tag = 0;
                view_main.Columns[MyKeys.Delivery_res_qty].Tag = 0;

                //设置自动排序按钮
                view_main.Columns[MyKeys.Delivery_res_id].SortMode = DataGridViewColumnSortMode.Programmatic;
                // Programmatic mode stops the grid from sorting when a header is clicked. Row
                // order comes from the DefaultView sort set in InitViewData.
                view_main.Columns[MyKeys.Delivery_res_code].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_tradeid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_tradename].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_bsflagstr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_price].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_money].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_dlytime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_status].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_statusstr].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoicestr].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.Delivery_res_id].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_code].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_tradeid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_tradename].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_bsflagstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // Quantities and amounts are right-aligned, the delivery date is centred and text
                // columns are left-aligned.
                view_main.Columns[MyKeys.Delivery_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Delivery_res_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Delivery_res_price].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Delivery_res_money].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Delivery_res_dlytime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Delivery_res_status].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_statusstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.Delivery_res_ispostinvoicestr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                //加载列选择器
                HSDataGridViewColumnSelector columnSelector = new HSDataGridViewColumnSelector(this.view_main);
                // Turned off once the columns exist, so that later DataSource assignments in
                // InitViewData rebind these columns by DataPropertyName instead of generating new
                // ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception error)
            {
                // Errors here are only logged, and the grid may be left partly configured.
                Program.g_HSLog.Write(error);
            }
        }


        /// <summary>
        /// 设置交收单数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // Select() with no filter returns every row of DataTable_Source. During OnLoad
                // that is the empty placeholder from the getter, so the grid starts empty.
                DataRow[] drs = DataTable_Source.Select();
                if (drs != null)
                {
                    // Copy brings over the view schema and the rows are then cleared, so each call
                    // starts from an empty table with the 18 view columns.
                    DataTable dtData = m_dtViewTable.Copy();
                    dtData.Rows.Clear();
                    //添加新的集合
                    int iRowIndex = 1;
                    foreach (DataRow dr in drs)
                    {
                        // NewRow gives a row with the view schema; any column not set below stays
                        // DBNull.
                        DataRow drNew = dtData.NewRow();
                        drNew[MyKeys.Delivery_res_id] = dr[MyKeys.Delivery_res_id];
                        drNew[MyKeys.Delivery_res_code] = dr[MyKeys.Delivery_res_code];
                        drNew[MyKeys.Delivery_res_tradeid] = dr[MyKeys.Delivery_res_tradeid];
                        drNew[MyKeys.Delivery_res_tradename] = dr[MyKeys.Delivery_res_tradename];
                        drNew[MyKeys.Delivery_res_ctid] = dr[MyKeys.Delivery_res_ctid];
                        drNew[MyKeys.Delivery_res_ctname] = dr[MyKeys.Delivery_res_ctname];
                        drNew[MyKeys.Delivery_res_bsflag] = dr[MyKeys.Delivery_res_bsflag];
                        // "n2" formats with group separators and two decimals under the current
                        // culture, e.g. 1234.5 becomes "1,234.50" in a culture that groups with
                        // commas. Convert.ToDecimal throws on a DBNull or non-numeric cell; the
                        // catch below then logs the error and the grid keeps its previous data.
                        drNew[MyKeys.Delivery_res_qty] = Convert.ToDecimal(dr[MyKeys.Delivery_res_qty]).ToString("n2");
                        drNew[MyKeys.Delivery_res_price] = Convert.ToDecimal(dr[MyKeys.Delivery_res_price]).ToString("n2");
                        drNew[MyKeys.Delivery_res_money] = Convert.ToDecimal(dr[MyKeys.Delivery_res_money]).ToString("n2");
                        drNew[MyKeys.Delivery_res_dlytime] = dr[MyKeys.Delivery_res_dlytime];
                        drNew[MyKeys.Delivery_res_status] = dr[MyKeys.Delivery_res_status];
                        drNew[MyKeys.Delivery_res_ispostinvoice] = dr[MyKeys.Delivery_res_ispostinvoice];

                        int iBSType = 1;
                        // int.TryParse sets its out value to 0 when parsing fails, so the initial
                        // 1 never survives. An unreadable flag becomes 0 and is shown as the
                        // number 0 unless dir_BSType has a key 0. The status and ctid parses below
                        // behave the same way.
                        int.TryParse(dr[MyKeys.Delivery_res_bsflag].ToString(), out iBSType);
                        if (GlobalInfo.dir_BSType.ContainsKey(iBSType))
                        {
                            drNew[MyKeys.Delivery_res_bsflagstr] = GlobalInfo.dir_BSType[iBSType];
                        }
                        else
                        {
                            drNew[MyKeys.Delivery_res_bsflagstr] = iBSType;
                        }

                        int ictid = -1;
                        // When a contract with this id is found, the raw quantity is formatted
                        // through FormatUnStanardQty. Otherwise the raw quantity text is shown as
                        // it is.
                        int.TryParse(dr[MyKeys.Delivery_res_ctid].ToString(), out ictid);
                        ContractInfo contractInfo = GlobalInfo.g_oContractList.GetLock(ictid);
                        if (contractInfo != null)
                        {
                            decimal cqty = 0;
                            decimal.TryParse(dr[MyKeys.Delivery_res_qty].ToString(), out cqty);
                            drNew[MyKeys.Delivery_res_unstandard_qty] = contractInfo.FormatUnStanardQty(cqty);
                        }
                        else 
                        {
                            drNew[MyKeys.Delivery_res_unstandard_qty] = dr[MyKeys.Delivery_res_qty];
                        }
                        int istatus = 1;
                        // Unknown status codes are shown as the bare number instead of a label.
                        int.TryParse(dr[MyKeys.Delivery_res_status].ToString(), out istatus);
                        if (GlobalInfo.dir_DeliverySecStatus.ContainsKey(istatus))
                        {
                            drNew[MyKeys.Delivery_res_statusstr] = GlobalInfo.dir_DeliverySecStatus[istatus];
                        }
                        else
                        {
                            drNew[MyKeys.Delivery_res_statusstr] = istatus;
                        }
                        int ispostinvoice = 0;
                        int.TryParse(dr[MyKeys.Delivery_res_ispostinvoice].ToString(), out ispostinvoice);
                        if (GlobalInfo.dir_Ispostinvoice.ContainsKey(ispostinvoice))
                        {
                            drNew[MyKeys.Delivery_res_ispostinvoicestr] = GlobalInfo.dir_Ispostinvoice[ispostinvoice];
                        }
                        else
                        {
                            drNew[MyKeys.Delivery_res_ispostinvoicestr] = ispostinvoice;
                        }

                        {
                            StringBuilder sbope = new StringBuilder();
                            if (ispostinvoice == 0)
                            {
                                // The operation depends on side and state. bsflag 1 with status 2
                                // offers "已开票", bsflag 2 with status 2 offers "上传发票", and nothing
                                // is offered once ispostinvoice is non-zero. For example, a row
                                // with bsflag 2, status 2 and ispostinvoice 0 gets "上传发票;". These
                                // words must match the strings MulLinkCellContentClickEvent
                                // compares against.
                                if (iBSType == 1 && istatus == 2 && ispostinvoice == 0)//卖方，交收完成，未开票
                                {
                                    sbope.AppendFormat("{0};", "已开票");
                                }

                                if (iBSType == 2 && istatus == 2) //买方，交收完成
                                {
                                    sbope.AppendFormat("{0};", "上传发票");
                                }
                            }
                            // A row with no operation gets a single space instead of an empty
                            // string.
                            drNew[MyKeys.Delivery_res_ope] = string.IsNullOrEmpty(sbope.ToString()) ? " " : sbope.ToString();
                        }
                        
                        dtData.Rows.Add(drNew);
                        iRowIndex++;
                    }
                    // Newest delivery first. The column is string-typed, so the order comes from
                    // text comparison of the dlytime values.
                    dtData.DefaultView.Sort = string.Format("{0} desc", MyKeys.Delivery_res_dlytime);
                    // Rebinds the existing columns to the new table and replaces the previous one.
                    view_main.DataSource = dtData;
                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }

        #region 刷新
        /// <summary>
        /// 刷新交收单列表
        /// </summary>
        private void RefreshDeliveryData(bool showwait)
        {
            try
            {
                string errorMsg = string.Empty;
                // Validation runs here as well because OnLoad, the context menu and MsgResponse
                // call this method directly, not only b_search_Click.
                if (ValidateFrom(out errorMsg))
                {
                    HSMessageStruct req = new HSMessageStruct();
                    req.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MessageComm.enBizMsgId.Get_Delivery_List, (int)HSMessageVersion.Version_1, GlobalInfo.g_iMsgQuantity);
                    req.Sender = m_szIdentity;
                    req.Receiver = Program.g_BizComm.ServiceIdentity;
                    Dictionary<string, object> reqDic = new Dictionary<string, object>();
                    reqDic.Add(MyKeys.Delivery_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                    // Index 0 in either combo means no filter, so its key is left out of the
                    // request. SelectedIndex -1 from an empty combo is also skipped.
                    if (cbb_status.SelectedIndex > 0)
                        reqDic.Add(MyKeys.Delivery_req_status, cbb_status.SelectedValue);
                    // Both bounds cover whole days: the begin date at 00:00:00 and the end date at
                    // 23:59:59, sent as text in the format shown.
                    reqDic.Add(MyKeys.Delivery_req_stdate, GetDTPTime(dtp_begintime, true).ToString("yyyy-MM-dd HH:mm:ss"));
                    reqDic.Add(MyKeys.Delivery_req_eddate, GetDTPTime(dtp_endtime, false).ToString("yyyy-MM-dd HH:mm:ss"));
                    if (cbb_contract.SelectedIndex > 0)
                        reqDic.Add(MyKeys.Delivery_req_ctid, cbb_contract.SelectedValue);
                    // Requests only the first page (page 0), with up to 1000 rows; this form never
                    // asks for later pages.
                    reqDic.Add(MyKeys.View_pagecount, 1000);//每页展示行数
                    reqDic.Add(MyKeys.View_page, 0); //当前页
                    req.Content = reqDic;
                    // The request is sent without waiting; the list arrives later in MsgResponse,
                    // which also hides the spinner.
                    m_oMessageClient.Notify(req.Receiver, req.oMessageDocument);
                    //设置等待
                    if (showwait)
                    {
                        // After a confirmed invoice, callers pass false, so the spinner that
                        // MsgResponse has just hidden is not shown again.
                        ntLoadingCircle.Visible = true;
                        ntLoadingCircle.Active = true;
                    }
                }
                else
                {
                    //错误提示
                    MessageBoxEx.Show("错误提示:" + errorMsg, "提示消息",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }
        #endregion

        /// <summary>
        /// 设置导航语言
        /// </summary>
        public void SetLanguage()
        {

        }

        /// <summary>
        /// 设置样式
        /// </summary>
        public void SetFormStyle()
        {
            // Turns on double buffering for the form. The grid's DoubleBuffered property is
            // protected, so it is set through reflection to cut flicker when rows repaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.view_main, true, null);

            //设置Icon
            this.Icon = Program.g_Picture.GetIcon("fico_inoutstorage");
            // Runs after InitializeComponent, so the skin colours and fonts set below override the
            // designer's values.
            SetGridViewStytle();
        }

        /// <summary>
        /// 设置表格的样式
        /// </summary>
        void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            // Replaces the designer's AutoSize header height mode with a fixed header height.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// 消息回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct resp = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse method = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // The callback may run off the UI thread, so MsgResponse is queued onto the form's
                // thread with BeginInvoke. BeginInvoke needs a window handle, so a message that
                // arrives while no handle exists is dropped.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(method, new object[] { resp });
                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }

        /// <summary>
        /// 消息响应
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Dispatches on MsgId; replies with any other id are ignored.
                switch (msg.MsgId)
                {
                    //交收单列表查询
                    case (int)MessageComm.enBizMsgId.Get_Delivery_List:
                        {
                            // Only a Normal reply whose content is a DataTable replaces the
                            // source. Any other reply leaves the grid unchanged, but the spinner
                            // is hidden in every case.
                            if (msg.MsgType == enHSMessageType.Normal)
                            {
                                DataTable dtTable = msg.Content as DataTable;
                                if (dtTable != null)
                                {
                                    DataTable_Source = dtTable;
                                    InitViewData();
                                }
                            }
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                        }
                        break;
                    //确认已开票
                    case (int)MessageComm.enBizMsgId.Confirm_Post_Invoice:
                        {
                            // The spinner started by ConfirmPostInvoice is hidden before any
                            // dialog appears, so it does not keep running behind the dialog.
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                            // On success the list reloads without the spinner. The new
                            // ispostinvoice value then removes the "已开票" link from that row.
                            if (msg.MsgType == enHSMessageType.Normal)
                            {
                                //提示确认成功
                                MessageBoxEx.Show(this, "确认已开票成功", "提示",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Asterisk);
                                //刷新交收单列表
                                RefreshDeliveryData(false);
                            }
                            else
                            {
                                // An error reply is expected to carry an ErrMsg, whose text is
                                // shown to the user.
                                ErrMsg emsg = msg.Content as ErrMsg;
                                MessageBoxEx.Show(this, "错误信息：" + emsg.ErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        break;
                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }
        #endregion

        #region 控件事件
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Menu items are matched by Name. The refresh item reloads the list with the
                // spinner shown.
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshDeliveryData(true);
                }
                if(e.ClickedItem.Name.Equals("menuitem_schedule"))
                {
                    if (SelectedRow != null)
                    {
                        long ctid = -1;
                        long.TryParse(SelectedRow[MyKeys.WaitInOutStorage_res_ctid].ToString(), out ctid);
                        if (ctid > 0)
                        {
                            ContractInfo contractInfo = GlobalInfo.g_oContractList.GetLock(ctid);
                            decimal qty = 0;
                            decimal.TryParse(SelectedRow[MyKeys.WaitInOutStorage_res_qty].ToString(), out qty);
                            decimal freezeqty = 0;
                            decimal.TryParse(SelectedRow[MyKeys.WaitInOutStorage_res_freezeqty].ToString(), out freezeqty);
                            long instoreid = -1;
                            long.TryParse(SelectedRow[MyKeys.WaitInOutStorage_res_id].ToString(), out instoreid);
                            ScheduleApplyForm scheduleForm = new ScheduleApplyForm(contractInfo, qty - freezeqty, instoreid);
                            if (scheduleForm.ShowDialog(this) == DialogResult.OK)
                            {
                                //刷新界面
                                RefreshDeliveryData(true);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                // On a right-click, the context menu is removed over the column header or the
                // top-left corner and restored everywhere else. The choice is made when the button
                // is pressed, before the grid opens its context menu.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader || hitTest.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }

        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int index = 0;
                    // Numbers rows in descending order: with 5 rows, row 0 is drawn as 5 and the
                    // last row as 1. Combined with the date-descending sort, the oldest delivery
                    // gets number 1.
                    index = view_main.RowCount - e.RowIndex;
                    String indexs = index.ToString();
                    // Drawn in the column-header font, 10 px right and 5 px down from the row's
                    // top-left corner, inside the 40 px row header set by the designer.
                    e.Graphics.DrawString(indexs, view_main.ColumnHeadersDefaultCellStyle.Font, b,
                        e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }

        //格式化表格单元格式
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips header cells, whose row or column index is -1.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                //持仓明细
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
                {
                    decimal cpl = 0;
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out cpl))
                    {
                        // In the MyKeys.CloseOrder_closepl column, values below zero turn green,
                        // above zero red and zero black. The colour is applied to both the normal
                        // and the selected fore colour, so it stays when the row is selected.
                        // Cells whose text does not parse keep their style.
                        if (cpl < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (cpl > 0)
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

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                //表格中绘制布局符号
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // With the designer's RowHeadersWidth of 40, the icon is drawn at x = 11, y =
                    // 3, over the top-left header cell. Nothing is drawn when no icon is loaded.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }
        #endregion

        private void menu_view_Opening(object sender, CancelEventArgs e)
        {
            try
            {
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }

        private void b_search_Click(object sender, EventArgs e)
        {
            string errorMsg = "";
            // Validating here means the message box shows the error without the "错误提示" prefix that
            // RefreshDeliveryData adds. Once this passes, RefreshDeliveryData validates again and
            // sends the request.
            if (ValidateFrom(out errorMsg))
            {
                RefreshDeliveryData(true);
            }
            else
            {
                //错误提示
                MessageBoxEx.Show(this, errorMsg, "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
            }
        }

        private void MulLinkCellContentClickEvent(object sender, EventArgs e)
        {
            try
            {
                // Column 18 is the link column that InitView appended after the 18 generated
                // columns. Any change to the view table's column count at creation moves it.
                DataGridViewCellEventArgs args = e as DataGridViewCellEventArgs;
                //获取操作列
                if (args.ColumnIndex == 18 && args.RowIndex >= 0)
                {
                    //获取选中的行
                    if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                    {
                        // The row comes from the current selection, not from args.RowIndex. With
                        // full-row, single selection, the clicked row is expected to be the
                        // selected one.
                        DataRow dr = (view_main.SelectedRows[0].DataBoundItem as DataRowView).Row;
                        int status = -1;
                        // The status must parse as an integer for any action to run, although its
                        // value is not checked further.
                        if (dr != null && int.TryParse(dr[MyKeys.Delivery_res_status].ToString(), out status))
                        {
                            long dlyid = -1;
                            // The id column's value is sent as the delivery id. A non-numeric
                            // value becomes 0, because TryParse writes 0 on failure.
                            long.TryParse(dr[MyKeys.Delivery_res_id].ToString(), out dlyid);
                            // sender is the clicked link's text, compared with the operation words
                            // that InitViewData writes.
                            if (sender.ToString() == "已开票")
                            {
                                if(MessageBoxEx.Show(this,"确定已经开具发票!", "提示",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question)==DialogResult.Yes)
                                {
                                    // The confirmation is sent to the server only after the user
                                    // answers Yes. The list refreshes when MsgResponse receives
                                    // the reply.
                                    ConfirmPostInvoice(dlyid);
                                }
                                
                            }
                            else if (sender.ToString() == "上传发票")
                            {
                                // The upload dialog is shown modally without an owner, and this
                                // form does not refresh after it closes.
                                DeliverySubmitInvoiceForm invoiceForm = new DeliverySubmitInvoiceForm(dlyid);
                                invoiceForm.ShowDialog();
                            }
                        }
                    }

                }
            }
            catch (Exception error)
            {
                Program.g_HSLog.Write(error);
            }
        }

        private void b_reset_Click(object sender, EventArgs e)
        {
            // Resets both filters to their first item, which RefreshDeliveryData treats as
            // unfiltered, and the dates to today. No query is sent until the user searches again.
            if (cbb_contract.Items.Count > 0)
            {
                cbb_contract.SelectedIndex = 0;
            }
            if (cbb_status.Items.Count > 0)
            {
                cbb_status.SelectedIndex = 0;
            }
            InitTime();
        }

    }
}
