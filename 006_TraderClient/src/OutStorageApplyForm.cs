/*
 * Windows Forms dialog where a trader picks warehouse receipt blocks and submits a stock-out
 * request over a message bus. On load it connects a message client, fills the contract, warehouse
 * and certificate-type lists from GlobalInfo, and sends a 13001 query for receipts. The reply
 * table is kept, and its receipt ids go into a 13002 detail query, whose reply builds a two-level
 * tree of receipts and their blocks. Submit validates the inputs, sends 13004 with the checked
 * block ids and an MD5 of the pickup password, and starts a one-second timer that reports a
 * timeout if no reply comes first. Replies arrive through Message_MessageReceived and are passed
 * to the UI thread before MsgResponse touches any control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GarriRel;
using GarriRel.message;
using GarriRel.library;
using TraderClient.Controls;

namespace TraderClient
{
    public class OutStorageApplyForm : Form, IFormSetting, IMessageDeal
    {
        #region 控件定义
        private Panel p_top;
        private Panel p_bottom;
        private Panel p_center;
        private Label l_contract;
        private ComboBox cbb_contract;
        private Label l_whname;
        private ComboBox cbb_whname;
        private Button b_search;
        private Button b_submit;
        /// <summary>
        /// Tree of receipts (top level) and their detail blocks (children); its recursive
        /// checkboxes feed Getbnids and the validation check.
        /// </summary>
        private TreeListView tlv_warehousereceipt;
        private ColumnHeader ch_contractname;
        private ColumnHeader ch_warehousename;
        private ColumnHeader ch_san;
        private ColumnHeader ch_dan;
        private ColumnHeader ch_qly;
        private ColumnHeader ch_wghtsd;
        private ColumnHeader ch_wght;
        /// <summary>
        /// Full-panel spinner shown while the 13001 and 13002 queries are pending.
        /// </summary>
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle;
        private ImageList imglst;
        private Panel panel1;
        private TextBox t_outstorage_pwd;
        private Label l_outstorage_pwd;
        private Button b_cancle;
        /// <summary>
        /// Small spinner beside the submit button, shown only between sending 13004 and its reply
        /// or the timeout.
        /// </summary>
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle_submit;
        private Label l_errnotice;
        /// <summary>
        /// Ticks every 1000 ms while a submit is pending; each tick advances pb_status, which acts
        /// as the timeout counter.
        /// </summary>
        private Timer timer;
        private ProgressBar pb_status;
        private ComboBox cbb_certtype;
        private TextBox t_certcode;
        private Label l_certcode;
        private Label l_certtype;
        private TextBox t__transactor;
        private Label l_transactor;
        private Label l_line_2;
        private ColumnHeader ch_code;

        /// <summary>
        /// Contract id bound to cbb_contract, parsed from the selected key's string form, or null
        /// when nothing is selected.
        /// </summary>
        private int? SelectedContractID
        {
            get
            {
                if (cbb_contract.SelectedValue != null)
                {
                    return int.Parse(cbb_contract.SelectedValue.ToString());
                }
                return null;
            }
        }

        /// <summary>
        /// Warehouse id bound to cbb_whname, read the same way as SelectedContractID.
        /// </summary>
        private int? SelectedWarehouseID
        {
            get
            {
                if (cbb_whname.SelectedValue != null)
                {
                    return int.Parse(cbb_whname.SelectedValue.ToString());
                }
                return null;
            }
        }

        #endregion
        
        #region 变量定义

        /// <summary>
        /// One client per form; OnLoad gives it this form's identity and connects it, and OnClosed
        /// disposes it.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Sender identity on every outgoing message, set in OnLoad before the client connects so
        /// replies can be routed back to this form.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Receipt rows from the 13001 reply; their ids drive the 13002 query and they become the
        /// top-level tree items.
        /// </summary>
        DataTable m_dtDataTable_Main = null;
        /// <summary>
        /// Detail rows from the 13002 reply, matched to receipt rows by receipt id when the tree is
        /// built.
        /// </summary>
        DataTable m_dtDataTable_Sub = null;
        /// <summary>
        /// 提交默认等待时间,单位秒
        /// </summary>
        private int m_CommitWaitTime = 120;

        /// <summary>
        /// Owns the image list and the timer, so both are released in Dispose.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region 初始化方法
        public OutStorageApplyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills cbb_contract from the global contract list as id-to-name pairs and preselects the
        /// first entry; a repeated id makes Dictionary.Add throw.
        /// </summary>
        private void InitContract()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> _var = new Dictionary<long, string>();
                foreach (ContractInfo _info in GlobalInfo.g_oContractList)
                {
                    _var.Add(_info.m_lId, _info.m_szName);
                }
                // A BindingSource over the dictionary lets the combo box bind its Key and Value
                // properties as value and display members.
                BindingSource _source = new BindingSource();
                _source.DataSource = _var;

                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = _source;
                if (_var != null && _var.Count > 0)
                    cbb_contract.SelectedIndex = 0;
            }
            else
            {
                // With no contracts the list is simply cleared, so SelectedValue stays null and
                // validation stops a submit.
                cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// Fills cbb_whname from the global warehouse table, parsing each row's id column as long;
        /// a non-numeric id or a repeated id throws out of this method.
        /// </summary>
        private void InitWarehouse()
        {
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0)
            {
                Dictionary<long, string> _var = new Dictionary<long, string>();

                foreach (DataRow _row in GlobalInfo.g_dtWareHouse.Rows)
                {
                    _var.Add(long.Parse(_row[MyKeys.WareHouse_whid].ToString()), _row[MyKeys.WareHouse_whname].ToString());
                }

                BindingSource _source = new BindingSource();
                _source.DataSource = _var;

                cbb_whname.DisplayMember = "Value";
                cbb_whname.ValueMember = "Key";
                cbb_whname.DataSource = _source;
                if (_var != null && _var.Count > 0)
                    cbb_whname.SelectedIndex = 0;
            }
            else
            {
                cbb_whname.Items.Clear();
            }
        }

        /// <summary>
        /// Binds the global certificate-type dictionary directly, so its keys are what
        /// GetSubmitContent sends as the certificate type.
        /// </summary>
        private void InitCerttype()
        {
            if (GlobalInfo.dir_Certtype != null)
            {
                BindingSource _source = new BindingSource();
                _source.DataSource = GlobalInfo.dir_Certtype;

                cbb_certtype.DisplayMember = "Value";
                cbb_certtype.ValueMember = "Key";
                cbb_certtype.DataSource = _source;
                if (GlobalInfo.dir_Certtype != null && GlobalInfo.dir_Certtype.Count > 0)
                    cbb_certtype.SelectedIndex = 0;
            }
            else
            {
                cbb_certtype.Items.Clear();
            }
        }

        /// <summary>
        /// Rebuilds the tree only once both tables are present, which MsgResponse guarantees by
        /// calling it on the 13002 reply after 13001 has stored the main table.
        /// </summary>
        private void InitTreeListViewData()
        {
            try
            {
                if (m_dtDataTable_Main != null && m_dtDataTable_Sub != null)
                {
                    tlv_warehousereceipt.Items.Clear();
                    if (m_dtDataTable_Main.Rows.Count > 0)
                    {
                        foreach (DataRow _row_main in m_dtDataTable_Main.Rows)
                        {
                            // DataTable.Select filter of the form rpid='X' and status=1, so only
                            // detail rows with status 1 for this receipt are shown.
                            DataRow[] _row_sub_array = m_dtDataTable_Sub.Select(MyKeys.WarehouseReceiptDetail_res_rpid + "='" + _row_main[MyKeys.WarehouseReceipt_res_rpid] + "' and " + MyKeys.WarehouseReceiptDetail_res_status + "=1");
                            // Receipts with no matching status-1 rows are left out entirely, so
                            // every top-level item in the tree has at least one child.
                            if (_row_sub_array != null && _row_sub_array.Length > 0)
                            {
                                // Without the receipt code column no item is built for this
                                // receipt, because the code is the item's text.
                                if (_row_main.Table.Columns.Contains(MyKeys.WarehouseReceipt_req_rpcode))
                                {
                                    string code = _row_main[MyKeys.WarehouseReceipt_req_rpcode].ToString();
                                    string ctname = _row_main[MyKeys.WarehouseReceipt_res_ctname].ToString();
                                    
                                    // Image index 1 marks a receipt; the Tag keeps the main
                                    // DataRow for later lookup.
                                    TreeListViewItem _item_main = new TreeListViewItem(code, 1);
                                    _item_main.Tag = _row_main;
                                    string whname = string.Empty;
                                    if (_row_main.Table.Columns.Contains(MyKeys.WarehouseReceipt_res_whname))
                                    {
                                        whname = _row_main[MyKeys.WarehouseReceipt_res_whname].ToString();
                                    }
                                    // Seven sub-item strings fill the seven columns after the code
                                    // column; a receipt row shows only contract and warehouse
                                    // names.
                                    _item_main.SubItems.AddRange(new string[] { ctname, whname, "", "", "", "", "" });

                                    tlv_warehousereceipt.Items.Add(_item_main);

                                    foreach (DataRow _row_sub in _row_sub_array)
                                    {
                                        string bncode = _row_sub[MyKeys.WarehouseReceiptDetail_res_bncode].ToString();

                                        // Image index 3 marks a block; its Tag holds the detail
                                        // DataRow that Getbnids reads the block id from.
                                        TreeListViewItem _item_sub = new TreeListViewItem(bncode, 3);
                                        _item_sub.Tag = _row_sub;
                                        string san = string.Empty;
                                        if (_row_sub.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_san))
                                        {
                                            san = _row_sub[MyKeys.WarehouseReceiptDetail_res_san].ToString();
                                        }
                                        string dan = string.Empty;
                                        if (_row_sub.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_dan))
                                        {
                                            dan = _row_sub[MyKeys.WarehouseReceiptDetail_res_dan].ToString();
                                        }
                                        string qly = string.Empty;
                                        if (_row_sub.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_qly))
                                        {
                                            // If the value does not parse, TryParse sets _qly to
                                            // 0, so the cell shows 0.00; a stored 0.9995 becomes
                                            // 99.95, shown under the percent column.
                                            decimal _qly = decimal.MinusOne;
                                            decimal.TryParse(_row_sub[MyKeys.WarehouseReceiptDetail_res_qly].ToString(), out _qly);
                                            qly = (_qly * 100).ToString("f2");
                                        }
                                        string wghtsd = string.Empty;
                                        if (_row_sub.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_wghtsd))
                                        {
                                            wghtsd = _row_sub[MyKeys.WarehouseReceiptDetail_res_wghtsd].ToString();
                                        }
                                        string wght = string.Empty;
                                        if (_row_sub.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_wght))
                                        {
                                            wght = _row_sub[MyKeys.WarehouseReceiptDetail_res_wght].ToString();
                                        }

                                        // Blocks repeat the parent's contract and warehouse names
                                        // so every row reads on its own.
                                        _item_sub.SubItems.AddRange(new string[] { ctname, whname, san, dan, qly, wghtsd, wght });

                                        _item_main.Items.Add(_item_sub);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure while building is logged and leaves whatever items were added up to
                // that point.
                Program.g_HSLog.Write(err);
            }
        }

        #endregion

        #region 业务方法

        //请求数据数据
        private Dictionary<string, object> GetRequestContent()
        {
            // Query for 13001: dealer id, optional contract and warehouse filters, and a single
            // page of up to 1000 rows starting at page 0.
            Dictionary<string, object> _var = new Dictionary<string, object>();
            _var.Add(MyKeys.WarehouseReceiptApply_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            // The filters are added only when selected, so an empty list sends no filter key at
            // all.
            if (cbb_contract.SelectedValue != null)
            {
                _var.Add(MyKeys.WarehouseReceiptApply_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedValue != null)
            {
                _var.Add(MyKeys.WarehouseReceiptApply_req_whid, cbb_whname.SelectedValue);
            }
            _var.Add(MyKeys.View_page, 0);
            _var.Add(MyKeys.View_pagecount, 1000);
            return _var;
        }

        //请求详细数据
        private Dictionary<string, object> GetDetailRequestContent()
        {
            // Query for 13002 listing every receipt id from the main table as one comma-separated
            // string.
            Dictionary<string, object> _var = new Dictionary<string, object>();
            _var.Add(MyKeys.WarehouseReceiptApply_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            StringBuilder _sb = new StringBuilder();
            if (m_dtDataTable_Main != null && m_dtDataTable_Main.Rows.Count > 0)
            {
                foreach (DataRow _row in m_dtDataTable_Main.Rows)
                {
                    _sb.AppendFormat("{0},", _row[MyKeys.WarehouseReceipt_res_rpid]);
                }
            }
            // Trim removes the trailing comma: ids 5 and 7 give "5,7,", sent as "5,7"; with no
            // rows the value is an empty string.
            _var.Add(MyKeys.WarehouseReceiptDetail_req_rpids, _sb.ToString().Trim(','));
            return _var;
        }

        /// <summary>
        /// 获取被选中的仓单ID
        /// </summary>
        /// <returns></returns>
        private List<string> Getbnids()
        {
            // Collects block ids from the checked items; with recursive checkboxes a checked
            // receipt also appears here, but only items without children contribute.
            List<string> _var = new List<string>();
            
            if (tlv_warehousereceipt.CheckedItems != null)
            {
                foreach (TreeListViewItem _item_main in tlv_warehousereceipt.CheckedItems)
                {
                    // Receipt items always have children once built, so this test picks out the
                    // block items whose Tag is a detail row.
                    if (_item_main.Items == null || _item_main.Items.Count == 0)
                    {
                        if (_item_main.Tag != null && _item_main.Tag is DataRow)
                        {
                            DataRow _row = _item_main.Tag as DataRow;
                            _var.Add(_row[MyKeys.WarehouseReceiptDetail_res_bnid].ToString());
                        }
                    }
                }
            }
            return _var;
        }

        //请求提交出库
        private Dictionary<string, object> GetSubmitContent()
        {
            // Builds the 13004 stock-out request; it runs only after VailidateForm, which makes
            // sure both combo boxes have a selection, so the .Value reads have a value to return.
            Dictionary<string, object> _var = new Dictionary<string, object>();
            _var.Add(MyKeys.WarehouseReceiptApply_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            _var.Add(MyKeys.WarehouseReceiptApply_req_whid, SelectedWarehouseID.Value);
            _var.Add(MyKeys.WarehouseReceiptApply_req_ctid, SelectedContractID.Value);
            _var.Add(MyKeys.WarehouseReceiptApply_req_ope, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szDlealerCode);
            // Source code 4 marks the request as made from the client, as the trailing comment
            // states.
            _var.Add(MyKeys.WarehouseReceiptApply_req_opesrc, 4);//客户端申请固定4
            _var.Add(MyKeys.WarehouseReceiptApply_req_descn, "");
            // The pickup password is sent only as an MD5 hash of the trimmed text.
            _var.Add(MyKeys.WarehouseReceiptApply_req_dlpwd, HSMD5.Instance().GetMD5(t_outstorage_pwd.Text.Trim()));
            _var.Add(MyKeys.WarehouseReceiptApply_req_transactor, t__transactor.Text.Trim());
            _var.Add(MyKeys.WarehouseReceiptApply_req_certtype, cbb_certtype.SelectedValue);
            _var.Add(MyKeys.WarehouseReceiptApply_req_certcode, t_certcode.Text.Trim());
            // The whole list of block ids goes in as one value of the content dictionary.
            _var.Add(MyKeys.WarehouseReceiptApply_req_bnids, Getbnids());
            return _var;
        }

        /// <summary>
        /// Sends the 13001 query; the reply is handled in MsgResponse, which then chains the detail
        /// query, so this starts the whole refresh.
        /// </summary>
        void RefreshData(Boolean showwait)
        {
            try
            {
                HSMessageStruct _msg = new HSMessageStruct();
                // The sign string is built from the global message format with the message id
                // 13001, 1 and the global quantity value.
                _msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 13001, 1, GlobalInfo.g_iMsgQuantity);
                _msg.Sender = m_szIdentity;
                _msg.Receiver = Program.g_BizComm.ServiceIdentity;
                _msg.Content = GetRequestContent();
                m_oMessageClient.Notify(_msg.Receiver, _msg.oMessageDocument);

                // The spinner is shown after sending and is hidden by MsgResponse when the chain
                // ends.
                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        //获取详细仓单数据
        void RefreshDetailData(Boolean showwait)
        {
            try
            {
                HSMessageStruct _msg = new HSMessageStruct();
                _msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 13002, 1, GlobalInfo.g_iMsgQuantity);
                _msg.Sender = m_szIdentity;
                _msg.Receiver = Program.g_BizComm.ServiceIdentity;
                _msg.Content = GetDetailRequestContent();
                m_oMessageClient.Notify(_msg.Receiver, _msg.oMessageDocument);

                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <param name="errorMsg">验证失败的提示</param>
        /// <returns></returns>
        bool VailidateForm(out string errorMsg)
        {
            errorMsg = string.Empty;
            if (cbb_contract.SelectedValue == null)
            {
                cbb_contract.Focus();
                errorMsg = "必须要选择商品！";
                return false;
            }
            else if (cbb_whname.SelectedValue == null)
            {
                cbb_whname.Focus();
                errorMsg = "必须要选择仓库！";
                return false;
            }
            // Any checked item counts here, receipt or block alike.
            TreeListViewItem[] _var = tlv_warehousereceipt.CheckedItems;
            if (_var == null || _var.Length == 0)
            {
                tlv_warehousereceipt.Focus();
                errorMsg = "必须要选择仓单！";
                return false;
            }            
            else if (string.IsNullOrEmpty(t__transactor.Text.Trim()))
            {
                t__transactor.Focus();
                errorMsg = "提货人不能够为空！";
                return false;
            }
            else if (string.IsNullOrEmpty(t_certcode.Text.Trim()))
            {
                t_certcode.Focus();
                errorMsg = "提货人证件号码不能够为空！";
                return false;
            }
            else if (cbb_certtype.SelectedValue == null)
            {
                cbb_certtype.Focus();
                errorMsg = "必须要选择提货人证件类型！";
                return false;
            }
            else if (string.IsNullOrEmpty(t_outstorage_pwd.Text.Trim()))
            {
                t_outstorage_pwd.Focus();
                errorMsg = "提货密码不能够为空！";
                return false;
            }
            string _npwd = t_outstorage_pwd.Text.Trim();
            // Length is measured after trimming, so 6 to 16 characters are accepted; the text box
            // itself caps input at 16.
            if (_npwd.Length < 6 || _npwd.Length > 16)
            {
                t_outstorage_pwd.Focus();
                errorMsg = "提货密码长度必须为6-16位";
                return false;
            }
            return true;
        }

        #endregion

        #region 窗体事件

        /// <summary>
        /// Style and identity come first, then the client connects, then the lists fill and the
        /// first query goes out, so replies find a connected, named client.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SetLanguage();
            SetFormStyle();

            // Reading Handle creates the window handle if needed, so the identity holds this
            // form's handle value, and BeginInvoke in Message_MessageReceived can work.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            InitContract();
            InitWarehouse();
            InitCerttype();

            RefreshData(true);
        }

        /// <summary>
        /// The message client is disposed after the base close handling, which stops further
        /// replies for this form.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        /// <summary>
        /// 语言包
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 外观设置
        /// </summary>
        public void SetFormStyle()
        {
            // Double buffering with all painting in WM_PAINT reduces flicker while the spinners
            // redraw.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            Icon = Program.g_Picture.GetIcon("fico_fundsflow");
        }

        /// <summary>
        /// Runs on the message client's thread; it forwards the message to MsgResponse on the UI
        /// thread with BeginInvoke, and drops it if the form has no handle yet.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // A message whose Annex is not an HSMessageStruct becomes null here, and
                // MsgResponse then throws on msg.MsgId and logs it.
                HSMessageStruct _msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse delmsg = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(delmsg, _msg);
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        // 消息处理
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 13001://可提货仓单数据
                        // Only a content reply with a DataTable moves on to the detail query; an
                        // error reply or other content just hides the spinner.
                        if (msg.MsgType == enHSMessageType.MSG_CONTENT)
                        {
                            DataTable _dt = msg.Content as DataTable;
                            if (_dt != null)
                            {
                                m_dtDataTable_Main = _dt;
                                RefreshDetailData(true);
                                // This break leaves the spinner running, since the 13002 reply
                                // will hide it.
                                break;
                            }
                        }
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    case 13002://仓单详细数据
                        if (msg.MsgType == enHSMessageType.MSG_CONTENT)
                        {
                            DataTable _dt = msg.Content as DataTable;
                            if (_dt != null)
                            {
                                m_dtDataTable_Sub = _dt;
                                InitTreeListViewData();
                            }
                        }
                        // The loading circle is hidden here on the 13002 reply, whatever its content.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    case 13004://仓单提货申请后台返回
                        // A reply ends the pending submit whether it succeeded or failed, so the
                        // timer stops and the submit button is enabled again.
                        timer.Stop();
                        ntLoadingCircle_submit.Active = false;
                        ntLoadingCircle_submit.Visible = false;
                        pb_status.Visible = false;
                        l_errnotice.Visible = true;
                        b_submit.Enabled = true;
                        l_errnotice.Text = "";
                        if (msg.MsgType == enHSMessageType.MSG_CONTENT)
                        {
                            l_errnotice.Text = "提交出库申请成功!";
                            MessageBoxEx.Show(this, l_errnotice.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        else
                        {
                            // On failure the server's error text, if an ErrMsg came back, goes
                            // both into the box and onto the notice label.
                            ErrMsg _errmsg = msg.Content as ErrMsg;
                            string _errntice = "提交出库申请失败!\r\n\r\n";
                            if (_errmsg != null)
                            {
                                _errntice += string.Format("原因：{0}", _errmsg.FormatErrMessage);
                                l_errnotice.Text = _errmsg.FormatErrMessage;
                            }
                            MessageBoxEx.Show(this, _errntice, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Focus goes back to the submit button so the user can retry after
                            // fixing the inputs.
                            b_submit.Select();
                        }
                        break;
                    default: break;
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        /// Repeats the same query chain with the current filter selections.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            RefreshData(true);
        }

        /// <summary>
        /// Validates, sends 13004, disables submit until a reply or timeout, and starts the timeout
        /// count; a validation failure only shows the message.
        /// </summary>
        private void b_submit_Click(object sender, EventArgs e)
        {
            try
            {
                string errorMsg;
                if (VailidateForm(out errorMsg))
                {
                    // Set to true only after Notify returns, so if sending throws, the spinner and
                    // timer are not started.
                    Boolean bCommit = false;
                    {
                        b_submit.Enabled = false;
                        HSMessageStruct _msg = new HSMessageStruct();
                        _msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 13004, 1, GlobalInfo.g_iMsgQuantity);
                        _msg.Sender = m_szIdentity;
                        _msg.Receiver = Program.g_BizComm.ServiceIdentity;
                        _msg.Content = GetSubmitContent();
                        m_oMessageClient.Notify(_msg.Receiver, _msg.oMessageDocument);

                        bCommit = true;
                        l_errnotice.Visible = true;
                        l_errnotice.Text = "正在处理,请稍后...";
                    }
                    if (bCommit)
                    {
                        ntLoadingCircle_submit.Visible = true;
                        ntLoadingCircle_submit.Active = true;
                        //启动计时器
                        pb_status.Value = pb_status.Minimum;
                        timer.Start();
                    }
                }
                else
                {
                    MessageBox.Show(errorMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        /// <summary>
        /// With Step 1 and the ProgressBar defaults of 0 and 100, the value goes from 0 to 100 over
        /// 100 ticks, and the next tick declares a timeout, about 101 seconds after submit.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value += pb_status.Step;
            }
            else
            {
                // A timeout resets the same controls as a 13004 reply, so a later reply for that
                // submit still runs the 13004 handling.
                timer.Stop();
                ntLoadingCircle_submit.Active = false;
                ntLoadingCircle_submit.Visible = false;
                pb_status.Visible = false;
                l_errnotice.Visible = true;
                l_errnotice.Text = "申请超时,请重试!";
                b_submit.Enabled = true;
            }
        }
        #endregion

        #region 窗体设计

        /// <summary>
        /// Releases the components container, which owns the image list and the timer, before the
        /// base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: a top filter panel, a centre panel with the tree, a spinner and
        /// the pickup fields, and a bottom panel with status, submit and cancel; it also wires the
        /// search, submit and timer handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TraderClient.Controls.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new TraderClient.Controls.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutStorageApplyForm));
            this.p_top = new System.Windows.Forms.Panel();
            this.l_contract = new System.Windows.Forms.Label();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.l_whname = new System.Windows.Forms.Label();
            this.cbb_whname = new System.Windows.Forms.ComboBox();
            this.b_search = new System.Windows.Forms.Button();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.l_line_2 = new System.Windows.Forms.Label();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.ntLoadingCircle_submit = new GarriRel.tool.HSLoadingCircle();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_submit = new System.Windows.Forms.Button();
            this.p_center = new System.Windows.Forms.Panel();
            this.ntLoadingCircle = new GarriRel.tool.HSLoadingCircle();
            this.tlv_warehousereceipt = new TreeListView();
            this.ch_code = new System.Windows.Forms.ColumnHeader();
            this.ch_contractname = new System.Windows.Forms.ColumnHeader();
            this.ch_warehousename = new System.Windows.Forms.ColumnHeader();
            this.ch_san = new System.Windows.Forms.ColumnHeader();
            this.ch_dan = new System.Windows.Forms.ColumnHeader();
            this.ch_qly = new System.Windows.Forms.ColumnHeader();
            this.ch_wghtsd = new System.Windows.Forms.ColumnHeader();
            this.ch_wght = new System.Windows.Forms.ColumnHeader();
            this.imglst = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbb_certtype = new System.Windows.Forms.ComboBox();
            this.t_certcode = new System.Windows.Forms.TextBox();
            this.l_certcode = new System.Windows.Forms.Label();
            this.l_certtype = new System.Windows.Forms.Label();
            this.t__transactor = new System.Windows.Forms.TextBox();
            this.l_transactor = new System.Windows.Forms.Label();
            this.t_outstorage_pwd = new System.Windows.Forms.TextBox();
            this.l_outstorage_pwd = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_top.SuspendLayout();
            this.p_bottom.SuspendLayout();
            this.p_center.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_top
            // 
            this.p_top.Controls.Add(this.l_contract);
            this.p_top.Controls.Add(this.cbb_contract);
            this.p_top.Controls.Add(this.l_whname);
            this.p_top.Controls.Add(this.cbb_whname);
            this.p_top.Controls.Add(this.b_search);
            this.p_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_top.Location = new System.Drawing.Point(0, 0);
            this.p_top.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.p_top.Name = "p_top";
            this.p_top.Size = new System.Drawing.Size(859, 41);
            this.p_top.TabIndex = 0;
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = System.Drawing.Color.DimGray;
            this.l_contract.Location = new System.Drawing.Point(9, 14);
            this.l_contract.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(67, 15);
            this.l_contract.TabIndex = 12;
            this.l_contract.Text = "商品名称";
            // 
            // cbb_contract
            // 
            this.cbb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_contract.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_contract.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_contract.FormattingEnabled = true;
            this.cbb_contract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_contract.Location = new System.Drawing.Point(91, 10);
            this.cbb_contract.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(145, 23);
            this.cbb_contract.TabIndex = 0;
            // 
            // l_whname
            // 
            this.l_whname.AutoSize = true;
            this.l_whname.ForeColor = System.Drawing.Color.DimGray;
            this.l_whname.Location = new System.Drawing.Point(255, 14);
            this.l_whname.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.l_whname.Name = "l_whname";
            this.l_whname.Size = new System.Drawing.Size(67, 15);
            this.l_whname.TabIndex = 10;
            this.l_whname.Text = "仓库名称";
            // 
            // cbb_whname
            // 
            this.cbb_whname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_whname.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_whname.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_whname.FormattingEnabled = true;
            this.cbb_whname.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_whname.Location = new System.Drawing.Point(333, 10);
            this.cbb_whname.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbb_whname.Name = "cbb_whname";
            this.cbb_whname.Size = new System.Drawing.Size(145, 23);
            this.cbb_whname.TabIndex = 1;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(563, 4);
            this.b_search.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(93, 34);
            this.b_search.TabIndex = 2;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // p_bottom
            // 
            this.p_bottom.Controls.Add(this.l_line_2);
            this.p_bottom.Controls.Add(this.pb_status);
            this.p_bottom.Controls.Add(this.l_errnotice);
            this.p_bottom.Controls.Add(this.ntLoadingCircle_submit);
            this.p_bottom.Controls.Add(this.b_cancle);
            this.p_bottom.Controls.Add(this.b_submit);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 446);
            this.p_bottom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(859, 69);
            this.p_bottom.TabIndex = 1;
            // 
            // l_line_2
            // 
            this.l_line_2.BackColor = System.Drawing.Color.DimGray;
            this.l_line_2.Location = new System.Drawing.Point(-8, 2);
            this.l_line_2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.l_line_2.Name = "l_line_2";
            this.l_line_2.Size = new System.Drawing.Size(880, 1);
            this.l_line_2.TabIndex = 15;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(564, 28);
            this.pb_status.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(15, 19);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 14;
            this.pb_status.Visible = false;
            // 
            // l_errnotice
            // 
            this.l_errnotice.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.l_errnotice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_errnotice.ForeColor = System.Drawing.Color.Black;
            this.l_errnotice.Location = new System.Drawing.Point(45, 20);
            this.l_errnotice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(452, 26);
            this.l_errnotice.TabIndex = 13;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ntLoadingCircle_submit
            // 
            this.ntLoadingCircle_submit.Active = false;
            this.ntLoadingCircle_submit.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle_submit.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle_submit.InnerCircleRadius = 5;
            this.ntLoadingCircle_submit.Location = new System.Drawing.Point(505, 20);
            this.ntLoadingCircle_submit.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ntLoadingCircle_submit.Name = "ntLoadingCircle_submit";
            this.ntLoadingCircle_submit.NumberSpoke = 12;
            this.ntLoadingCircle_submit.OuterCircleRadius = 11;
            this.ntLoadingCircle_submit.RotationSpeed = 100;
            this.ntLoadingCircle_submit.Size = new System.Drawing.Size(64, 31);
            this.ntLoadingCircle_submit.SpokeThickness = 2;
            this.ntLoadingCircle_submit.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle_submit.TabIndex = 12;
            this.ntLoadingCircle_submit.Visible = false;
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_cancle.Location = new System.Drawing.Point(708, 20);
            this.b_cancle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(93, 34);
            this.b_cancle.TabIndex = 1;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // b_submit
            // 
            this.b_submit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_submit.Location = new System.Drawing.Point(583, 20);
            this.b_submit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.b_submit.Name = "b_submit";
            this.b_submit.Size = new System.Drawing.Size(93, 34);
            this.b_submit.TabIndex = 0;
            this.b_submit.Text = "提交";
            this.b_submit.UseVisualStyleBackColor = true;
            this.b_submit.Click += new System.EventHandler(this.b_submit_Click);
            // 
            // p_center
            // 
            this.p_center.AutoScroll = true;
            this.p_center.Controls.Add(this.ntLoadingCircle);
            this.p_center.Controls.Add(this.tlv_warehousereceipt);
            this.p_center.Controls.Add(this.panel1);
            this.p_center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_center.Location = new System.Drawing.Point(0, 41);
            this.p_center.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.p_center.Name = "p_center";
            this.p_center.Size = new System.Drawing.Size(859, 405);
            this.p_center.TabIndex = 2;
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 0);
            this.ntLoadingCircle.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(859, 323);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 4;
            this.ntLoadingCircle.Visible = false;
            // 
            // tlv_warehousereceipt
            // 
            this.tlv_warehousereceipt.AllowColumnReorder = true;
            this.tlv_warehousereceipt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlv_warehousereceipt.CheckBoxes = CheckBoxesTypes.Recursive;
            this.tlv_warehousereceipt.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_code,
            this.ch_contractname,
            this.ch_warehousename,
            this.ch_san,
            this.ch_dan,
            this.ch_qly,
            this.ch_wghtsd,
            this.ch_wght});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.tlv_warehousereceipt.Comparer = treeListViewItemCollectionComparer1;
            this.tlv_warehousereceipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlv_warehousereceipt.GridLines = true;
            this.tlv_warehousereceipt.HideSelection = false;
            this.tlv_warehousereceipt.Location = new System.Drawing.Point(0, 0);
            this.tlv_warehousereceipt.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tlv_warehousereceipt.Name = "tlv_warehousereceipt";
            this.tlv_warehousereceipt.Size = new System.Drawing.Size(859, 323);
            this.tlv_warehousereceipt.SmallImageList = this.imglst;
            this.tlv_warehousereceipt.TabIndex = 0;
            this.tlv_warehousereceipt.UseCompatibleStateImageBehavior = false;
            // 
            // ch_code
            // 
            this.ch_code.Text = "仓单号和块号";
            this.ch_code.Width = 200;
            // 
            // ch_contractname
            // 
            this.ch_contractname.Text = "商品名称";
            this.ch_contractname.Width = 203;
            // 
            // ch_warehousename
            // 
            this.ch_warehousename.Text = "仓库名称";
            this.ch_warehousename.Width = 100;
            // 
            // ch_san
            // 
            this.ch_san.Text = "条块";
            this.ch_san.Width = 100;
            // 
            // ch_dan
            // 
            this.ch_dan.Text = "牌号";
            this.ch_dan.Width = 100;
            // 
            // ch_qly
            // 
            this.ch_qly.Text = "实际成色(%)";
            this.ch_qly.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ch_qly.Width = 106;
            // 
            // ch_wghtsd
            // 
            this.ch_wghtsd.Text = "标准重量(KG)";
            this.ch_wghtsd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ch_wghtsd.Width = 100;
            // 
            // ch_wght
            // 
            this.ch_wght.Text = "实际重量(KG)";
            this.ch_wght.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ch_wght.Width = 100;
            // 
            // imglst
            // 
            this.imglst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglst.ImageStream")));
            this.imglst.TransparentColor = System.Drawing.Color.Transparent;
            this.imglst.Images.SetKeyName(0, "");
            this.imglst.Images.SetKeyName(1, "");
            this.imglst.Images.SetKeyName(2, "");
            this.imglst.Images.SetKeyName(3, "");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbb_certtype);
            this.panel1.Controls.Add(this.t_certcode);
            this.panel1.Controls.Add(this.l_certcode);
            this.panel1.Controls.Add(this.l_certtype);
            this.panel1.Controls.Add(this.t__transactor);
            this.panel1.Controls.Add(this.l_transactor);
            this.panel1.Controls.Add(this.t_outstorage_pwd);
            this.panel1.Controls.Add(this.l_outstorage_pwd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 323);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(859, 82);
            this.panel1.TabIndex = 5;
            // 
            // cbb_certtype
            // 
            this.cbb_certtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_certtype.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_certtype.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_certtype.FormattingEnabled = true;
            this.cbb_certtype.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_certtype.Location = new System.Drawing.Point(491, 11);
            this.cbb_certtype.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbb_certtype.Name = "cbb_certtype";
            this.cbb_certtype.Size = new System.Drawing.Size(196, 23);
            this.cbb_certtype.TabIndex = 1;
            // 
            // t_certcode
            // 
            this.t_certcode.Location = new System.Drawing.Point(491, 45);
            this.t_certcode.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.t_certcode.Name = "t_certcode";
            this.t_certcode.Size = new System.Drawing.Size(196, 25);
            this.t_certcode.TabIndex = 2;
            // 
            // l_certcode
            // 
            this.l_certcode.AutoSize = true;
            this.l_certcode.ForeColor = System.Drawing.Color.DimGray;
            this.l_certcode.Location = new System.Drawing.Point(364, 49);
            this.l_certcode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.l_certcode.Name = "l_certcode";
            this.l_certcode.Size = new System.Drawing.Size(112, 15);
            this.l_certcode.TabIndex = 19;
            this.l_certcode.Text = "提货人证件号码";
            // 
            // l_certtype
            // 
            this.l_certtype.AutoSize = true;
            this.l_certtype.ForeColor = System.Drawing.Color.DimGray;
            this.l_certtype.Location = new System.Drawing.Point(361, 15);
            this.l_certtype.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.l_certtype.Name = "l_certtype";
            this.l_certtype.Size = new System.Drawing.Size(112, 15);
            this.l_certtype.TabIndex = 17;
            this.l_certtype.Text = "提货人证件类型";
            // 
            // t__transactor
            // 
            this.t__transactor.Location = new System.Drawing.Point(91, 11);
            this.t__transactor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.t__transactor.Name = "t__transactor";
            this.t__transactor.Size = new System.Drawing.Size(196, 25);
            this.t__transactor.TabIndex = 0;
            // 
            // l_transactor
            // 
            this.l_transactor.AutoSize = true;
            this.l_transactor.ForeColor = System.Drawing.Color.DimGray;
            this.l_transactor.Location = new System.Drawing.Point(9, 15);
            this.l_transactor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.l_transactor.Name = "l_transactor";
            this.l_transactor.Size = new System.Drawing.Size(52, 15);
            this.l_transactor.TabIndex = 15;
            this.l_transactor.Text = "提货人";
            // 
            // t_outstorage_pwd
            // 
            this.t_outstorage_pwd.Location = new System.Drawing.Point(91, 45);
            this.t_outstorage_pwd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.t_outstorage_pwd.MaxLength = 16;
            this.t_outstorage_pwd.Name = "t_outstorage_pwd";
            this.t_outstorage_pwd.PasswordChar = '*';
            this.t_outstorage_pwd.Size = new System.Drawing.Size(196, 25);
            this.t_outstorage_pwd.TabIndex = 3;
            // 
            // l_outstorage_pwd
            // 
            this.l_outstorage_pwd.AutoSize = true;
            this.l_outstorage_pwd.ForeColor = System.Drawing.Color.DimGray;
            this.l_outstorage_pwd.Location = new System.Drawing.Point(12, 49);
            this.l_outstorage_pwd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.l_outstorage_pwd.Name = "l_outstorage_pwd";
            this.l_outstorage_pwd.Size = new System.Drawing.Size(67, 15);
            this.l_outstorage_pwd.TabIndex = 13;
            this.l_outstorage_pwd.Text = "提货密码";
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // OutStorageApplyForm
            // 
            this.AcceptButton = this.b_submit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(859, 515);
            this.Controls.Add(this.p_center);
            this.Controls.Add(this.p_bottom);
            this.Controls.Add(this.p_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutStorageApplyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "出库申请";
            this.p_top.ResumeLayout(false);
            this.p_top.PerformLayout();
            this.p_bottom.ResumeLayout(false);
            this.p_center.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
