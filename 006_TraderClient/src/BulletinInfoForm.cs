/*
 * Shows paged bulletins in a grid, with the selected bulletin's full text in a detail panel below.
 * Load connects a message client, subscribes to login and trade-state posts, and sends the first
 * search. Replies arrive through MessageReceived and are queued onto the UI thread, where
 * MsgResponse either closes the form, repeats the search, or fills the grid through InitViewData.
 * b_search_Click and the pager both send requests built from the shared m_dirCondition. The
 * toolbar stays disabled while a request is pending, and each bulletin reply turns it back on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarriRel;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

namespace TraderClient
{
    public partial class BulletinInfoForm : Form, IFormSetting
    {        
        /// <summary>
        /// Handles both directions of messaging for this form: requests go out through Notify, and
        /// replies and posts come back through MessageReceived. It is disposed when the form
        /// closes.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in Load to the form's string plus its window handle, and sent as Sender on every
        /// request; replies are presumably routed back to it.
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema template for the grid. The grid is always given a Copy of it, never the table
        /// itself, so this template stays empty.
        /// </summary>
        DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Raw rows from the last reply, including the content column the grid does not show;
        /// CellClick looks rows up here by id.
        /// </summary>
        DataTable m_dtDataTable = null;
        /// <summary>
        /// Conditions of the last search. The pager reuses it for later pages; it stays null until
        /// b_search_Click has sent a request.
        /// </summary>
        Dictionary<string, object> m_dirCondition = null;

        public BulletinInfoForm()
        {
            InitializeComponent();
        }

        #region Property
        /// <summary>
        /// Never returns null. When the backing table is null or has no columns, the getter builds
        /// an empty table with the six bulletin columns, so a Select during a pending request finds
        /// no rows instead of throwing.
        /// </summary>
        DataTable DataTable
        {
            get
            {
                if (null != m_dtDataTable && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    // Fallback columns are untyped (string), so CellClick's quoted id filter works
                    // against them.
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_id);
                    m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_sendername);                    
                    m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_title);
                    m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_content);
                    m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_time);
                    m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_validtime);
                    return m_dtDataTable;
                }
            }
            set
            {
                m_dtDataTable = value;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Startup order matters: the message client must be connected and subscribed before the
        /// first search is sent, and InitView must have built the grid's columns before
        /// InitViewData fills them.
        /// </summary>
        private void BulletinInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Global flag that this form is showing; it is cleared again in FormClosing.
                GlobalInfo.g_bIsShowBulletinForm = true;

                // Reading Handle forces the window handle to be created, which gives a per-window
                // identity and lets IsHandleCreated pass for early replies.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Subscribes only to Post signs for login and trade-state changes; MsgResponse
                // reacts to those by closing the form or re-running the search.
                string sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enMsgSignType.Login, (int)enMsgSignAction.SUB);
                m_oMessageClient.Subscibe(new object[] { sign });
                sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enMsgSignType.ReqTradeState, (int)enMsgSignAction.SUB);
                m_oMessageClient.Subscibe(new object[] { sign });
                
                SetFormStyle();
                SetLanguage();

                // Sets the page size used for requests and row numbering; it matches the designer
                // value of 50.
                ntViewTool.PageRecordCount = 50;
                InitView();

                // Forces the valid-bulletins mode so the first search sends Req_BulletinInfo_A
                // without a date range.
                rb_unfailure.Checked = true;
                b_search_Click(this, new EventArgs());  

                // Starts fully transparent; timer_Tick fades the form in.
                this.Opacity = 0;
                timer.Interval = 100;
                timer.Start();                
            }
            catch (Exception ex)
            {
                if (null != m_oMessageClient)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        private void BulletinInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (null != m_oMessageClient)
            {
                m_oMessageClient.Dispose();
            }

            GlobalInfo.g_bIsShowBulletinForm = false;
        }

        /// <summary>
        /// Key char 27 is Escape. Setting DialogResult closes the form when it is shown modally,
        /// which then triggers FormClosing cleanup.
        /// </summary>
        private void BulletinInfoForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Fade-in: the first tick jumps from 0 to 0.5 and shortens the interval from 100 to 10 ms.
        /// Later ticks add 0.1 (0.6, 0.7 … about 1.0). The last branch then sets Opacity to exactly
        /// 1 and stops the timer, which also covers a sum that falls short of 1.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.Opacity < 0.5)
            {
                this.Opacity += 0.5;
                timer.Interval = 10;
            }
            else if (this.Opacity < 1)
            {
                this.Opacity += 0.1;
            }
            else
            {
                this.Opacity = 1;
                timer.Stop();
            }
        }

        /// <summary>
        /// Hands each received message to MsgResponse. Replies that arrive before the window handle
        /// exists are dropped silently.
        /// </summary>
        void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(this.MsgResponse);
                if (this.IsHandleCreated)
                {
                    // BeginInvoke queues MsgResponse on the form's UI thread without blocking the
                    // sender, so all control updates happen on that thread.
                    BeginInvoke(del, new object[] { msg });
                }               
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Dispatches by MsgId. Login and trade-state messages count only when they are Posts. Both
        /// bulletin reply types share one path, because A and B differ only in the request
        /// conditions.
        /// </summary>
        private void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    // A login Post closes this form.
                    case (int)enMsgSignType.Login:
                        if (msg.MsgType == enHSMessageType.Post)
                        {
                            this.Close();
                        }
                        break;
                    // A trade-state Post repeats the search with the current radio-button and date
                    // settings, resetting to page 0.
                    case (int)enMsgSignType.ReqTradeState:
                        if (msg.MsgType == enHSMessageType.Post)
                        {
                            b_search_Click(b_search,new EventArgs());
                        }
                        break;
                    case (int)enMsgSignType.Req_BulletinInfo_A:
                    case (int)enMsgSignType.Req_BulletinInfo_B:
                        // Re-enables the toolbar for any bulletin reply, successful or not,
                        // undoing the EnableControl(false) made when the request was sent.
                        this.EnableControl(true);
                        if (msg.MsgType == enHSMessageType.OK)
                        {
                            Dictionary<string, object> dir = msg.Content as Dictionary<string, object>;
                            // The grid is filled only when both the page info and the bulletin
                            // table are present; otherwise the empty grid from the request stays.
                            if (dir.ContainsKey(MyKeys.DataPacket_body_bulletinInfo) && dir.ContainsKey(MyKeys.DataPacket_body_page))
                            {
                                this.InitViewData(dir[MyKeys.DataPacket_body_page] as MyPage, dir[MyKeys.DataPacket_body_bulletinInfo] as DataTable);
                            }
                        }
                        else
                        {
                            // On failure, shows the server's formatted error text when Content is
                            // an ErrMsg, or a fixed fallback message otherwise.
                            string strErr = string.Empty;
                            ErrMsg em = msg.Content as ErrMsg;
                            if (null != em)
                            {
                                strErr = em.FormatErrMessage;
                            }
                            else
                            {
                                strErr = "查询失败,未知异常!";
                            }
                            MessageBoxEx.Show(this, strErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        #region InitView
        /// <summary>
        /// Builds the grid's column layout once, from the template table; later replies only
        /// replace DataSource with tables of the same schema.
        /// </summary>
        private void InitView()
        {
            try
            {
                #region 初始化ViewTable
                m_dtViewTable = new DataTable();
                // The id column is typed long so its values are numbers rather than text in the
                // view table.
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_id, typeof(long));
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_sendername);                
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_title);
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_content);
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_time);
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_validtime);
                // Binding the template creates the grid columns named after the table columns,
                // which the indexers below look up.
                view_main.DataSource = m_dtViewTable;

                #endregion

                #region 设置TableView
                view_main.Columns[MyKeys.Bulletin_Info_id].HeaderText = "编号";
                view_main.Columns[MyKeys.Bulletin_Info_sendername].HeaderText = "发布机构";                
                view_main.Columns[MyKeys.Bulletin_Info_title].HeaderText = "标题";
                view_main.Columns[MyKeys.Bulletin_Info_content].HeaderText = "正文";
                view_main.Columns[MyKeys.Bulletin_Info_time].HeaderText = "发布日期";
                view_main.Columns[MyKeys.Bulletin_Info_validtime].HeaderText = "失效日期";

                view_main.Columns[MyKeys.Bulletin_Info_id].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.Bulletin_Info_id].Width = 70;
                view_main.Columns[MyKeys.Bulletin_Info_sendername].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.Bulletin_Info_sendername].Width = 140;
                view_main.Columns[MyKeys.Bulletin_Info_title].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;             
                view_main.Columns[MyKeys.Bulletin_Info_title].Width = 150;
                view_main.Columns[MyKeys.Bulletin_Info_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.Bulletin_Info_time].Width = 140;
                view_main.Columns[MyKeys.Bulletin_Info_validtime].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.Bulletin_Info_validtime].Width = 140;

                // Content stays in the schema but is hidden; InitViewData never copies it into
                // view rows, and the full text is read from DataTable on click.
                view_main.Columns[MyKeys.Bulletin_Info_content].Visible = false;
                view_main.Columns[MyKeys.Bulletin_Info_content].Tag = 0;

                // Programmatic sort mode means clicking a header does not sort the grid by itself.
                view_main.Columns[MyKeys.Bulletin_Info_id].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Bulletin_Info_sendername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Bulletin_Info_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Bulletin_Info_title].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Bulletin_Info_validtime].SortMode = DataGridViewColumnSortMode.Programmatic;
                #endregion

                HSDataGridViewColumnSelector gridSelector = new HSDataGridViewColumnSelector(view_main);
                // With auto-generation off, later DataSource swaps keep the columns configured
                // above instead of rebuilding them.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Stores the raw reply, updates the pager, and builds a fresh view table from the
        /// template. It also records the highest bulletin id seen and saves it to the user config
        /// file when that id has grown.
        /// </summary>
        private void InitViewData(MyPage page, DataTable data)
        {
            try
            {
                if (null != page && null != data)
                {
                    // Keeps the full reply, content included, for CellClick lookups.
                    this.DataTable = data;

                    // The page number is shown one higher than the page received; RowPostPaint
                    // subtracts the one again when numbering rows.
                    ntViewTool.CurPage = page.page + 1;
                    ntViewTool.RecordTotalCount = page.tlcount;

                    int index = (page.page - 1) * page.pecount;
                    bool bIsChange = false;
                    // A copy keeps the template's schema (id as long) while leaving m_dtViewTable
                    // itself empty.
                    DataTable dtView = m_dtViewTable.Copy();
                    dtView.Rows.Clear();
                    foreach (DataRow dr in data.Rows)
                    {
                        DataRow item = dtView.NewRow();
                        long lId = -1;
                        // Ids that do not parse as long are still shown, but they are skipped when
                        // tracking the latest bulletin id.
                        if (long.TryParse(dr[MyKeys.Bulletin_Info_id].ToString(), out lId))
                        {
                            // Keeps a running maximum. For example, with a stored 40 and rows 45
                            // and 42, it becomes 45 and the flag is set; a page of ids at or below
                            // 40 changes nothing and skips the file write.
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_lLastBulletinId < lId)
                            {
                                GlobalInfo.g_oAccountLocalSystemInfo.m_lLastBulletinId = lId;
                                bIsChange = true;
                            }
                        }

                        // Copies every column except content, so the grid rows carry no bulletin
                        // body.
                        item[MyKeys.Bulletin_Info_id] = dr[MyKeys.Bulletin_Info_id];
                        item[MyKeys.Bulletin_Info_sendername] = dr[MyKeys.Bulletin_Info_sendername];
                        item[MyKeys.Bulletin_Info_title] = dr[MyKeys.Bulletin_Info_title];
                        item[MyKeys.Bulletin_Info_time] = dr[MyKeys.Bulletin_Info_time];
                        item[MyKeys.Bulletin_Info_validtime] = dr[MyKeys.Bulletin_Info_validtime];
                        dtView.Rows.Add(item);
                    }
                    // Replaces the grid's source; with auto-generation off, the existing columns
                    // rebind by name.
                    view_main.DataSource = dtView;
                    if (bIsChange)
                    {
                        string szUserXmlPath = string.Format("{0}\\userconfig\\{1}_{2}\\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                        UserSystemInfoXml.Instance().UpdateUserSystemInfo(szUserXmlPath, GlobalInfo.g_oAccountLocalSystemInfo);
                    }
                }
                else
                {
                    // Missing page or table info leaves an empty grid with the same columns.
                    view_main.DataSource = m_dtViewTable.Copy();
                }
                // Clears the default selection so no row looks chosen while the detail panel is
                // blank.
                view_main.ClearSelection();
                view_main.Focus();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void EnableControl(bool flag)
        {
            p_tool.Enabled = flag;
        }
        #endregion

        #region GetData
        /// <summary>
        /// The pager's page number is passed on minus one, so requests carry the zero-based page
        /// that b_search_Click starts at 0.
        /// </summary>
        private void ntViewTool_PageChangeEvent(int page)
        {
            try
            {
                this.GetDataByViewToolEvent(page - 1);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Re-sends the stored search for another page. It does nothing until a search has set
        /// m_dirCondition.
        /// </summary>
        private void GetDataByViewToolEvent(int page)
        {
            try
            {
                if (null != m_dirCondition)
                {
                    HSMessageStruct oSendMsg = new HSMessageStruct();
                    // The begin-time key exists only for an expired-bulletins search, so its
                    // presence picks sign B over A.
                    if (!m_dirCondition.ContainsKey(MyKeys.Bulletin_req_begintime))
                    {
                        oSendMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMsgSignType.Req_BulletinInfo_A, (int)enMsgSignAction.REQ, GlobalInfo.g_iMsgQuantity);
                    }
                    else
                    {
                        oSendMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMsgSignType.Req_BulletinInfo_B, (int)enMsgSignAction.REQ, GlobalInfo.g_iMsgQuantity);
                    }
                    oSendMsg.Sender = m_szIdentity;
                    oSendMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                    // Overwrites the page and size in the shared dictionary, so later page
                    // requests keep the same filter.
                    m_dirCondition[MyKeys.View_page] = page;
                    m_dirCondition[MyKeys.View_pagecount] = this.ntViewTool.PageRecordCount;
                    oSendMsg.Content = m_dirCondition;
                    // Dropping the raw table makes CellClick find nothing until the reply arrives.
                    this.DataTable = null;
                    m_oMessageClient.Notify(oSendMsg.Receiver, oSendMsg.oMessageDocument);
                    // Disables the toolbar until MsgResponse receives the bulletin reply.
                    EnableControl(false);
                    
                    // Clears the grid and the detail panel while waiting for the new page.
                    view_main.DataSource = m_dtViewTable.Copy();
                    this.l_title.Text = "";
                    this.l_descript.Text = "";
                    this.rtb_msg.Text = "";
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// In valid mode, the date range controls are hidden and ignored by the search.
        /// </summary>
        private void rb_unfailure_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_unfailure.Checked)
            {
                this.l_time.Visible = false;
                this.dtp_begin.Visible = false;
                this.l_to.Visible = false;
                this.dtp_end.Visible = false;
            }
        }

        private void rb_failure_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_failure.Checked)
            {
                this.l_time.Visible = true;
                this.dtp_begin.Visible = true;
                this.l_to.Visible = true;
                this.dtp_end.Visible = true;
            }
        }

        /// <summary>
        /// Starts a new search at page 0 and stores its conditions for paging. An invalid date
        /// range returns before anything is sent or cleared.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                HSMessageStruct oSendMsg = new HSMessageStruct();
                oSendMsg.Sender = m_szIdentity;
                oSendMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dirContent = new Dictionary<string, object>();
                dirContent.Add(MyKeys.View_pagecount, this.ntViewTool.PageRecordCount);
                dirContent.Add(MyKeys.View_page, 0);
                dirContent.Add(MyKeys.Bulletin_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                // Valid mode sends only the paging fields and the trader's did value, with sign A.
                if (rb_unfailure.Checked)
                {
                    oSendMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMsgSignType.Req_BulletinInfo_A, (int)enMsgSignAction.REQ, GlobalInfo.g_iMsgQuantity);
                }
                else
                {
                    // Compares dates only, so equal days pass. A begin date later than the end
                    // date shows a warning and sends nothing.
                    if (dtp_begin.Value.Date > dtp_end.Value.Date)
                    {
                        MessageBoxEx.Show(this, "发布起始日期必须小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    dirContent.Add(MyKeys.Bulletin_req_begintime, dtp_begin.Value.Date.ToString("yyyy-MM-dd"));
                    // The end is sent as the day after the chosen end date. If begin and end are
                    // the same day, the range therefore runs from that day's date to the next
                    // day's date.
                    dirContent.Add(MyKeys.Bulletin_req_endtime, dtp_end.Value.Date.AddDays(1).ToString("yyyy-MM-dd"));
                    oSendMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMsgSignType.Req_BulletinInfo_B, (int)enMsgSignAction.REQ, GlobalInfo.g_iMsgQuantity);
                }
                oSendMsg.Content = dirContent;       
                // The request is sent first; the UI is reset afterwards. If sending throws, the
                // catch only logs the error, so the previous conditions and grid remain.
                m_oMessageClient.Notify(oSendMsg.Receiver, oSendMsg.oMessageDocument);
                DataTable = null;
                // Saved so the pager's GetDataByViewToolEvent can reuse the same filter.
                m_dirCondition = dirContent;
                EnableControl(false);
                // Resets the pager to zero until the reply's page info updates it.
                this.ntViewTool.CurPage = 0;
                this.ntViewTool.RecordTotalCount = 0;                
                view_main.DataSource = m_dtViewTable.Copy();
                this.l_title.Text = "";
                this.l_descript.Text = "";
                this.rtb_msg.Text = "";
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        /// <summary>
        /// Clicks on headers (index -1) are ignored. For a data cell, the detail panel is cleared
        /// and then filled from the raw reply row with the same id.
        /// </summary>
        private void view_main_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    this.l_title.Text = "";
                    this.l_descript.Text = "";
                    this.rtb_msg.Text = "";
                    // The id is read from the grid row and matched back into DataTable, because
                    // the grid rows carry no content.
                    string szId = view_main.Rows[e.RowIndex].Cells[MyKeys.Bulletin_Info_id].Value.ToString();
                    // The filter compares the id as a quoted literal; only the first matching row
                    // is used.
                    DataRow[] drs = DataTable.Select(string.Format("{0}='{1}'", MyKeys.Bulletin_Info_id, szId));
                    if (null != drs && drs.Length > 0)
                    {
                        string szsendername = drs[0][MyKeys.Bulletin_Info_sendername].ToString();
                        string sztitle = drs[0][MyKeys.Bulletin_Info_title].ToString();
                        string szcontent = drs[0][MyKeys.Bulletin_Info_content].ToString();
                        string sztime = drs[0][MyKeys.Bulletin_Info_time].ToString();
                        this.l_title.Text = sztitle;
                        // The description line shows the publish time, four spaces, then the
                        // sender name.
                        this.l_descript.Text = string.Format("{0}    {1}", sztime, szsendername);
                        this.rtb_msg.Text = szcontent;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置样式
        /// </summary>
        public void SetFormStyle()
        {
            #region 解决闪烁问题
            // Enables form-level double buffering so repaints do not flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected property on these controls, so it is set through
            // reflection with non-public instance binding.
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view_main, true, null);
            p_tool.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(p_tool, true, null);
            rtb_msg.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(rtb_msg, true, null);
            p_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(p_main, true, null);
            #endregion
            
            this.Icon = GlobalInfo.CustomerMainIcon;
            SetGridViewStytle();
        }

        private void SetGridViewStytle()
        {
            // Applies the application-wide grid skin, replacing the designer's colors; it also
            // turns off column-header auto-sizing.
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

        /// <summary>
        /// 表格行序号
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Draws a running row number into each row header, continuing the count across
                // pages.
                using (SolidBrush tBrush = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int index = 0;
                    // Converts the pager's displayed page back to zero-based, and clamps it at 0
                    // while CurPage is still 0 before the first reply.
                    int curpage = this.ntViewTool.CurPage - 1;
                    if (curpage < 0)
                    {
                        curpage = 0;
                    }
                    // For example, with CurPage 3 and 50 rows per page, the first row of the page
                    // shows 2*50+0+1 = 101.
                    index = curpage * this.ntViewTool.PageRecordCount + e.RowIndex + 1;
                    string idx = index.ToString();
                    // The number is offset 10 pixels right and 5 pixels down from the row's
                    // top-left corner, drawn in the header font.
                    e.Graphics.DrawString(idx, this.view_main.ColumnHeadersDefaultCellStyle.Font, tBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
               
    }
}
