/*
 * Shows a dialog where the user enters city, contact name, phone and remarks for a delivery, then
 * sends them over the message client. On load the form gets a per-window identity and subscribes
 * to a system message filter. It then sets its title from EditDeliveryType, fills the contract and
 * quantity labels from DeliveryInfo, and fades in using the timer. Clicking submit sends message
 * 12205 and disables the button. The reply comes through the MessageReceived event and is passed
 * to MsgResponse with BeginInvoke. MsgResponse either confirms and closes or shows the error and
 * enables submit again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TraderClient
{
    public partial class Delivery_EditForm : GarriRel.tool.HSVistaForm, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// InitData picks the window title from this value; any value other than the three it
        /// checks keeps the designer title.
        /// </summary>
        private enEditDeliveryType m_enEditDeliveryType;

        public enEditDeliveryType EditDeliveryType
        {
            get { return m_enEditDeliveryType; }
            set { m_enEditDeliveryType = value; }
        }

        private DeliveryInfo m_oDeliveryInfo;
        public DeliveryInfo DeliveryInfo
        {
            get { return m_oDeliveryInfo; }
            set { m_oDeliveryInfo = value; }
        }

        private GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();
        private string m_szIdentity = String.Empty;

        public Delivery_EditForm()
        {
            InitializeComponent();
        }

        private void Delivery_EditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Joining the type string with the window handle gives each open instance its own
                // identity, which is also used as the Sender of the submit message; the handle
                // exists here because Load runs after it is created.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<GarriRel.message.MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);
                // MsgResponse acts on MsgId 22 only for System_Exit, where it closes the form.
                string szFilter = String.Format(GlobalInfo.g_MsgFormat_Post, 22, 7);
                m_oMessageClient.Subscibe(szFilter);
                SetLanguage();
                SetFormStyle();
                InitData();
                // Opacity starts at zero so that timer_show_Tick can fade the window in from
                // invisible.
                this.Opacity = 0.0f;
                timer_show.Interval = 100;
                timer_show.Start();

                tb_city.Focus();
            }
            catch (Exception ex)
            {
                // If any setup step throws, the client is disposed, the error is logged and the
                // form closes instead of staying open half-initialised.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
                this.Close();
            }
        }

        private void Delivery_EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close path, including a close from MsgResponse or the Escape key.
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        private void InitData()
        {
            try
            {
                if (EditDeliveryType == enEditDeliveryType.CangKu_TiHuo)
                {
                    this.Text = "平台提货";
                }
                else if (EditDeliveryType == enEditDeliveryType.DianPu_TiHuo)
                {
                    this.Text = "店铺提货";
                }
                else if (EditDeliveryType == enEditDeliveryType.DianPu_JiaoHuo)
                {
                    this.Text = "店铺交货";
                }

                // When DeliveryInfo is null, both value labels stay empty; when the lookup by
                // contract id and trade-rival id finds nothing, only the contract label stays
                // empty.
                if (this.DeliveryInfo != null)
                {
                    ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(this.DeliveryInfo.m_lContractId, this.DeliveryInfo.m_lTradeRivalFid);
                    if (oContractInfo != null)
                    {
                        l_contract_value.Text = oContractInfo.m_szName;
                    }

                    l_count_value.Text = GlobalInfo.FormatQtyByBuyOrSell(this.DeliveryInfo.m_iBSType, this.DeliveryInfo.m_dbQty.ToString());
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                // Controls may only be touched on the thread that owns the form, so the message is
                // queued to MsgResponse; it is dropped when no window handle exists.
                GarriRel.library.HSMessageStruct oMessage = (GarriRel.library.HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse MsgDelegate = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated == true)
                    this.BeginInvoke(MsgDelegate, oMessage);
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
                // 12205 is the reply to the request built in b_ok_Click.
                switch (msg.MsgId)
                {
                    case 22:
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.System_Exit)
                            {
                                this.Close();
                            }
                        }
                        break;
                    case 12205:
                        {
                            if (msg.MsgType == GarriRel.library.enHSMessageType.Delivery_Submit_Response)
                            {
                                GarriRel.tool.HSMessageBox.Instance().ShowDialog("提交成功!");
                                this.Close();
                            }
                            else
                            {
                                // If the reply is not the success type and its content is not an
                                // ErrMsg, no box is shown, but submit is still enabled again.
                                ErrMsg oErrMsg = msg.Content as ErrMsg;
                                if (oErrMsg != null)
                                {
                                    GarriRel.tool.HSMessageBox.Instance().ShowDialog(oErrMsg.FormatErrMessage);
                                }
                            }
                            // Submit is enabled again after either outcome, so the user can retry
                            // after an error.
                            b_ok.Enabled = true;
                        }
                        break;
                    default:
                        {
                        }
                        break;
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
            this.SetMinMaxHide();
            this.Icon = GlobalInfo.CustomerMainIcon;
            this.VistaBackColor = GlobalInfo.g_cVistaFormColor;
        }

        private void timer_show_Tick(object sender, EventArgs e)
        {
            // The first tick, at 100 ms, raises opacity from 0 to 0.5 and cuts the interval to 10
            // ms; later ticks add 0.1 (0.6, 0.7 … about 1.0); the final tick sets exactly 1 and
            // stops the timer.
            if (this.Opacity < 0.5)
            {
                this.Opacity += 0.5;
                timer_show.Interval = 10;
            }
            else if (this.Opacity < 1)
            {
                this.Opacity += 0.1;
            }
            else
            {
                this.Opacity = 1;
                timer_show.Stop();
            }
        }

        private void b_ok_Click(object sender, EventArgs e)
        {
            try
            {
                GarriRel.library.HSMessageStruct oMessage = new GarriRel.library.HSMessageStruct();
                // The sign combines id 12205, 1 and the global g_iMsgQuantity, and the request
                // goes to the business service identity.
                oMessage.Sign = String.Format(GlobalInfo.g_MsgFormat, 12205, 1, GlobalInfo.g_iMsgQuantity);
                oMessage.Sender = m_szIdentity;
                oMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> oContent = new Dictionary<string, object>();
                oContent.Add(MyKeys.Delivery_fid, this.DeliveryInfo.m_lFid);
                oContent.Add(MyKeys.Delivery_cfid, this.DeliveryInfo.m_lTradeRivalFid);
                oContent.Add(MyKeys.Delivery_orid, this.DeliveryInfo.m_lHoldOrderId);
                oContent.Add(MyKeys.Delivery_ctid, this.DeliveryInfo.m_lContractId);
                oContent.Add(MyKeys.Delivery_bsflag, this.DeliveryInfo.m_iBSType);
                oContent.Add(MyKeys.Delivery_dymode, this.DeliveryInfo.m_iDeliveryType);
                oContent.Add(MyKeys.Delivery_qty, this.DeliveryInfo.m_dbQty);
                // The four text fields are sent as typed, limited only by the designer's MaxLength
                // of 20 characters each and 100 for the remarks.
                oContent.Add(MyKeys.Delivery_city, tb_city.Text);
                oContent.Add(MyKeys.Delivery_name, tb_name.Text);
                oContent.Add(MyKeys.Delivery_tel, tb_phone.Text);
                oContent.Add(MyKeys.Delivery_descript, rtb_descript.Text);
                oMessage.Content = oContent;
                m_oMessageClient.Notify(oMessage.Receiver, oMessage.oMessageDocument);
                // The button stays disabled until MsgResponse handles the 12205 reply, which
                // blocks a second submit; if Notify or any earlier step throws, it stays enabled
                // and the failure box appears.
                b_ok.Enabled = false;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                GarriRel.tool.HSMessageBox.Instance().ShowDialog("提交失败!");
            }
        }

        private void Delivery_EditForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; KeyPreview lets the form receive it even while a text box
            // has focus.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }
    }
}
