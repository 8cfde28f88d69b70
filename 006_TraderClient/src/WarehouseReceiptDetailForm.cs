/*
 * Shows the detail rows of one warehouse receipt as a local RDLC report. On load, the form
 * connects its own message client under an identity built from its window handle. It then sends
 * request 13002 with the trader's id and the receipt id. The reply arrives through the client's
 * event and is marshalled to the UI thread. MsgResponse sets the report parameters from the values
 * given to the constructor, copies the returned rows into the report's table and refreshes the
 * viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.message;
using GarriRel.library;
using Microsoft.Reporting.WinForms;

namespace TraderClient
{
    public partial class WarehouseReceiptDetailForm : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Created along with the form but only connected in OnLoad; replies addressed to
        /// m_szIdentity come back through MessageReceived.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// Set in OnLoad and used as the Sender of the request, so the service's reply is routed
        /// back to this form.
        /// </summary>
        string m_szIdentity = string.Empty;
        private object m_rpid;
        private String m_rpcode;
        private String m_contractname;
        private String m_rptime;
        private String m_drcode;
        private String m_drname;

        /// <summary>
        /// Only stores the header values; nothing is requested until OnLoad. rptime must be text
        /// DateTime.Parse accepts, or InitReportParam logs the error and sets no parameters.
        /// </summary>
        public WarehouseReceiptDetailForm(object rpid, String drcode, String drname, String rpcode, String contractname, String rptime)
        {
            InitializeComponent();
            m_rpid = rpid;
            m_rpcode = rpcode;
            m_contractname = contractname;
            m_rptime = rptime;
            m_drcode = drcode;
            m_drname = drname;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);         
            SetLanguage();
            SetFormStyle();
            // Reading Handle creates the window handle if needed, and including it keeps the
            // identity distinct between two open instances of this form.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            // The handler is attached and the client connected before RefreshData sends the
            // request, so the reply has a listener when it comes back.
            m_oMessageClient.Connect(HSMessageServer.ServerSite);
            RefreshData(m_rpid);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Disposed after the base close handling, so the client stays usable for the whole
            // time the form is open.
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        #region 多语言
        public void SetLanguage()
        {
        }
        #endregion

        #region IFormSetting 成员
        public void SetFormStyle()
        {
            // Double buffering with all painting in WM_PAINT reduces flicker when the form
            // redraws.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
        }
        #endregion

        #region message

        /// <summary>
        /// May run on the client's thread, so BeginInvoke queues MsgResponse on the UI thread
        /// without blocking. If the handle is not yet created, the message is dropped. If Annex is
        /// not an HSMessageStruct, msg is null and MsgResponse logs the resulting exception.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse messageResponse = new GlobalInfo.Del_MessageResponse(this.MsgResponse);

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(messageResponse, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex); 
            }
        }
        /// <summary>
        /// Only message 13002 with a Success type is acted on; every other id or type is ignored.
        /// Parameters are set and the table bound first, then the rows are filled into that same
        /// table before the final refresh.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {              
                int iMsgId = msg.MsgId;  
                switch(iMsgId)
                {                    
                    case 13002: 
                        if (msg.MsgType == enHSMessageType.Success)
                        { 
                            DataTable data1 = msg.Content as DataTable;   

                            InitReportParam(m_drcode, m_drname, m_rpcode.ToString(), m_rptime);

                            InitWarehouseReceiptDetail(data1);
                            this.rv_view.RefreshReport();
                        }
                        break;                  
                }  
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private DataTable m_dtWarehouseReceiptDetail =  null;
        /// <summary>
        /// Built on first use, or again whenever the field is null or has no columns, with ten
        /// columns, three of them Decimal. Afterwards the same instance is returned, so rows added
        /// by each call accumulate in it.
        /// </summary>
        private DataTable WarehouseReceiptDetailTable
        {
            get 
            { 
                if (m_dtWarehouseReceiptDetail != null && m_dtWarehouseReceiptDetail.Columns.Count > 0)
                {
                    return m_dtWarehouseReceiptDetail;
                }
                else
                {
                    m_dtWarehouseReceiptDetail = new DataTable();
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_ctname);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_bnid);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_bncode);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_dan);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_san);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_brand);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_wghtsd, typeof(Decimal));
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_wght, typeof(Decimal));
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_qly, typeof(Decimal));
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_indexno);
                    return m_dtWarehouseReceiptDetail;
                }
            }
            set { m_dtWarehouseReceiptDetail = value; }
        }

        private void InitReportParam(String dealercode, String dealername, String rpcode, String rptime)
        {
            try
            { 

                ReportParameter dealercodeparam = new ReportParameter("dealercode", dealercode);
                ReportParameter dealernameparam = new ReportParameter("dealername", dealername);
                ReportParameter rpcodeparam = new ReportParameter("rpcode", rpcode);
                // The time is parsed and reformatted into a Chinese year-month-day pattern. A
                // parse failure jumps to the catch, so neither parameters nor the data source are
                // set.
                DateTime dtime = DateTime.Parse(rptime.ToString());
                ReportParameter rptimeparam = new ReportParameter("rptime", dtime.ToString("yyyy年MM月dd日"));
                rv_view.LocalReport.SetParameters(new ReportParameter[] { dealercodeparam, dealernameparam, rpcodeparam,  rptimeparam});

                // The data source name has to match the dataset name in the embedded report
                // definition, or the report finds no data for it.
                rv_view.LocalReport.DataSources.Add(new ReportDataSource(@"WarehouseReceiptDataSet_dtWarehouseReceipt", WarehouseReceiptDetailTable));
                this.rv_view.RefreshReport();

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void InitWarehouseReceiptDetail(DataTable dt)
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Select with no filter returns all rows in their current order.
                    DataRow[] rows = dt.Select();
                    if (rows != null && rows.Length > 0)
                    {
                        int indexno = 0;
                        foreach (DataRow dr in rows)
                        {
                            DataRow newrow = WarehouseReceiptDetailTable.NewRow();

                            newrow[MyKeys.WarehouseReceiptDetail_res_ctname] = m_contractname;
                            newrow[MyKeys.WarehouseReceiptDetail_res_bnid] = dr[MyKeys.WarehouseReceiptDetail_res_bnid];
                            newrow[MyKeys.WarehouseReceiptDetail_res_bncode] = dr[MyKeys.WarehouseReceiptDetail_res_bncode];
                            newrow[MyKeys.WarehouseReceiptDetail_res_dan] = dr[MyKeys.WarehouseReceiptDetail_res_dan];
                            newrow[MyKeys.WarehouseReceiptDetail_res_san] = dr[MyKeys.WarehouseReceiptDetail_res_san];
                            newrow[MyKeys.WarehouseReceiptDetail_res_brand] = dr[MyKeys.WarehouseReceiptDetail_res_brand];
                            newrow[MyKeys.WarehouseReceiptDetail_res_wghtsd] = dr[MyKeys.WarehouseReceiptDetail_res_wghtsd];
                            newrow[MyKeys.WarehouseReceiptDetail_res_wght] = dr[MyKeys.WarehouseReceiptDetail_res_wght];
                            // A 1-based running number in reply order: the first row gets 1, the
                            // second 2.
                            newrow[MyKeys.WarehouseReceiptDetail_res_indexno] = ++indexno;
                            // Quality is read as text, parsed and multiplied by 100, e.g. 0.95
                            // becomes 95.00. A value that does not parse, such as DBNull giving an
                            // empty string, throws: rows already added stay, and the remaining
                            // rows and the data source binding below are skipped.
                            Decimal bl = Decimal.Parse(dr[MyKeys.WarehouseReceiptDetail_res_qly].ToString());
                            newrow[MyKeys.WarehouseReceiptDetail_res_qly] = bl * 100;

                            WarehouseReceiptDetailTable.Rows.Add(newrow);
                        }
                        // Reached only when the reply had rows; it binds the same table object
                        // that InitReportParam already bound.
                        rv_view.LocalReport.DataSources.Add(new ReportDataSource(@"WarehouseReceiptDataSet_dtWarehouseReceipt", WarehouseReceiptDetailTable));
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void RefreshData(object rpid)
        {
            try
            {
                HSMessageStruct msg = new HSMessageStruct();
                // 13002 is the same id MsgResponse switches on; the other two values fill the
                // remaining slots of the shared format string.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 13002, 1, GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> param = new Dictionary<string, object>();
                // Sends the logged-in trader's id together with the receipt id exactly as passed
                // to the constructor.
                param.Add(MyKeys.WarehouseReceiptDetail_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                param.Add(MyKeys.WarehouseReceiptDetail_req_rpids, rpid);
                msg.Content = param;

                // Fire-and-forget: the result arrives later through Message_MessageReceived, and a
                // failure here is only logged, leaving the report empty.
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

    }
}
