/*
 * Shows a read-only history of notice messages for one chosen day, read from a per-account XML
 * file. On load the form registers with the message client, subscribes to a notice-history message
 * and to login-server errors, then builds the grid schema before filling it with today's file; the
 * search button reloads it for the picker's day. A login-server error arriving through the client
 * closes the form, and closing disposes the client. The form opens transparent and a timer fades
 * it in.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using GarriRel.message;
using GarriRel.library;
using System.Drawing;

namespace TraderClient
{
    public partial class NoticeMsgHisForm : Form, IFormSetting, IMessageDeal
    {
        #region MessageDeal

        /// <summary>
        /// Per-form message client; its identity is set and it connects in the load handler, and it
        /// is disposed on closing or when loading fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// After InitView this holds only the grid's column schema; InitViewData copies it instead
        /// of filling it, so it never gets rows itself.
        /// </summary>
        DataTable m_dtViewTable = new DataTable("noticeinfo");
        DataTable m_dtDataTable = new DataTable();
        /// <summary>
        /// Folder with one XML file per day; must be set before the first InitViewData call.
        /// </summary>
        string m_szFilePath = string.Empty;

        #endregion

        #region MessageDeal

        public NoticeMsgHisForm()
        {
            InitializeComponent();
        }

        private void NoticeMsgHisForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; KeyPreview is on, so the form sees the key even while the
            // grid has focus.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }

        private void NoticeMsgHisForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The form's text plus its window handle gives an identity distinct for each open
                // instance.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Both subscription ids come from the same format with a message group and a
                // subtype; MsgResponse acts only on the login-server error.
                string szMsgId = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMessageType.ortherMsg, (int)GlobalInfo.OthenMsgType.NoticeMsgHis);
                m_oMessageClient.Subscibe(szMsgId);

                szMsgId = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMessageType.login_server, (int)enHSMessageType.error);
                m_oMessageClient.Subscibe(szMsgId);


                SetLanguage();
                SetFormStyle();

                // Layout is domain path, userconfig, service name and id joined by an underscore,
                // account, then servicemsg; files inside are named by day.
                m_szFilePath = String.Format("{0}\\userconfig\\{1}_{2}\\{3}\\servicemsg", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount);

                // InitView must run first, because InitViewData copies the schema it builds.
                InitView();
                InitViewData(DateTime.Now.ToString("yyyyMMdd"));

                // Start invisible; timer_Tick raises Opacity until the form is fully shown.
                this.Opacity = 0;
                timer.Interval = 100;
                this.timer.Start();
            }
            catch (Exception exc)
            {
                // A failure anywhere above drops the client and is only logged; the form still
                // opens.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();

                Program.g_HSLog.Write(exc);
            }
        }

        private void NoticeMsgHisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        private void InitView()
        {
            try
            {
                // Columns added by name alone are string-typed, so every value, the time included,
                // is held as text.
                m_dtViewTable = new DataTable("noticeinfo");
                m_dtViewTable.Columns.Add(MyKeys.NoticeMsg_title);
                m_dtViewTable.Columns.Add(MyKeys.NoticeMsg_descript);
                m_dtViewTable.Columns.Add(MyKeys.NoticeMsg_time);
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.NoticeMsg_title].HeaderText = "类型";
                view_main.Columns[MyKeys.NoticeMsg_descript].HeaderText = "内容";
                view_main.Columns[MyKeys.NoticeMsg_time].HeaderText = "时间";

                view_main.Columns[MyKeys.NoticeMsg_title].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.NoticeMsg_title].Width = 100;
                view_main.Columns[MyKeys.NoticeMsg_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.NoticeMsg_time].Width = 140;
                view_main.Columns[MyKeys.NoticeMsg_descript].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.NoticeMsg_descript].MinimumWidth = 200;

                view_main.Columns[MyKeys.NoticeMsg_title].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.NoticeMsg_descript].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.NoticeMsg_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;


                // Programmatic mode stops the grid from sorting by itself when a header is
                // clicked.
                view_main.Columns[MyKeys.NoticeMsg_title].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.NoticeMsg_descript].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.NoticeMsg_time].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Turned off after binding so that DataSource swaps in InitViewData reuse these
                // configured columns instead of generating new ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception exc)
            {
                Program.g_HSLog.Write(exc);
            }
        }

        private void InitViewData(string filename)
        {
            try
            {
                // Copying the schema table and clearing rows gives a fresh empty table each call;
                // a missing file leaves the grid bound to it with no rows, while an exception
                // before the binding keeps the previous source.
                DataTable dt = m_dtViewTable.Copy();
                dt.Rows.Clear();

                // The argument is the day as yyyyMMdd text and becomes that name with .xml inside
                // m_szFilePath.
                filename = string.Format("{0}\\{1}.xml", m_szFilePath, filename);
                if (File.Exists(filename))
                {
                    DataTable tempTab = m_dtViewTable.Copy();
                    // Reading into a copy of the schema keeps the file's columns matched to the
                    // three grid columns.
                    tempTab.ReadXml(filename);
                    if (tempTab != null && tempTab.Columns.Count > 0)
                    {
                        // The filter 1=1 keeps every row; ordering by the time column descending
                        // compares text, so newest comes first only when stored times sort as
                        // text.
                        DataRow[] drArr = tempTab.Select("1=1", string.Format("{0} desc", MyKeys.NoticeMsg_time));
                        foreach (DataRow dr in drArr)
                        {
                            // Rows are copied field by field into the empty table, so only the
                            // three known columns reach the grid.
                            DataRow newdr = dt.NewRow();
                            newdr[MyKeys.NoticeMsg_title] = dr[MyKeys.NoticeMsg_title];
                            newdr[MyKeys.NoticeMsg_descript] = dr[MyKeys.NoticeMsg_descript];
                            newdr[MyKeys.NoticeMsg_time] = dr[MyKeys.NoticeMsg_time];
                            dt.Rows.Add(newdr);
                        }

                    }
                }

                view_main.DataSource = dt;
                
            }
            catch (Exception exc)
            {
                Program.g_HSLog.Write(exc);
            }
        }

        #region IFormSetting 成员

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // DoubleBuffered is not public on DataGridView, so reflection sets it to reduce
            // flicker on redraw.
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view_main, true, null);  
            view_main.BackColor = GlobalInfo.g_cVistaFormColor;
            this.Icon = GlobalInfo.CustomerMainIcon;

            SetGridViewStytle();
        }

        #endregion

        /// <summary>
        /// Applies the shared grid skin colours; it also replaces the designer's auto-sized header
        /// height with a fixed one.
        /// </summary>
        private void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;

            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;

            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }


        #region IMessageDeal 成员

        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The payload travels in Annex; an annex of another type gives null here.
                HSMessageStruct msgRes = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse d = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke runs MsgResponse on the form's thread; if the window handle does not
                // exist yet the message is dropped.
                if (this.IsHandleCreated)
                    this.BeginInvoke(d, msgRes);
            }
            catch (Exception exc)
            {
                Program.g_HSLog.Write(exc);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // The notice-history message needs no action; a login-server error closes the
                // form, and FormClosing then disposes the client.
                switch (msg.MsgId)
                {
                    case (int)EnumMessageType.ortherMsg:
                        break;
                    case (int)EnumMessageType.login_server:
                        if (msg.MsgType == enHSMessageType.error)
                        {
                            this.Close();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                Program.g_HSLog.Write(exc);
            }
        }
        #endregion

        private void b_search_Click(object sender, EventArgs e)
        {
            // The picker's day formatted as yyyyMMdd selects that day's file.
            InitViewData(dtp_date.Value.ToString("yyyyMMdd"));
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The first tick jumps from 0 to 0.5 and cuts the interval from 100 to 10 ms; later
            // ticks add 0.1, and once Opacity is no longer below 1 a tick pins it at 1 and stops.
            if (this.Opacity < 0.5)
            {
                this.Opacity = this.Opacity + 0.5;
                timer.Interval = 10;
            }
            else if (this.Opacity < 1)
            {
                this.Opacity = this.Opacity + 0.1;
            }
            else
            {
                this.Opacity = 1;
                this.timer.Stop();
            }
        }
        #endregion
    }
}
