/*
 * Lets the user file a delivery application against contracts they hold on the buy side, then
 * sends it to the business service as a message. OnLoad calls InitParams first, because that sets
 * the message identity and subscriptions that later requests depend on. It then fills the contract
 * and warehouse combos from global tables and asks the service for fresh warehouse data behind an
 * overlay. Replies arrive on the message client and are queued onto the UI thread, where
 * MsgResponse dispatches them by message id. dir_ContractBuyHold and m_SelectedContract tie the
 * contract combo to the quantity range and to the posted request, and the timer with pb_status
 * acts as the submit timeout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    public partial class Out_Storage_FormEdit : HSVistaForm, IFormSetting, IMessageDeal
    {
        #region 窗体变量

        /// <summary>
        /// Number of timer ticks to wait for a submit reply. It becomes pb_status.Maximum, and with
        /// the 1000 ms timer interval that is roughly 120 seconds before the timeout message shows.
        /// </summary>
        private int m_CommitWaitTime = 120;                                               //提交交收申请等待时长

        /// <summary>
        /// Owns this form's connection to the message server, and both sends requests and raises
        /// replies for this window.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();                 //消息客户端对象
        /// <summary>
        /// Set in InitParams and used as Sender on every request, so it must be set before any
        /// request is built.
        /// </summary>
        private string m_szIdentity = string.Empty;                                       //身份标识
        /// <summary>
        /// Maps contract id to the summed quantity of every buy-side hold row for that contract.
        /// InitQty reads it to bound the quantity spinner.
        /// </summary>
        private Dictionary<long, decimal> dir_ContractBuyHold = new Dictionary<long, decimal>();//最新的交易商品持仓字典
        /// <summary>
        /// Created in OnLoad before RefreshWareHouseData, which shows the overlay. MsgResponse
        /// hides it when the warehouse reply arrives.
        /// </summary>
        private OpaqueCommand m_Opaquecommand;                                            //透明蒙板
        /// <summary>
        /// Set by the constructor to preselect a contract, replaced on each combo change, and read
        /// by GetPostDir for the contract id.
        /// </summary>
        private ContractInfo m_SelectedContract;
        #endregion

        /// <summary>
        /// 交收申请界面构造函数
        /// </summary>
        public Out_Storage_FormEdit()
        {
            // Plain constructor; no contract is preselected, so the contract combo starts with no
            // selection.
            InitializeComponent();
        }


        /// <summary>
        /// 交收申请界面构造函数
        /// </summary>
        /// <param name="selectedContractInfo">选择的商品信息</param>
        public Out_Storage_FormEdit(ContractInfo selectedContractInfo)
        {
            // Builds the controls first; the stored contract is applied later by InitContract
            // during OnLoad.
            InitializeComponent();

            m_SelectedContract = selectedContractInfo;
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitParams()
        {
            //标识设置
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            // The identity combines the form's type name and its window handle, so each open
            // instance gets its own address; reading Handle requires the handle to exist, which
            // holds once OnLoad runs.
            m_oMessageClient.Identity = m_szIdentity;
            //接受订阅消息
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            // The handler is attached before connecting so incoming messages reach
            // Message_MessageReceived.
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            // Subscribing to the account-info post lets MsgResponse rebuild the contract list when
            // holdings change.
            string postOut = string.Format(GlobalInfo.g_MsgFormat_Post, GlobalInfo.EnServiceId.DataService, GlobalInfo.EnChildMessageId.AccountInfo);
            m_oMessageClient.Subscibe(postOut);

        }
        #region 窗体参数
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Base load runs first so the form is fully set up before the message client uses the
            // window handle.
            base.OnLoad(e);

            // Must precede RefreshWareHouseData, because that request uses m_szIdentity as its
            // Sender.
            InitParams();

            // Contracts are filled before warehouses; choosing a contract triggers InitQty through
            // the combo's change handler.
            InitContract();
            InitWareHouse();

            SetLanguage();

            SetFormStyle();

            //设置是否保存手机号
            chk_savephone.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOutStorageSavePhone;
            // The saved number is filled in only when the save flag is set and a number is stored;
            // otherwise the box stays empty.
            if (!string.IsNullOrEmpty(GlobalInfo.g_szPhoneNo) && chk_savephone.Checked)
            {
                t_telephone.Text = GlobalInfo.g_szPhoneNo;
            }

            // The overlay object must exist before RefreshWareHouseData calls ShowOpaqueLayer on
            // it.
            m_Opaquecommand = new OpaqueCommand();
            // Sends the warehouse request and blocks the panel until the reply arrives in
            // MsgResponse.
            RefreshWareHouseData();
        }

        /// <summary>
        /// 初始化仓库
        /// </summary>
        private void InitWareHouse()
        {
            // When the global table is null, the combo keeps whatever it already had.
            if (GlobalInfo.g_dtWareHouse != null)
            {
                Dictionary<int, string> dirwareHouse = new Dictionary<int, string>();
                // Select() with no filter returns every row of the table.
                DataRow[] drs = GlobalInfo.g_dtWareHouse.Select();
                if (drs != null && drs.Length > 0)
                {
                    int warehouseId = 0;
                    string warehouseName;

                    foreach (DataRow dr in drs)
                    {
                        warehouseId = 0;
                        // Rows whose id is not an integer are skipped. Ids must be unique, because
                        // Dictionary.Add throws on a duplicate key.
                        if (int.TryParse(dr[MyKeys.WareHouse_id].ToString(), out warehouseId))
                        {
                            warehouseName = dr[MyKeys.WareHouse_name].ToString();
                            dirwareHouse.Add(warehouseId, warehouseName);
                        }
                    }
                }

                // The dictionary is bound through a BindingSource. Each entry shows its Value (the
                // name) and yields its Key (the id) as SelectedValue, which GetPostDir posts.
                if (dirwareHouse != null && dirwareHouse.Count > 0)
                {
                    BindingSource bs = new BindingSource();
                    bs.DataSource = dirwareHouse;

                    ccb_warehouse.DisplayMember = "Value";
                    ccb_warehouse.ValueMember = "Key";
                    ccb_warehouse.DataSource = bs;
                    // The first warehouse is preselected, so ValidateForm only rejects the
                    // warehouse when the list was empty.
                    ccb_warehouse.SelectedIndex = 0;
                }
                else
                {
                    // With no warehouses, clearing the source leaves SelectedValue null, which
                    // ValidateForm reports.
                    ccb_warehouse.DataSource = null;
                }
            }
        }

        /// <summary>
        /// 初始化交易商品
        /// </summary>
        private void InitContract()
        {
            // The holdings map is rebuilt from scratch on each call, including the call made after
            // each account-info update.
            dir_ContractBuyHold.Clear();

            Dictionary<long, string> dirContract = new Dictionary<long, string>();
            if (GlobalInfo.g_oContractList != null && GlobalInfo.g_dtHoldOrder != null
                && GlobalInfo.g_dtHoldOrder.Rows.Count > 0)
            {
                // Every hold row is scanned. A row counts only if its contract id parses, the
                // contract exists in the global list, and its buy/sell flag parses to 1.
                DataRow[] drHold = GlobalInfo.g_dtHoldOrder.Select();

                long contractId;
                ContractInfo cinfo;
                Decimal qty;
                int bsflag;
                foreach (DataRow dr in drHold)
                {
                    contractId = -1;
                    if (long.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out contractId))
                    {
                        // Rows for contracts missing from the global contract list are ignored.
                        cinfo = GlobalInfo.g_oContractList.GetLock(contractId);
                        if (cinfo != null)
                        {
                            bsflag = -1;
                            if (int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out bsflag))
                            {
                                if (bsflag == 1)
                                {
                                    qty = -1;
                                    Decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out qty);
                                    if (qty != -1)
                                    {
                                        if (!dirContract.ContainsKey(contractId))
                                        {
                                            dirContract.Add(contractId, cinfo.m_szName);
                                        }

                                        // Rows for the same contract are summed. For example, rows
                                        // of 3 and 4 for contract 7 give one combo entry and a
                                        // held quantity of 7.
                                        if (!dir_ContractBuyHold.ContainsKey(contractId))
                                        {
                                            dir_ContractBuyHold.Add(contractId, qty);
                                        }
                                        else
                                        {
                                            qty = dir_ContractBuyHold[contractId] + qty;
                                            dir_ContractBuyHold[contractId] = qty;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (dirContract.Count > 0)
            {
                // The change handler is detached while binding, so assigning DataSource and
                // clearing the selection does not run InitQty.
                ccb_contact.SelectedIndexChanged -= ccb_contact_SelectedIndexChanged;

                BindingSource bs = new BindingSource();
                bs.DataSource = dirContract;

                ccb_contact.DisplayMember = "Value";
                ccb_contact.ValueMember = "Key";
                ccb_contact.DataSource = bs;
                // No contract is selected after binding, so the quantity range is not set until
                // the user or the preselection picks one.
                ccb_contact.SelectedIndex = -1;

                // The handler is reattached before the preselection below, so setting
                // SelectedValue runs InitQty for the contract passed to the constructor.
                ccb_contact.SelectedIndexChanged += ccb_contact_SelectedIndexChanged;
                if (dirContract != null && dirContract.Count > 0 && m_SelectedContract!=null)
                {
                    ccb_contact.SelectedValue = m_SelectedContract.m_lId;
                }
            }
            else
                ccb_contact.Items.Clear();
        }

        /// <summary>
        /// 初始化交收数量
        /// </summary>
        /// <param name="cinfo"></param>
        private void InitQty(ContractInfo cinfo)
        {
            // Quantities are whole units stepped by 1.
            nud_puqty.DecimalPlaces = 0;
            nud_puqty.Increment = 1;

            // Reads the summed buy-side holding. If the contract has no entry, this throws, and
            // ccb_contact_SelectedIndexChanged logs the exception.
            decimal qty = dir_ContractBuyHold[cinfo.m_lId];
            nud_puqty.Maximum = qty;
            // The spinner starts at the full holding. For example, a holding of 5 gives Maximum 5,
            // Value 5 and the label "[1-5]".
            nud_puqty.Value = nud_puqty.Maximum;
            l_qtydescript.Text = string.Format("可选范围:[{0}-{1}]", nud_puqty.Maximum > 0 ? 1 : 0, nud_puqty.Maximum);

            // Minimum is set last, so the value already lies in range. A holding of 0 gives
            // Minimum 0, Maximum 0 and "[0-0]", and ValidateForm then rejects the zero quantity.
            nud_puqty.Minimum = nud_puqty.Maximum > 0 ? 1 : 0;
        }

        /// <summary>
        /// 获取日期的开始或结束时间
        /// </summary>
        /// <param name="dtp"></param>
        /// <param name="isFirst"></param>
        /// <returns></returns>
        private DateTime GetDtpValue(DateTimePicker dtp, bool isFirst)
        {
            // Returned unchanged when no picker is supplied.
            DateTime retdate = DateTime.MinValue;

            if (dtp != null)
            {
                DateTime dtBegin;
                DateTime dtEnd;

                DateTime date = dtp.Value;

                // Formatting and reparsing strips the time, giving midnight of the picked day. The
                // end value is one second before the next midnight, which is 23:59:59 of the same
                // day.
                dtBegin = DateTime.Parse(date.ToString("yyyy-MM-dd"));
                dtEnd = dtBegin.AddDays(1).AddSeconds(-1);

                if (isFirst)
                    retdate = dtBegin;
                else
                    retdate = dtEnd;
            }

            return retdate;
        }

        /// <summary>
        /// 刷新交收仓库
        /// </summary>
        private void RefreshWareHouseData()
        {
            // Any exception while building or sending is logged. Because the overlay call comes
            // after Notify, a failed send never shows the overlay.
            try
            {
                HSMessageStruct request = new HSMessageStruct();
                request.Sign = string.Format(GlobalInfo.g_MsgFormat, GlobalInfo.EnMsgId.OutStorage_WareHouse_INFO_REQ,
                    (int)GlobalInfo.EnBizMsgType.BizMsg_Req, GlobalInfo.g_iMsgQuantity);
                request.Sender = m_szIdentity;
                Dictionary<string, object> dir_WareHouseid = new Dictionary<string, object>();
                // The request carries -1 as the warehouse id parameter.
                dir_WareHouseid.Add(MyKeys.WareHouse_req_whid, -1);

                request.Content = dir_WareHouseid;
                request.Receiver = Program.g_BizComm.ServiceIdentity;
                // The request goes to the business service identity. The reply comes back through
                // Message_MessageReceived as OutStorage_WareHouse_INFO_REQ.
                m_oMessageClient.Notify(request.Receiver, request.oMessageDocument);

                // Dims and blocks p_content until MsgResponse handles the warehouse reply and
                // hides the layer.
                m_Opaquecommand.ShowOpaqueLayer(p_content, 80, Color.Black, true);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 获取请求的字典
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, object> GetPostDir()
        {
            Dictionary<string, object> dir_Post = new Dictionary<string, object>();

            // Builds the apply request from the logged-in trader's id, the selected contract, the
            // warehouse, the quantity and the phone number.
            dir_Post.Add(MyKeys.OutStorage_Apply_fid, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            dir_Post.Add(MyKeys.OutStorage_Apply_ctid, m_SelectedContract.m_lId);
            dir_Post.Add(MyKeys.OutStorage_Apply_whid, ccb_warehouse.SelectedValue);
            dir_Post.Add(MyKeys.OutStorage_Apply_qty, nud_puqty.Value);
            // Remarks are sent only when non-empty, trimmed; the phone number is always sent,
            // trimmed.
            if (!string.IsNullOrEmpty(rt_remarks.Text))
            {
                dir_Post.Add(MyKeys.OutStorage_Apply_remark, rt_remarks.Text.Trim());
            }
            dir_Post.Add(MyKeys.OutStorage_Apply_tel, t_telephone.Text.Trim());

            return dir_Post;
        }

        /// <summary>
        /// 验证表单
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool ValidateForm(out string errorMsg)
        {
            // Checks run in the order of the form's fields. The first failure sets the message,
            // moves focus to that control and stops.
            errorMsg = string.Empty;

            if (ccb_contact.SelectedValue == null)
            {
                errorMsg = "商品名称不能够为空！";
                ccb_contact.Focus();

                return false;
            }

            if (ccb_warehouse.SelectedValue == null)
            {
                errorMsg = "交收仓库不能够为空！";
                ccb_warehouse.Focus();

                return false;
            }

            // Catches a holding of 0, where InitQty allowed the spinner to reach 0.
            if (nud_puqty.Value <= 0)
            {
                errorMsg = "交收数量必须大于0！";
                nud_puqty.Focus();

                return false;
            }

            // The phone number is checked after trimming, so a number made of only spaces is
            // rejected. Remarks are optional and not checked.
            if (string.IsNullOrEmpty(t_telephone.Text.Trim()))
            {
                errorMsg = "电话号码不能够为空！";
                t_telephone.Focus();

                return false;
            }

            return true;
        }

        #endregion

        #region 线程方法
        /// <summary>
        /// 消息接收函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Reads the payload. Any exception here is logged rather than raised to the
                // message client.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);

                // BeginInvoke queues MsgResponse onto the form's UI thread without waiting. Before
                // the handle exists, or after it is destroyed, the message is dropped.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del, new object[] { msg });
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
                // Dispatches on message id. Ids not listed are ignored.
                switch (msg.MsgId)
                {
                    case GlobalInfo.EnMsgId.OutStorage_WareHouse_INFO_REQ:
                        {
                            // Rebuilds the warehouse combo from the global table, not from the
                            // message content, and then removes the overlay.
                            InitWareHouse();
                            m_Opaquecommand.HideOpaqueLayer();
                        }
                        break;
                    case GlobalInfo.EnMsgId.OutStorage_APPLY_REQ:
                        {
                            // A reply ends the wait: the timeout timer, spinner and progress bar
                            // stop, and the button is re-enabled whether the submit succeeded or
                            // failed.
                            timer.Stop();
                            hsLoadingCircl.Active = false;
                            hsLoadingCircl.Visible = false;
                            pb_status.Visible = false;
                            l_errnotice.Visible = true;
                            b_ok.Enabled = true;
                            //保存设置

                            GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOutStorageSavePhone = chk_savephone.Checked;

                            // The save-phone choice is written to a per-service user.xml under the
                            // domain path. The folder name joins the selected service's name and
                            // id.
                            string path = String.Format(@"{0}\userconfig\{1}_{2}\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName,
                                                                                GlobalInfo.g_oCurSelService.m_lId);
                            UserSystemInfoXml.Instance().UpdateUserSystemInfo(path, GlobalInfo.g_oAccountLocalSystemInfo);

                            // The phone number is stored globally only when saving is ticked and
                            // the box is not empty. OnLoad refills the box from it next time.
                            if (chk_savephone.Checked&&!string.IsNullOrEmpty(t_telephone.Text))
                            {
                                GlobalInfo.g_szPhoneNo = t_telephone.Text.Trim();
                                MySystemXml.Instance().UpdateSystem();
                            }
                            // A Post-type reply counts as success, and its result code is shown as
                            // the application number. Any other type is treated as an error, whose
                            // text comes from an ErrMsg payload when one is present.
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Post)
                            {
                                Dictionary<string, object> retDir = msg.Content as Dictionary<string, object>;

                                string retcode = null;
                                if (retDir != null && retDir.ContainsKey(MyKeys.OutStorage_Query_res_code))
                                {
                                    retcode = retDir[MyKeys.OutStorage_Query_res_code].ToString();
                                }
                                l_errnotice.Text = "交收申请提交成功!";

                                HSMessageBox.Instance().ShowDialog((string.Format("交收单号:{0}\r\n",retcode) + "交收申请提交成功!"), "提示消息");

                                InitContract();
                                // Setting DialogResult closes the form when it was shown modally.
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                ErrMsg errMsg = msg.Content as ErrMsg;
                                if (errMsg != null)
                                {
                                    l_errnotice.Text = errMsg.FormatErrMessage;
                                }
                                else
                                {
                                    l_errnotice.Text = "交收申请提交失败,未知异常!";
                                }
                            }
                        }
                        break;
                    case GlobalInfo.EnMsgId.DataService_AccountInfo_REQ:
                        {
                            // An account-info post refreshes the held contracts and their
                            // quantities.
                            InitContract();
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

        #region 接口实现
        /// <summary>
        /// 定义语言
        /// </summary>
        public void SetLanguage()
        {
        }
        /// <summary>
        /// 设置窗体样式
        /// </summary>
        public void SetFormStyle()
        {
            //双缓冲
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Loads the form icon from the shared picture store by key.
            this.Icon = Program.g_Picture.GetIcon("fico_openorder");

            //渐变色
            VistaBackColor = GlobalInfo.g_cVistaFormColor;

            //隐藏最小最大按钮
            SetMinMaxHide();
        }
        #endregion

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls do. Character 27 is Escape,
        /// and it closes the dialog as Cancel.
        /// </summary>
        private void Out_Storage_FormEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
                this.DialogResult = DialogResult.Cancel;
        }



        #region 控件事务

        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each 1-second tick adds Step (1). Starting from 1, the bar reaches Maximum after 119
            // ticks, and the following tick shows the timeout.
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value = pb_status.Value + pb_status.Step;
            }
            else
            {
                // The timeout restores the same controls that a reply would, so the user can
                // resubmit.
                timer.Stop();
                hsLoadingCircl.Active = false;
                hsLoadingCircl.Visible = false;
                pb_status.Visible = false;

                l_errnotice.Visible = true;
                l_errnotice.Text = "提交交收申请超时,请重试!";

                b_ok.Enabled = true;
            }
        }

        /// <summary>
        /// 物品选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ccb_contact_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                long contractId = -1;
                // Runs after the binding in InitContract and on user changes. SelectedValue is the
                // contract id because ValueMember is "Key".
                if (long.TryParse(ccb_contact.SelectedValue.ToString(), out contractId))
                {
                    // The selection is re-read from the global contract list, so GetPostDir posts
                    // this contract's id.
                    m_SelectedContract = GlobalInfo.g_oContractList.GetLock(contractId);
                    InitQty(m_SelectedContract);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
     

        /// <summary>
        /// 电话输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void t_telephone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits and backspace (character 8). The designer also caps the box at 11
            // characters.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Steps: validate, require the user to accept the protocol dialog, then send the request
        /// and start the timeout.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            string errorMsg = string.Empty;
            if (!ValidateForm(out errorMsg))
            {
                HSMessageBox.Instance().ShowDialog(errorMsg, "提示信息");
                return;
            }
        

            // Cancelling or closing the protocol dialog aborts the submit before anything is sent.
            Out_StorageProtocolForm frmContactSpecSet = new Out_StorageProtocolForm();
            if (frmContactSpecSet.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The button stays disabled until a reply or the timeout re-enables it, which prevents
            // duplicate submits.
            b_ok.Enabled = false;
            bool isSend = false;
            Dictionary<string, object> dir_Post = GetPostDir();
            if (dir_Post != null)
            {
                HSMessageStruct request = new HSMessageStruct();
                request.Sign = string.Format(GlobalInfo.g_MsgFormat, GlobalInfo.EnMsgId.OutStorage_APPLY_REQ,
                    (int)GlobalInfo.EnBizMsgType.BizMsg_Req, GlobalInfo.g_iMsgQuantity);
                request.Sender = m_szIdentity;
                request.Receiver = Program.g_BizComm.ServiceIdentity;
                request.Content = dir_Post;

                // The reply returns as OutStorage_APPLY_REQ and is handled in MsgResponse.
                m_oMessageClient.Notify(request.Receiver, request.oMessageDocument);
                isSend = true;
            }
            else
            {
                l_errnotice.Visible = true;
                l_errnotice.Text = "提取界面数据异常!";
            }

            if (isSend)
            {
                l_errnotice.Text = string.Empty;
                l_errnotice.Visible = false;
                hsLoadingCircl.Visible = true;
                hsLoadingCircl.Active = true;
                // The bar counts ticks toward m_CommitWaitTime, so timer_Tick treats a full bar as
                // the timeout.
                pb_status.Maximum = m_CommitWaitTime;
                pb_status.Value = 1;
                timer.Start();
            }
            else
                b_ok.Enabled = true;
        }

        /// <summary>
        /// 交收数量改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nud_puqty_KeyUp(object sender, KeyEventArgs e)
        {
            // Reads the current spinner value after each key release.
            decimal qty = nud_puqty.Value;
        }

        #endregion
    }
}
