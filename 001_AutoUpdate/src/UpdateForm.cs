/*
 * Runs the update as a four-step wizard driven by m_iUpdateStep. b_next_Click lights the step
 * label and calls the matching Update_Step_N; each step then sets the next step number and calls
 * b_next_Click again, or on failure shows a retry button. Step 1 compares the installed
 * UpdateList.xml with the one in the download folder to build the file list. Step 2 fetches those
 * files on a pool thread. Step 3 kills the main program, backs up the installed copies and copies
 * the whole download folder over the application folder, restoring the backup if that copy fails.
 * Step 4 starts the main program and closes; the window thread and pool threads share the file
 * list, step number and exit flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Threading;
using System.Net;

namespace AutoUpdate
{
    public class UpdateForm : Form
    {
        private IContainer components;
        private DataGridView dgv_main;
        private ProgressBar pbDownFile;
        private Button b_next;
        private Label l_info;
        private PictureBox pBox_Main;
        private Label l_filecount;
        private GroupBox gb;
        private Button b_cancle;
        private Label l_step_1;
        private Label l_step_2;
        private Label l_step_3;
        private Label l_step_4;

        /// <summary>
        /// Looked up in the application folder for the installed manifest and in the download
        /// folder for the new one.
        /// </summary>
        private string m_szUpdateXmlName = "UpdateList.xml";
        private string m_szOldUpdateXmlFile =string.Empty ;
        private string m_szNewUpdateXmlFile =string.Empty;
        /// <summary>
        /// Null when no installed manifest exists; CompareUpdateFile reads it only when that file
        /// exists.
        /// </summary>
        private XmlFiles m_oOldUpdateXml = null;
        private XmlFiles m_oNewUpdateXml = null;
        /// <summary>
        /// Rebuilt by CompareUpdateFile; list index i matches grid row i, which DownUpdateFile
        /// relies on when it writes a file's status into row i.
        /// </summary>
        private List<UpdateFileInfo> m_oUpdateFileList = new List<UpdateFileInfo>();
        /// <summary>
        /// Empty three-column template; Update_Step_1 binds a filled copy, so this one stays empty
        /// for a retry.
        /// </summary>
        private DataTable m_dtViewData = new DataTable();
        /// <summary>
        /// Base URL with trailing separators removed; DownUpdateFile appends AppPath and the file
        /// name to it.
        /// </summary>
        private string m_szUpdateDownloadUrl = string.Empty;
        /// <summary>
        /// Local download folder: it holds the new manifest, receives fetched files and is deleted
        /// when the form closes.
        /// </summary>
        private string m_szUpdateDownloadFile = string.Empty;
        /// <summary>
        /// Current wizard step, 1 to 4, read by b_next_Click.
        /// </summary>
        private int m_iUpdateStep = 1;
        /// <summary>
        /// MainApp value from the new manifest; KillMainAppProcess matches it against running
        /// process names plus ".exe", and step 4 starts it.
        /// </summary>
        private static string m_szMainAppExe = string.Empty;
        /// <summary>
        /// AppPath value from the new manifest, placed between the base URL and each file name.
        /// </summary>
        private static string m_szDownloadAppFilePath = string.Empty;
        /// <summary>
        /// Set when the form closes; the download loop checks it on every pass and stops.
        /// </summary>
        private bool m_bExitFlag = false;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the step labels along the top, the grid, file count, progress bar and status
        /// text in a group box, and the next and cancel buttons, and wires the Load and FormClosing
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
            this.dgv_main = new System.Windows.Forms.DataGridView();
            this.pbDownFile = new System.Windows.Forms.ProgressBar();
            this.b_next = new System.Windows.Forms.Button();
            this.l_info = new System.Windows.Forms.Label();
            this.l_filecount = new System.Windows.Forms.Label();
            this.pBox_Main = new System.Windows.Forms.PictureBox();
            this.gb = new System.Windows.Forms.GroupBox();
            this.b_cancle = new System.Windows.Forms.Button();
            this.l_step_1 = new System.Windows.Forms.Label();
            this.l_step_2 = new System.Windows.Forms.Label();
            this.l_step_3 = new System.Windows.Forms.Label();
            this.l_step_4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_Main)).BeginInit();
            this.gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_main
            // 
            this.dgv_main.AllowUserToAddRows = false;
            this.dgv_main.AllowUserToDeleteRows = false;
            this.dgv_main.AllowUserToResizeRows = false;
            this.dgv_main.BackgroundColor = System.Drawing.Color.White;
            this.dgv_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_main.Location = new System.Drawing.Point(17, 31);
            this.dgv_main.Name = "dgv_main";
            this.dgv_main.ReadOnly = true;
            this.dgv_main.RowHeadersVisible = false;
            this.dgv_main.RowTemplate.Height = 23;
            this.dgv_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_main.Size = new System.Drawing.Size(341, 187);
            this.dgv_main.TabIndex = 0;
            // 
            // pbDownFile
            // 
            this.pbDownFile.Location = new System.Drawing.Point(17, 224);
            this.pbDownFile.Name = "pbDownFile";
            this.pbDownFile.Size = new System.Drawing.Size(341, 10);
            this.pbDownFile.TabIndex = 1;
            // 
            // b_next
            // 
            this.b_next.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_next.Location = new System.Drawing.Point(320,296);
            this.b_next.Name = "b_next";
            this.b_next.Size = new System.Drawing.Size(68, 23);
            this.b_next.TabIndex = 2;
            this.b_next.Tag = "1";
            this.b_next.Text = "下一步";
            this.b_next.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_next.UseVisualStyleBackColor = true;
            this.b_next.Click += new System.EventHandler(this.b_next_Click);
            // 
            // l_info
            // 
            this.l_info.AutoSize = true;
            this.l_info.ForeColor = Color.SteelBlue;
            this.l_info.Location = new System.Drawing.Point(15, 241);
            this.l_info.Name = "l_info";
            this.l_info.Size = new System.Drawing.Size(0, 12);
            this.l_info.TabIndex = 3;
            // 
            // l_filecount
            // 
            this.l_filecount.AutoSize = true;
            this.l_filecount.Location = new System.Drawing.Point(15, 16);
            this.l_filecount.Name = "l_filecount";
            this.l_filecount.Size = new System.Drawing.Size(95, 12);
            this.l_filecount.TabIndex = 7;
            this.l_filecount.Text = "共 0 个更新文件";
            // 
            // pBox_Main
            // 
            this.pBox_Main.Image = ((System.Drawing.Image)(resources.GetObject("pBox_Main.Image")));
            this.pBox_Main.InitialImage = null;
            this.pBox_Main.Location = new System.Drawing.Point(1, 0);
            this.pBox_Main.Name = "pBox_Main";
            this.pBox_Main.Size = new System.Drawing.Size(100, 292);
            this.pBox_Main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pBox_Main.TabIndex = 4;
            this.pBox_Main.TabStop = false;
            // 
            // gb
            // 
            this.gb.Controls.Add(this.dgv_main);
            this.gb.Controls.Add(this.l_filecount);
            this.gb.Controls.Add(this.pbDownFile);
            this.gb.Controls.Add(this.l_info);
            this.gb.Location = new System.Drawing.Point(107, 30);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(372, 260);
            this.gb.TabIndex = 8;
            this.gb.TabStop = false;
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_cancle.Location = new System.Drawing.Point(406, 296);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(60, 23);
            this.b_cancle.TabIndex = 9;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            this.b_cancle.Click += new System.EventHandler(this.b_cancle_Click);
            // 
            // l_step_1
            // 
            this.l_step_1.AutoSize = true;
            this.l_step_1.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_step_1.Location = new System.Drawing.Point(124, 13);
            this.l_step_1.Name = "l_step_1";
            this.l_step_1.Size = new System.Drawing.Size(65, 12);
            this.l_step_1.TabIndex = 10;
            this.l_step_1.Text = "①准备升级";
            // 
            // l_step_2
            // 
            this.l_step_2.AutoSize = true;
            this.l_step_2.ForeColor = System.Drawing.Color.DimGray;
            this.l_step_2.Location = new System.Drawing.Point(213, 13);
            this.l_step_2.Name = "l_step_2";
            this.l_step_2.Size = new System.Drawing.Size(65, 12);
            this.l_step_2.TabIndex = 11;
            this.l_step_2.Text = "②下载升级";
            // 
            // l_step_3
            // 
            this.l_step_3.AutoSize = true;
            this.l_step_3.ForeColor = System.Drawing.Color.DimGray;
            this.l_step_3.Location = new System.Drawing.Point(309, 13);
            this.l_step_3.Name = "l_step_3";
            this.l_step_3.Size = new System.Drawing.Size(65, 12);
            this.l_step_3.TabIndex = 12;
            this.l_step_3.Text = "③更新系统";
            // 
            // l_step_4
            // 
            this.l_step_4.AutoSize = true;
            this.l_step_4.ForeColor = System.Drawing.Color.DimGray;
            this.l_step_4.Location = new System.Drawing.Point(402, 13);
            this.l_step_4.Name = "l_step_4";
            this.l_step_4.Size = new System.Drawing.Size(65, 12);
            this.l_step_4.TabIndex = 13;
            this.l_step_4.Text = "④升级完成";
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(491, 324);
            this.Controls.Add(this.l_step_4);
            this.Controls.Add(this.l_step_3);
            this.Controls.Add(this.l_step_2);
            this.Controls.Add(this.l_step_1);
            this.Controls.Add(this.b_cancle);
            this.Controls.Add(this.gb);
            this.Controls.Add(this.pBox_Main);
            this.Controls.Add(this.b_next);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(497, 352);
            this.MinimumSize = new System.Drawing.Size(497, 352);
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "在线升级";
            this.Load += new System.EventHandler(this.UpdateForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_Main)).EndInit();
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public UpdateForm(string strUpdateDownUrl,string szUpdateTempFile)
        {
            this.InitializeComponent();
            // DownUpdateFile and ReplaceFile set control properties directly from pool threads;
            // with this off, WinForms does not throw on those accesses.
            CheckForIllegalCrossThreadCalls = false;
            m_szUpdateDownloadUrl = strUpdateDownUrl.TrimEnd(' ', '\r', '/', '\n', '\\');
            m_szUpdateDownloadFile = szUpdateTempFile.TrimEnd(' ', '\r', '/', '\n', '\\');
            // The installed manifest sits in the updater's own base directory.
            m_szOldUpdateXmlFile = this.m_szOldUpdateXmlFile = AppDomain.CurrentDomain.BaseDirectory + m_szUpdateXmlName;
            m_szNewUpdateXmlFile = m_szUpdateDownloadFile + "\\" + m_szUpdateXmlName;
        }
        private void UpdateForm_Load(object sender, EventArgs e)
        {
            SetGridViewStytle();
            InitView();
            // Starting step 1 here runs the wizard without a click; the later steps chain
            // themselves.
            b_next_Click(this, new EventArgs());
        }
        private void SetGridViewStytle()
        {   
            this.dgv_main.BackgroundColor = Color.WhiteSmoke;
            this.dgv_main.AlternatingRowsDefaultCellStyle.BackColor = SystemColors.Menu;
            this.dgv_main.GridColor = Color.White;
            this.dgv_main.RowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
            this.dgv_main.RowsDefaultCellStyle.SelectionBackColor =SystemColors.GradientActiveCaption;
            this.dgv_main.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgv_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgv_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.dgv_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        /// <summary>
        /// Column names double as keys for the widths; Update_Step_1 adds rows in this order: name,
        /// version, status.
        /// </summary>
        private void InitView()
        {   
            m_dtViewData = new DataTable();
            m_dtViewData.Columns.Add("文件列表");
            m_dtViewData.Columns.Add("版本信息");
            m_dtViewData.Columns.Add("完成情况");
            dgv_main.DataSource = m_dtViewData;
            dgv_main.Columns["文件列表"].Width = 180;
            dgv_main.Columns["版本信息"].Width = 80;
            dgv_main.Columns["完成情况"].Width = 80;
        }

        private void deleteFiles(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown.
                Program.g_oUpdateLog.Write(string.Format("deleteFiles({0})--->{1}", fileName, ex.Message));
            }
        }
        /// <summary>
        /// Runs on every close, including step 4's own Close, so the download folder is removed
        /// after a finished update as well as after a cancel.
        /// </summary>
        private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                m_bExitFlag = true;
                if (Directory.Exists(m_szUpdateDownloadFile))
                {
                    Directory.Delete(m_szUpdateDownloadFile, true);
                }
                
            }
            catch (Exception ex)
            {
                Program.g_oUpdateLog.Write(string.Format("UpdateForm_FormClosing()--->{0}", ex.Message));
            }
        }

        #region 事件处理
        private void b_next_Click(object sender, EventArgs e)
        {
            // The download and replace steps end on a pool thread: the next step runs on the window's thread.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(b_next_Click), sender, e);
                return;
            }
            // All labels are reset and the button disabled while a step runs; only the failure
            // paths enable it again, relabelled for retry.
            l_step_1.ForeColor = Color.DimGray;
            l_step_2.ForeColor = Color.DimGray;
            l_step_3.ForeColor = Color.DimGray;
            l_step_4.ForeColor = Color.DimGray;
            l_info.Text = "";
            b_next.Text = "下一步";
            b_next.Enabled = false;
           
            // Steps 1 and 4 do their work on this thread; steps 2 and 3 only queue pool work and
            // return at once.
            if (m_iUpdateStep == 1)
            {
                l_step_1.ForeColor = Color.SteelBlue;
                l_info.Text = "正在升级准备";
                Update_Step_1();
            }
            else if (m_iUpdateStep == 2)
            {
                l_info.Text = "正在下载升级文件";
                l_step_2.ForeColor = Color.SteelBlue;
                Update_Step_2();
            }
            else if (m_iUpdateStep == 3)
            {
                l_info.Text = "正在更新文件,请等待...";
                l_step_3.ForeColor = Color.SteelBlue;
                Update_Step_3();
            }
            else if (m_iUpdateStep == 4)
            {
                l_info.Text = "升级已完成";
                l_step_4.ForeColor = Color.SteelBlue;
                Update_Step_4();
            }

        }
        #endregion

        #region 第一步 升级准备
        private void b_cancle_Click(object sender, EventArgs e)
        {
                // Close raises UpdateForm_FormClosing, which sets the exit flag and deletes the
                // download folder.
                Close();
        }
      
        /// <summary>
        /// Any exception, such as an unreadable new manifest, leaves the step at 1 and shows the
        /// retry button.
        /// </summary>
        private void Update_Step_1()
        {
            try
            {
                if (System.IO.File.Exists(m_szOldUpdateXmlFile))
                {
                    m_oOldUpdateXml = new XmlFiles(m_szOldUpdateXmlFile);
                }
                // The new manifest must already be in the download folder; XmlFiles throws if it
                // cannot load it.
                m_oNewUpdateXml = new XmlFiles(m_szNewUpdateXmlFile);
                m_szMainAppExe = m_oNewUpdateXml.GetNodeValue("//MainApp");
                m_szDownloadAppFilePath = m_oNewUpdateXml.GetNodeValue("//AppPath");
                if (CompareUpdateFile())
                {
                    l_filecount.Text = string.Format("共 {0} 个更新文件", m_oUpdateFileList.Count);
                    // A filled copy is bound so the template in m_dtViewData stays empty for a
                    // later retry.
                    DataTable dt=m_dtViewData.Copy();
                    for (int i = 0; i < m_oUpdateFileList.Count; i++)
                    {
                        dt.Rows.Add(m_oUpdateFileList[i].m_szName, m_oUpdateFileList[i].m_szVersion, string.Empty);
                    }
                    dgv_main.DataSource = dt;
                    m_iUpdateStep = 2;

                }
                else
                {
                    // Nothing to fetch still goes through step 3, which copies the download folder
                    // contents, including the new manifest, over the application folder.
                    m_iUpdateStep = 3;
                }
                b_next_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Program.g_oUpdateLog.Write(string.Format("Update_Step_1()--->{0}", ex.Message));
                l_info.Text = "升级准备失败,请“重试”!";
                b_next.Text = "重试";
                b_next.Enabled = true;
            }
        }
        #endregion

        #region 第二步 下载升级文件
        //比较文件
        public bool CompareUpdateFile()
        {
            // Returns true when at least one file is listed; m_oUpdateFileList is cleared first,
            // so a retry never doubles entries.
            bool bIsUpdate = false;
            m_oUpdateFileList.Clear();
            // A new entry is skipped only when some old entry has the same trimmed Name and Ver;
            // e.g. old a.dll 1.0 against new a.dll 1.1 is listed, an unchanged a.dll 1.0 is not.
            // Every child of Files must be an element with both attributes, or the cast or
            // attribute read throws into Update_Step_1.
            if (System.IO.File.Exists(m_szOldUpdateXmlFile))
            {
                XmlNodeList nodeList = m_oNewUpdateXml.GetNodeList("AutoUpdater/Files");
                XmlNodeList nodeListOld = m_oOldUpdateXml.GetNodeList("AutoUpdater/Files");
                foreach (XmlNode node in nodeList)
                {
                    XmlElement element = (XmlElement)node;
                    bool bIsDown = true;
                    foreach (XmlNode nodeOld in nodeListOld)
                    {
                        XmlElement elementOld = (XmlElement)nodeOld;
                        if (element.Attributes["Ver"].Value.Trim() == elementOld.Attributes["Ver"].Value.Trim() &&
                            element.Attributes["Name"].Value.Trim() ==  elementOld.Attributes["Name"].Value.Trim())
                        {
                            bIsDown = false;
                            break;
                        }
                    }
                    if (bIsDown)
                    {
                        UpdateFileInfo oUpdateFileInfo = new UpdateFileInfo();
                        // Stored values also lose leading and trailing slashes; e.g. a Name
                        // "/bin/a.dll" becomes "bin/a.dll" before it is joined under folders.
                        oUpdateFileInfo.m_szVersion = element.Attributes["Ver"].Value.Trim(' ', '\r', '/', '\n');
                        oUpdateFileInfo.m_szName = element.Attributes["Name"].Value.Trim(' ', '\r', '/', '\n');
                        m_oUpdateFileList.Add(oUpdateFileInfo);
                    }

                }
            }
            else
            {
                // Without an installed manifest, every entry of the new one is listed.
                XmlNodeList nodeList = m_oNewUpdateXml.GetNodeList("AutoUpdater/Files");
                foreach (XmlNode node in nodeList)
                {
                    XmlElement element = (XmlElement)node;
                    UpdateFileInfo oUpdateFileInfo = new UpdateFileInfo();
                    oUpdateFileInfo.m_szVersion = element.Attributes["Ver"].Value.Trim(' ', '\r', '/', '\n');
                    oUpdateFileInfo.m_szName = element.Attributes["Name"].Value.Trim(' ', '\r', '/', '\n');
                    m_oUpdateFileList.Add(oUpdateFileInfo);
                }
            }

            if (m_oUpdateFileList.Count > 0)
            {
                bIsUpdate = true;
            }
            return bIsUpdate;
        }
        //开始下载文件
        private void Update_Step_2()
        {
            // Returns at once; DownUpdateFile itself chains to step 3 or shows retry.
            WaitCallback _workerProcess = new WaitCallback(DownUpdateFile);
            ThreadPool.QueueUserWorkItem(_workerProcess, null);         
        }
        public void DownUpdateFile(object status)
        {
            // Files already marked m_bIsDown are skipped, so a retry fetches only the ones that
            // failed; any failure leaves the step at 2.
            bool bDownOK = true;
            for (int i = 0; i < m_oUpdateFileList.Count; i++)
            {
                if (!m_oUpdateFileList[i].m_bIsDown)
                {
                    string DownFileName = m_oUpdateFileList[i].m_szName;
                    string uri = m_szUpdateDownloadUrl + "\\" + m_szDownloadAppFilePath + "\\" + DownFileName;
                    long fileLength = 0;
                    try
                    {
                        System.Net.WebRequest wr = System.Net.WebRequest.Create(uri.Replace('\\', '/'));
                        WebResponse response = wr.GetResponse();
                        // The whole body is buffered in one array of this length; a response
                        // without a length (-1) throws on the next lines and is handled as a
                        // failed file.
                        fileLength = response.ContentLength; //文件长度
                        pbDownFile.Value = 0;
                        pbDownFile.Maximum = (int)fileLength;
                        Stream objStream = response.GetResponseStream();
                        byte[] content = new byte[fileLength];
                        // chunkSize is the room left in the buffer, so each Read fills from
                        // intResponse to the end and never past it.
                        int chunkSize = content.Length;
                        int intResponse = 0;
                        while (fileLength > 0)
                        {
                            //允许窗口处理正在处理的Windows消息
                            System.Windows.Forms.Application.DoEvents();
                            // Returning here skips the retry and chaining logic, leaving the
                            // closing form to finish.
                            if (m_bExitFlag)
                            {
                                objStream.Close();
                                return;
                            }
                            int len = objStream.Read(content, intResponse, chunkSize);
                            //如果读取到的字节数为0则终止当前循环
                            if (len == 0)
                                break;
                            intResponse += len;
                            chunkSize -= len;
                            pbDownFile.Value += len;
                            // Percent of the current file; e.g. 512 KB read of 2048 KB gives 512 /
                            // 2048 * 100 = 25.
                            float itemp = intResponse / 1024f;
                            float fsize = content.Length / 1024f;
                            int x = Convert.ToInt32(itemp / fsize * 100);
                            l_info.Text = string.Format("正在下载更新第 {0} 个文件,已下载 {1}%", i + 1, x);
                            dgv_main.Rows[i].Cells[2].Value = x.ToString() + "%";
                        }

                        // A stream that ends early leaves the buffer short; it is counted as a
                        // failure so no truncated file is written.
                        if (intResponse < content.Length)
                        {
                            objStream.Close();
                            throw new IOException(string.Format("{0}: {1}/{2}", DownFileName, intResponse, content.Length));
                        }
                        // Throws when the name, e.g. one containing "..", resolves outside the
                        // download folder, which marks this file as failed.
                        string szFileName = CheckInFolder(m_szUpdateDownloadFile + "\\", m_szUpdateDownloadFile + "\\" + DownFileName);
                        // Makes the parent folders or deletes an existing file of that name, so
                        // OpenOrCreate below starts from an empty file instead of overwriting only
                        // the head of a longer one.
                        CreateDirtory(szFileName);
                        //创建或打开指定的文件
                        FileStream FStream = new FileStream(szFileName, FileMode.OpenOrCreate, FileAccess.Write);
                        FStream.Write(content, 0, content.Length);
                        objStream.Close();
                        FStream.Close();
                        dgv_main.Rows[i].Cells[2].Value = "完成";
                        dgv_main.FirstDisplayedScrollingRowIndex = i;
                        // Marking the file done lets a retry skip it.
                        m_oUpdateFileList[i].m_bIsDown = true;
                    }
                    catch (System.Exception ex)
                    {
                        Program.g_oUpdateLog.Write(string.Format("DownUpdateFile({0})--->{1}", uri, ex.Message));
                        dgv_main.Rows[i].Cells[2].Value = "失败";
                        dgv_main.FirstDisplayedScrollingRowIndex = i;
                        bDownOK = false;
                    }
                }
            }

            if (!bDownOK)
            {
                l_info.Text = "部分文件下载失败,请“重试”!";
                b_next.Text = "重试";
                b_next.Enabled = true;
            }
            else
            {
                m_iUpdateStep = 3;
                b_next_Click(this, new EventArgs());
            }
        }
        //确认路径位于指定文件夹内
        private static string CheckInFolder(string folder, string path)
        {
            // Compares fully resolved paths, ignoring case; e.g. folder "C:\dl" and path
            // "C:\dl\..\x.dll" resolve to "C:\dl\" and "C:\x.dll", so it throws. On success the
            // path is returned unchanged.
            string szFullFolder = Path.GetFullPath(folder);
            // The trailing separator stops a sibling such as "C:\dl2\a" from matching the prefix
            // "C:\dl".
            if (!szFullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                szFullFolder += Path.DirectorySeparatorChar;
            }
            if (!Path.GetFullPath(path).StartsWith(szFullFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException(string.Format("{0} is outside {1}", path, folder));
            }
            return path;
        }
        //创建文件夹
        private void CreateDirtory(string path)
        {
            // Either creates the file's parent folder or deletes the existing file; errors are
            // only logged, so the following write reports any real failure.
            try
            {
                if (!File.Exists(path))
                {
                    string szDirPath = Path.GetDirectoryName(path);
                    if (!Directory.Exists(szDirPath))
                    {
                        Directory.CreateDirectory(szDirPath);
                    }
                }
                else
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                Program.g_oUpdateLog.Write(string.Format("CreateDirtory({0})--->{1}",path,ex.Message));
            }
        }
        #endregion

        #region 第三步 更新系统文件
        private void Update_Step_3()
        {
            // The main program is killed first so its files can be overwritten; ReplaceFile then
            // runs on a pool thread and chains to step 4 itself.
            KillMainAppProcess();
            WaitCallback _workerProcess = new WaitCallback(ReplaceFile);
            ThreadPool.QueueUserWorkItem(_workerProcess, null);         
        }
        private void ReplaceFile(object status)
        {
            // A millisecond timestamp gives each attempt its own backup folder.
            string szBackUpPath = AppDomain.CurrentDomain.BaseDirectory + "update_backup_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            try
            {
                if (!Directory.Exists(szBackUpPath))
                {
                    Directory.CreateDirectory(szBackUpPath);
                }

                for (int i = 0; i < m_oUpdateFileList.Count; i++)
                {
                    // Only listed files are backed up; a name resolving outside the application
                    // folder throws and fails the whole step with retry.
                    string szSourceName = CheckInFolder(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.BaseDirectory + m_oUpdateFileList[i].m_szName);
                    if (File.Exists(szSourceName))
                    {
                        // Read-only files are made writable so the later overwrite can succeed;
                        // the test matches the end of the attribute text, e.g. "ReadOnly" or
                        // "ReadOnly, Archive".
                        if (File.GetAttributes(szSourceName).ToString().EndsWith("ReadOnly, Archive") ||
                            File.GetAttributes(szSourceName).ToString().EndsWith("ReadOnly"))
                        {
                            File.SetAttributes(szSourceName, System.IO.FileAttributes.Normal);
                        }
                    }
                    if (File.Exists(szSourceName))
                    {
                        string szDestName = CheckInFolder(szBackUpPath + "\\", szBackUpPath + "\\" + m_oUpdateFileList[i].m_szName);
                        CreateDirtory(szDestName); 
                        File.Copy(szSourceName, szDestName, true);
                    }
                }
                //关闭与主程序有关联的进程及文件,文件可能尚未关闭
                Thread.Sleep(3000);
                bool bReplace = true;
                bool bKeepBackUp = false;
                try
                {
                    // Copies every file in the download folder, listed or not, including the new
                    // UpdateList.xml, which becomes the installed manifest for the next
                    // comparison.
                    CopyFile(m_szUpdateDownloadFile, AppDomain.CurrentDomain.BaseDirectory);
                }
                catch (Exception ex)
                {
                    Program.g_oUpdateLog.Write(string.Format("拷贝ReplaceFile({0})--->{1}", m_szUpdateDownloadFile, ex.Message));
                    bReplace = false;
                    // On a failed copy, each backed-up listed file is restored; files that existed
                    // only in the download set are not removed.
                    for (int i = 0; i < m_oUpdateFileList.Count; i++)
                    {
                        string szSourceName = szBackUpPath + "\\" + m_oUpdateFileList[i].m_szName;
                        if (File.Exists(szSourceName))
                        {
                            string szDestName = AppDomain.CurrentDomain.BaseDirectory + m_oUpdateFileList[i].m_szName;
                            try
                            {
                                CheckInFolder(AppDomain.CurrentDomain.BaseDirectory, szDestName);
                                File.Copy(szSourceName, szDestName, true);
                            }
                            catch (Exception ex1)
                            {
                                Program.g_oUpdateLog.Write(string.Format("还原ReplaceFile({0})--->{1}", szSourceName, ex1.Message));
                                // A failed restore keeps the backup folder on disk.
                                bKeepBackUp = true;
                            }
                        }
                    }

                }
                try
                {
                    // The backup is removed after success or a complete restore.
                    if (Directory.Exists(szBackUpPath) && !bKeepBackUp)
                    {
                        Directory.Delete(szBackUpPath, true);
                    }
                }
                catch (Exception ex)
                {
                    Program.g_oUpdateLog.Write(string.Format("删除ReplaceFile({0})--->{1}", szBackUpPath, ex.Message));
                }

                if (bReplace)
                {
                    m_iUpdateStep = 4;
                    b_next_Click(this, new EventArgs());
                }
                else
                {
                    // A retry reruns step 3 in full: kill, a new backup, and the copy again.
                    l_info.Text = "更新系统失败,请“重试”!";
                    b_next.Text = "重试";
                    b_next.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                Program.g_oUpdateLog.Write(string.Format("ReplaceFile()--->{0}",  ex.Message));
                l_info.Text = "更新系统失败,请“重试”!";
                b_next.Text = "重试";
                b_next.Enabled = true;
            }
        }
        /// <summary>
        /// Recursively copies sourcePath into destPath, overwriting and creating subfolders; the
        /// first failing File.Copy throws out and leaves earlier files already copied.
        /// </summary>
        public void CopyFile(string sourcePath, string destPath)
        {
            if (!Directory.Exists(destPath))
            {
                Directory.CreateDirectory(destPath);
            }
            string[] files = Directory.GetFiles(sourcePath);  //sourcePath表示源文件夹
            foreach (string file in files)
            {
                string[] subFiles;
                // The last segment after "\" or "/" is the bare name; e.g. "C:\dl\bin\a.dll" gives
                // "a.dll".
                subFiles = file.Split('\\', '/');
                string fileName = subFiles[subFiles.Length - 1];//获取文件名
                File.Copy(file, destPath + "\\" + fileName, true);//true表示覆盖同名文件
            }
            //递归
            string[] Pathes = Directory.GetDirectories(sourcePath);
            foreach (string path in Pathes)
            {
                string[] subPathes;
                subPathes = path.Split('\\', '/');
                string Pathname = subPathes[subPathes.Length - 1];//获取路径名：
                CopyFile(path, destPath + "\\" + Pathname);
            }
        }

        private void KillMainAppProcess()
        {
            try
            {
                System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcesses();
                for (int i = 0; i < ps.Length; i++)
                {
                    System.Diagnostics.Process p = ps[i];
                    string szProcessName = p.ProcessName + ".exe";
                    // Ordinal, case-sensitive match: process "App" matches MainApp "App.exe" but
                    // not "app.exe" or a value with a folder; an empty MainApp matches nothing. An
                    // exception, e.g. from Kill, ends the whole scan and is logged.
                    if (szProcessName.Equals(m_szMainAppExe))
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_oUpdateLog.Write(string.Format("KillMainAppProcess()--->{0}", ex.Message));
            }
        }

        #endregion

        #region 第四步 升级完成
        private void Update_Step_4()
        {
            // The main program is started before Close, whose FormClosing handler then deletes the
            // download folder; Application.Run in Main returns afterwards.
            StartMainAppExe();
            Close();
            this.Dispose();
        }
        private void StartMainAppExe()
        {
            try
            {
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = Path.GetFileName(m_szMainAppExe);
                // The working directory is the folder of MainApp resolved against the current
                // directory.
                startInfo.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(m_szMainAppExe));
                System.Diagnostics.Process.Start(startInfo);

            }
            catch (Exception ex)
            {
                // A failed start is logged and reported in a message box; the form still closes.
                Program.g_oUpdateLog.Write(string.Format("StartMainAppExe()--->{0}", ex.Message));
                MessageBox.Show("启动主程序失败!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
