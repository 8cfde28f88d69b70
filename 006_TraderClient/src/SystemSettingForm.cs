/*
 * Edits the global account settings in a modal dialog. Load copies each setting from
 * GlobalInfo.g_oAccountLocalSystemInfo into a control and lists the visible contracts, with their
 * ids kept in a list at matching indexes. OK writes the controls back into that same object, saves
 * it to the account's user.xml, broadcasts a notice over the message client connected in Load, and
 * closes with DialogResult.OK. Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;

namespace TraderClient
{
    /// <summary>
    /// 系统设置: edits the account's local settings (auto lock, order confirmations, auto link
    /// switch, grid font, hidden contracts) and saves them to the account's user.xml.
    /// </summary>
    public partial class SystemSettingForm : Form, IFormSetting
    {
        /// <summary>
        /// Opens the dialog on the contract page (quote card menu "显示/隐藏商品").
        /// </summary>
        public bool m_bIsShowContractSetting = false;

        /// <summary>
        /// Used only to broadcast the notice after a save; it is disposed when the form closes.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Holds the font picked in the dialog until OK writes it back.
        /// </summary>
        private Font m_oGridFont = null;
        /// <summary>
        /// Parallel to clb_contract.Items: index i of both refers to the same contract, which
        /// b_ok_Click relies on.
        /// </summary>
        private List<string> m_listContractId = new List<string>();

        public SystemSettingForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void SystemSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        private void SystemSettingForm_Load(object sender, EventArgs e)
        {
            try
            {
                m_oMessageClient.Identity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                AccountLocalSystemInfo info = GlobalInfo.g_oAccountLocalSystemInfo;
                cb_autolock.Checked = info.m_bIsAutoLockApp;
                // Clamps to the control's 1–1440 range: a saved 0 shows as 1 and a saved 5000 as
                // 1440, and OK then saves the clamped value.
                nud_locktime.Value = Math.Max(nud_locktime.Minimum, Math.Min(nud_locktime.Maximum, info.m_lAutoLockTime));
                // Needed even though the CheckedChanged handler also does this, because that event
                // does not fire when Checked keeps its default value.
                nud_locktime.Enabled = info.m_bIsAutoLockApp;
                cb_autoswitchlink.Checked = info.m_bIsAutoSwitchLink;
                cb_orderpreconfirm.Checked = info.m_bIsOrderPreConfirm;
                cb_orderbackconfirm.Checked = info.m_bIsOrderBackConfirm;
                m_oGridFont = info.m_fGridViewDefaultCellFont;
                ShowGridFont();

                // Only contracts the server lets this account see are listed; checked = shown.
                foreach (ContractInfo contract in GlobalInfo.g_oContractList)
                {
                    if (contract.m_cCParameterRights.m_iRights_Show == 0) continue;
                    m_listContractId.Add(contract.GetIdentity());
                    // An item is checked unless its identity is in the hide list.
                    clb_contract.Items.Add(contract.m_szName, !info.m_listHideContract.Contains(contract.GetIdentity()));
                }
                // Set before the dialog first appears, so it opens directly on the contract tab.
                if (m_bIsShowContractSetting) tc_main.SelectedTab = tp_contract;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void ShowGridFont()
        {
            // Shows the name and point size, drawn in the font itself as a preview.
            l_font_value.Text = string.Format("{0} {1}", m_oGridFont.Name, m_oGridFont.SizeInPoints);
            l_font_value.Font = m_oGridFont;
        }

        private void cb_autolock_CheckedChanged(object sender, EventArgs e)
        {
            nud_locktime.Enabled = cb_autolock.Checked;
        }

        private void b_font_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                // The dialog opens on the current font; Cancel leaves m_oGridFont unchanged.
                dlg.Font = m_oGridFont;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_oGridFont = dlg.Font;
                    ShowGridFont();
                }
            }
        }

        private void b_ok_Click(object sender, EventArgs e)
        {
            try
            {
                AccountLocalSystemInfo info = GlobalInfo.g_oAccountLocalSystemInfo;
                info.m_bIsAutoLockApp = cb_autolock.Checked;
                info.m_lAutoLockTime = (long)nud_locktime.Value;
                info.m_bIsAutoSwitchLink = cb_autoswitchlink.Checked;
                info.m_bIsOrderPreConfirm = cb_orderpreconfirm.Checked;
                info.m_bIsOrderBackConfirm = cb_orderbackconfirm.Checked;
                info.m_fGridViewDefaultCellFont = m_oGridFont;
                // Ids of contracts not listed here (hidden by the server) keep their saved state.
                for (int i = 0; i < m_listContractId.Count; i++)
                {
                    // The id is removed first and added back only if unchecked, so repeated saves
                    // do not add it twice, and re-checking an item takes it out of the list.
                    info.m_listHideContract.Remove(m_listContractId[i]);
                    if (!clb_contract.GetItemChecked(i)) info.m_listHideContract.Add(m_listContractId[i]);
                }

                // One file per service, named by its name and id, under userconfig in the domain
                // path.
                string szUserInfoPath = string.Format(@"{0}\userconfig\{1}_{2}\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                // The global info has already been changed at this point, so if the save throws,
                // those changes stay in memory and the catch only logs.
                UserSystemInfoXml.Instance().UpdateUserSystemInfo(szUserInfoPath, info);

                // 26 is the contract list notice: the quote list rebuilds without the hidden contracts.
                HSMessageStruct msg = new HSMessageStruct();
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 26, (int)enHSMessageType.BizData);
                msg.Sender = m_oMessageClient.Identity;
                m_oMessageClient.Broadcast(msg.oMessageDocument);

                // Closes the dialog with OK when it is shown modally; no code path here closes it
                // on an exception.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region IFormSetting
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
        }
        #endregion
    }
}
