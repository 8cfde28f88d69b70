/*
 * Shows a read-only agreement dialog. On load it styles the form and fills the rich text box from
 * an RTF file under the domain path, if that file exists. Agree returns OK, and reject or Escape
 * returns Cancel.
 */
using System;
using System.Windows.Forms;
using GarriRel.tool;
using System.IO;

namespace TraderClient
{
    public partial class Out_StorageProtocolForm : HSVistaForm, IFormSetting
    {
        public Out_StorageProtocolForm()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetLanguage();
            SetFormStyle();
            InitProtocol();
        }
        /// <summary>
        /// 初始化协议
        /// </summary>
        private void InitProtocol()
        {
            string szFilePath = GlobalInfo.g_szDomainPath + @"rtf\outinstrageprotocol.rtf";
            if (File.Exists(szFilePath))
            {
                // A missing file is skipped silently, which leaves the box empty.
                rt_protocol.LoadFile(szFilePath);
            }
        }
        #region IFormSetting 成员
        public void SetLanguage()
        {
        }
        public void SetFormStyle()
        {
            SetMinMaxHide();
            VistaBackColor = GlobalInfo.g_cVistaFormColor;
            Icon = GlobalInfo.CustomerMainIcon;
          
        }
        #endregion

        private void b_ok_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog. The designer already gives this button
            // DialogResult.OK.
            DialogResult = DialogResult.OK;
        }
    }
}
