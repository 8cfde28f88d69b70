/*
 * Edits one warning rule, either adding a new one or changing one passed in through
 * ModifyWarnInfo. On Load the form connects a message client and subscribes to WarnManager
 * responses, fills the drop-downs from global dictionaries, contracts and the wav files on disk,
 * and, in Modify mode, loads the rule's pipe-delimited fields back into the controls. Choosing a
 * type rebinds the item and condition lists and picks a default sound. On save, CompleteUIData
 * validates the controls, GetDataFromUI packs them into a WarnInfo, and b_save_Click broadcasts an
 * add or modify request. Any WarnManager response that arrives closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;

namespace TraderClient
{
    public partial class WarnForm_Edit : Form
    {
        /// <summary>
        /// Set in Load from the form's type name and window handle, so each open instance registers
        /// its own identity with the message client.
        /// </summary>
        private string m_szIdentity = "";

        /// <summary>
        /// 操作类型
        /// </summary>
        public EditFormOperatorType OperatorType
        {
            get { return m_enOperatorType; }
            set { m_enOperatorType = value; }
        }
        /// <summary>
        /// Defaults to Add; a caller must set Modify and ModifyWarnInfo before the form loads,
        /// because Load reads both.
        /// </summary>
        private EditFormOperatorType m_enOperatorType = EditFormOperatorType.Add;

        /// <summary>
        /// 修改源字段对象
        /// </summary>
        public WarnInfo ModifyWarnInfo
        {
            get { return m_oModifyWarnInfo; }
            set { m_oModifyWarnInfo = value; }
        }
        /// <summary>
        /// Read by InitUIData to fill the controls and by GetDataFromUI as the base of the saved
        /// rule; in Modify mode a null here makes GetDataFromUI return null, so nothing is sent.
        /// </summary>
        private WarnInfo m_oModifyWarnInfo = null;

        /// <summary>
        /// Connected in Load and disposed in OnClosed.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        public WarnForm_Edit()
        {
            InitializeComponent();
        }

        private void WarnForm_Edit_Load(object sender, System.EventArgs e)
        {
            SetFormStyle();

            // Reading Handle creates the window handle if it does not exist yet, which also lets
            // Message_MessageReceived pass its IsHandleCreated check.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            // Only WarnManager responses are subscribed; MsgResponse_WarnManager closes the form
            // when one arrives.
            string szSign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enMessageID.WarnManager, (int)GarriRel.library.enHSMessageType.Response);
            m_oMessageClient.Subscibe(szSign);

            // Must run before InitUIData: the type, item and condition lists have to be bound
            // before InitUIData can select entries by key.
            InitControl();

            if (OperatorType == EditFormOperatorType.Modify)
            {
                InitUIData(ModifyWarnInfo);
            }

            // Starts the fade-in; the designer sets Opacity to 0, so the form stays invisible
            // until the first tick.
            timer.Start();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Releases the message client connected in Load.
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        /// <summary>
        /// 设置界面风格
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Type t1 = p_main.GetType();
            // Panel.DoubleBuffered is protected, so it is set through reflection on the instance.
            t1.GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_main, true, null);
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        private void InitControl()
        {
            Dictionary<string, string> dir_sound = new Dictionary<string, string>();
            // No separator is inserted, so g_szDomainPath must already end with one for the path
            // to name a folder inside it.
            string szWavDir = string.Format(@"{0}warnsound", GlobalInfo.g_szDomainPath);

            if (Directory.Exists(szWavDir))
            {
                string[] szWavFiles = Directory.GetFiles(szWavDir, "*.wav");
                foreach (string szFile in szWavFiles)
                {
                    // The file name without extension is used as both key and display text;
                    // SelSoundByName later matches on it.
                    string szName = Path.GetFileNameWithoutExtension(szFile);
                    // Two files that give the same name, such as "a.wav" and "a.WAV" on a
                    // case-sensitive file system, leave only the first in the list.
                    if (!dir_sound.ContainsKey(szName))
                    {
                        dir_sound.Add(szName, szName);
                    }
                }
            }
            // With no wav files the sound list stays unbound, so a save with sound mode checked is
            // stopped by CompleteUIData.
            if (dir_sound != null && dir_sound.Count > 0)
            {
                BindingSource bs = new BindingSource();
                bs.DataSource = dir_sound;
                cb_sound.DataSource = bs;
                cb_sound.DisplayMember = "Value";
                cb_sound.ValueMember = "Key";
                cb_sound.SelectedIndex = 0;
            }
            else
            {
                cb_sound.DataSource = null;
            }

            // Binding this list with its first entry selected runs cb_type_SelectedIndexChanged,
            // which fills cb_content and cb_condition for that type.
            if (GlobalInfo.g_dirWarnType != null && GlobalInfo.g_dirWarnType.Count > 0)
            {
                BindingSource bs = new BindingSource();
                bs.DataSource = GlobalInfo.g_dirWarnType;
                cb_type.DataSource = bs;
                cb_type.DisplayMember = "Value";
                cb_type.ValueMember = "Key";
                cb_type.SelectedIndex = 0;
            }

            if (GlobalInfo.g_dirWarnLimitTime != null && GlobalInfo.g_dirWarnLimitTime.Count > 0)
            {
                BindingSource bs = new BindingSource();
                bs.DataSource = GlobalInfo.g_dirWarnLimitTime;
                cb_limittime.DataSource = bs;
                cb_limittime.DisplayMember = "Value";
                cb_limittime.ValueMember = "Key";
                cb_limittime.SelectedIndex = 0;
            }
            // Defaults the effective period to the whole day; Modify mode overwrites both times
            // from the saved rule.
            dtp_effectivetime_begin.Text = "00:00:00";
            dtp_effectivetime_end.Text = "23:59:59";
        }

        private void InitUIData(WarnInfo info)
        {
            try
            {
                // Type and item are locked in Modify mode, so only the condition, threshold,
                // modes, period and limits can change.
                cb_type.Enabled = false;
                cb_content.Enabled = false;
                // Selecting the type rebinds cb_content and cb_condition for it, which must happen
                // before the condition string below selects entries in them.
                cb_type.SelectedValue = info.m_szType;
                // Expects "begin|end", as GetDataFromUI writes it, e.g. "09:00:00|15:00:00"; any
                // other count of parts keeps the 00:00:00 to 23:59:59 defaults.
                string[] arrDate = info.m_szEffectiveTime.Split('|');
                if (arrDate.Length == 2)
                {
                    dtp_effectivetime_begin.Text = arrDate[0];
                    dtp_effectivetime_end.Text = arrDate[1];
                }
                // Expects "itemKey|conditionKey|threshold"; any other count of parts leaves the
                // item, condition and threshold as bound.
                string[] arrCondition = info.m_szCondition.Split('|');
                if (arrCondition.Length == 3)
                {
                    cb_content.SelectedValue = arrCondition[0];
                    cb_condition.SelectedValue = arrCondition[1];
                    tb_value.Text = arrCondition[2];
                }
                // m_szWay holds WarnMode integers joined by '|'. Checking the sound box also
                // enables cb_sound through cb_music_notice_CheckedChanged, and the saved sound is
                // selected only when sound mode is listed.
                string[] arrWay = info.m_szWay.Split('|');
                foreach (string szWay in arrWay)
                {
                    if (szWay.Equals(((int)WarnMode.Form).ToString()))
                    {
                        cb_form_notice.Checked = true;
                    }
                    else if (szWay.Equals(((int)WarnMode.Sound).ToString()))
                    {
                        cb_music_notice.Checked = true;
                        cb_sound.SelectedValue = info.m_szSoundName;
                    }
                }
                // Expects "limitKey|count"; decimal.Parse throws on a non-number, and the catch
                // below keeps whatever was already filled in.
                string[] arrlimitCondition = info.m_szLimitCondition.Split('|');
                if (arrlimitCondition.Length == 2)
                {
                    cb_limittime.SelectedValue = arrlimitCondition[0];
                    // Value, not Text: under Mono setting Text makes the box drop the next text typed into it.
                    nud_count.Value = decimal.Parse(arrlimitCondition[1]);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null field in info, is logged; the form stays open with
                // the controls filled so far.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// With the designer's default 100 ms interval, the first tick raises Opacity from 0 to 0.5
        /// and shortens the interval to 10 ms; later ticks add 0.1 (0.6, 0.7, ...) until Opacity
        /// reaches 1, which is then pinned, and the timer stops with its interval set to 1000.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.Opacity < 0.5)
            {
                this.Opacity += 0.5;
                timer.Interval = 10;
            }
            else if (Opacity < 1)
            {
                this.Opacity += 0.1;
            }
            else
            {
                this.Opacity = 1;
                timer.Stop();
                timer.Interval = 1000;
            }
        }

        #region 服务端消息
        /// <summary>
        /// 收到服务端消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The Annex carries the HSMessageStruct. BeginInvoke runs MsgResponse on the
                // form's UI thread; if no window handle exists, the message is dropped.
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse del = (GlobalInfo.Del_MessageResponse)(new GlobalInfo.Del_MessageResponse(MsgResponse));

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
                // Only the WarnManager id is handled; any other id is ignored.
                int MsgId = msg.MsgId;
                switch (MsgId)
                {
                    case (int)enMessageID.WarnManager:
                        {
                            MsgResponse_WarnManager(msg);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void MsgResponse_WarnManager(HSMessageStruct msg)
        {
            // The response content is not examined, so every Response on the subscribed sign
            // closes the form.
            if (msg.MsgType == enHSMessageType.Response)
            {
                this.Close();
            }
        }
        #endregion

        private void cb_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both lists are cleared first so that a type other than "1" or "2", or one with empty
            // dictionaries, leaves no entries from the previous type.
            cb_content.DataSource = null;
            cb_condition.DataSource = null;

            // The cast relies on cb_type being bound to a Dictionary<string, string>, whose items
            // are KeyValuePair<string, string>.
            switch (((KeyValuePair<string, string>)cb_type.SelectedItem).Key)
            {
                case "1":
                    Dictionary<string, string> dir_quote = new Dictionary<string, string>();
                    if (GlobalInfo.g_oContractList != null)
                    {
                        // Iterates the list returned by CopyLock instead of the global list
                        // itself.
                        ContractArrayList list = GlobalInfo.g_oContractList.CopyLock();
                        foreach (ContractInfo contract in list)
                        {
                            string szKey = contract.m_lId.ToString();
                            // Keyed by contract id; only contracts whose show right equals
                            // enBoolType.True are listed, and the first contract seen for an id
                            // keeps its name.
                            if (!dir_quote.ContainsKey(szKey) && contract.m_cCParameterRights.m_iRights_Show == (int)enBoolType.True)
                            {
                                dir_quote.Add(szKey, contract.m_szName);
                            }
                        }
                    }
                    if (dir_quote != null && dir_quote.Count > 0)
                    {
                        BindingSource bs = new BindingSource();
                        bs.DataSource = dir_quote;
                        cb_content.DataSource = bs;
                        cb_content.DisplayMember = "Value";
                        cb_content.ValueMember = "Key";
                        cb_content.SelectedIndex = 0;
                    }
                    else
                    {
                        cb_content.DataSource = null;
                    }

                    if (GlobalInfo.g_dirQuoteWarnCondition != null && GlobalInfo.g_dirQuoteWarnCondition.Count > 0)
                    {
                        BindingSource bs = new BindingSource();
                        bs.DataSource = GlobalInfo.g_dirQuoteWarnCondition;
                        cb_condition.DataSource = bs;
                        cb_condition.DisplayMember = "Value";
                        cb_condition.ValueMember = "Key";
                        cb_condition.SelectedIndex = 0;
                    }
                    else
                    {
                        cb_condition.DataSource = null;
                    }

                    // Selects the sound file named "quote" if it exists; otherwise SelSoundByName
                    // leaves no sound selected.
                    SelSoundByName("quote");
                    break;
                case "2":
                    // Type "2" takes its items and conditions from fixed global dictionaries;
                    // selecting the first item runs cb_content_SelectedIndexChanged, which picks
                    // that item's sound.
                    if (GlobalInfo.g_dirFundsWarnItem != null && GlobalInfo.g_dirFundsWarnItem.Count > 0)
                    {
                        BindingSource bs = new BindingSource();
                        bs.DataSource = GlobalInfo.g_dirFundsWarnItem;
                        cb_content.DataSource = bs;
                        cb_content.DisplayMember = "Value";
                        cb_content.ValueMember = "Key";
                        cb_content.SelectedIndex = 0;
                    }
                    else
                    {
                        cb_content.DataSource = null;
                    }

                    if (GlobalInfo.g_dirFundsWarnCondition != null && GlobalInfo.g_dirFundsWarnCondition.Count > 0)
                    {
                        BindingSource bs = new BindingSource();
                        bs.DataSource = GlobalInfo.g_dirFundsWarnCondition;
                        cb_condition.DataSource = bs;
                        cb_condition.DisplayMember = "Value";
                        cb_condition.ValueMember = "Key";
                        cb_condition.SelectedIndex = 0;
                    }
                    else
                    {
                        cb_condition.DataSource = null;
                    }
                    break;
            }
        }

        private void cb_content_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only type "2" maps items to sounds: keys "1" to "4" select risk, rights, margn and
            // floatpl. Type "1" and any other key leave the sound as it was.
            switch (((KeyValuePair<string, string>)cb_type.SelectedItem).Key)
            {
                case "1":
                    break;
                case "2":
                    if (cb_content.SelectedItem != null)
                    {
                        // The item is boxed as a nullable KeyValuePair, and .Value unwraps it; the
                        // null check above ensures an item is present.
                        switch ((cb_content.SelectedItem as KeyValuePair<string, string>?).Value.Key)
                        {
                            case "1":
                                SelSoundByName("risk");
                                break;
                            case "2":
                                SelSoundByName("rights");
                                break;
                            case "3":
                                SelSoundByName("margn");
                                break;
                            case "4":
                                SelSoundByName("floatpl");
                                break;
                        }
                    }
                    break;
            }
        }

        private void SelSoundByName(string name)
        {
            // Clearing first means that, with no matching file, no sound stays selected, and a
            // save with sound mode checked then asks the user to pick one.
            cb_sound.SelectedIndex = -1;
            foreach (var item in cb_sound.Items)
            {
                // Compares with string.Equals, which is ordinal and case-sensitive, so "risk"
                // matches risk.wav but not Risk.wav.
                if ((item as KeyValuePair<string, string>?).Value.Key.Equals(name))
                {
                    cb_sound.SelectedItem = item;
                    break;
                }
            }
        }

        private void tb_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks every character except digits, backspace, '.' and '-'.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.')
            {
                // Only one decimal point: a second '.' is swallowed, e.g. "1.5" stays "1.5" when
                // '.' is typed again.
                if (tb_value.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '-')
            {
                // A minus sign is accepted only at the start of the text and only once; typing '-'
                // after "12" (caret at 2) is swallowed.
                if (tb_value.SelectionStart > 0 || tb_value.Text.Contains("-"))
                {
                    e.Handled = true;
                }
            }

            base.OnKeyPress(e);
        }

        private void b_save_Click(object sender, EventArgs e)
        {
            // Validation runs first; GetDataFromUI then returns null if building fails, and in
            // that case nothing is sent and the dialog stays open.
            if (CompleteUIData())
            {
                WarnInfo warninfo = GetDataFromUI();
                if (warninfo != null)
                {
                    HSMessageStruct msg = new HSMessageStruct();
                    // Add and Modify go out as WarnManagerAdd and WarnManagerModify counter
                    // requests; the reply comes back on the WarnManager Response sign subscribed
                    // in Load.
                    if (OperatorType == EditFormOperatorType.Add)
                    {
                        msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post,
                        (int)GarriRel.library.enMessageID.WarnManagerAdd, (int)GarriRel.library.enHSMessageType.CounterRequest);
                    }
                    else if (OperatorType == EditFormOperatorType.Modify)
                    {
                        msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post,
                        (int)GarriRel.library.enMessageID.WarnManagerModify, (int)GarriRel.library.enHSMessageType.CounterRequest);
                    }
                    msg.Content = warninfo;
                    m_oMessageClient.Broadcast(msg.oMessageDocument);

                    // Sets OK right after the broadcast, without waiting for the server's
                    // response.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private WarnInfo GetDataFromUI()
        {
            WarnInfo info = null;
            try
            {
                if (OperatorType == EditFormOperatorType.Modify)
                {
                    if (m_oModifyWarnInfo != null)
                    {
                        // Modify starts from Copy() of the rule being edited, so fields this
                        // method does not set come from that rule.
                        info = m_oModifyWarnInfo.Copy();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    info = new WarnInfo();
                    // A new rule's ID is the current time in 100-nanosecond ticks, written as a
                    // decimal string.
                    info.m_szID = DateTime.Now.Ticks.ToString();
                }
                // The casts rely on CompleteUIData having confirmed the selections; a null
                // selection here throws, is logged, and gives a null result.
                KeyValuePair<string, string> typeItem = (KeyValuePair<string, string>)cb_type.SelectedItem;
                info.m_szType = typeItem.Key;
                KeyValuePair<string, string> contentItem = (KeyValuePair<string, string>)cb_content.SelectedItem;
                KeyValuePair<string, string> conditionItem = (KeyValuePair<string, string>)cb_condition.SelectedItem;
                // Both pickers use the HH:mm:ss custom format, giving e.g. "09:30:00|15:00:00",
                // the layout InitUIData splits.
                info.m_szEffectiveTime = string.Format("{0}|{1}", dtp_effectivetime_begin.Text, dtp_effectivetime_end.Text);
                info.m_szCondition = string.Format("{0}|{1}|{2}", contentItem.Key, conditionItem.Key, tb_value.Text);
                string szWay = string.Empty;
                // With both modes checked the string becomes "<Form>|<Sound>|", and the trailing
                // '|' is trimmed below. m_szSoundName is set only when sound mode is on, so
                // otherwise it keeps its earlier value.
                if (cb_form_notice.Checked)
                {
                    szWay += (int)WarnMode.Form;
                    szWay += "|";
                }
                if (cb_music_notice.Checked)
                {
                    szWay += (int)WarnMode.Sound;
                    szWay += "|";
                    KeyValuePair<string, string> soundItem = (KeyValuePair<string, string>)cb_sound.SelectedItem;
                    info.m_szSoundName = soundItem.Key;
                }
                info.m_szWay = szWay.Trim('|');
                KeyValuePair<string, string> limitTimeItem = (KeyValuePair<string, string>)cb_limittime.SelectedItem;
                // The count has a minimum of 1 and the NumericUpDown default maximum of 100, so
                // the string is e.g. "<limitKey>|3".
                info.m_szLimitCondition = string.Format("{0}|{1}", limitTimeItem.Key, nud_count.Value);
            }
            catch (Exception ex)
            {
                info = null;
                Program.g_HSLog.Write(ex);
            }
            return info;
        }

        private bool CompleteUIData()
        {
            object value = cb_type.SelectedItem;
            if (value == null)
            {
                MessageBoxEx.Show(this, "请选择预警类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cb_type.Focus();
                return false;
            }
            // Rejects a period whose start is not before its end, e.g. 09:00:00 to 09:00:00 or
            // 15:00:00 to 09:00:00.
            if (dtp_effectivetime_begin.Value >= dtp_effectivetime_end.Value)
            {
                MessageBoxEx.Show(this, "有效时段起始时间必须小于截止时间!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtp_effectivetime_begin.Focus();
                return false;
            }
            value = cb_content.SelectedItem;
            if (value == null)
            {
                MessageBoxEx.Show(this, "请选择预警项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cb_content.Focus();
                return false;
            }
            value = cb_condition.SelectedItem;
            if (value == null)
            {
                MessageBoxEx.Show(this, "请选择预警条件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cb_condition.Focus();
                return false;
            }
            string szValue = tb_value.Text;
            // Only emptiness is checked here; tb_value_KeyPress limits which characters can be
            // typed.
            if (tb_value.Text.Length <= 0)
            {
                MessageBoxEx.Show(this, "请输入预警阈值!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tb_value.Focus();
                return false;
            }
            if (!cb_form_notice.Checked && !cb_music_notice.Checked)
            {
                MessageBoxEx.Show(this, "请至少选择一种预警方式!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cb_form_notice.Focus();
                return false;
            }
            value = cb_limittime.SelectedItem;
            if (value == null)
            {
                MessageBoxEx.Show(this, "请选择预警限制时间!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cb_limittime.Focus();
                return false;
            }
            // A sound is required only when sound mode is checked.
            if (cb_music_notice.Checked)
            {
                value = cb_sound.SelectedItem;
                if (value == null)
                {
                    MessageBoxEx.Show(this, "请选择预警提示音!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cb_sound.Focus();
                    return false;
                }
            }
            return true;
        }

        private void WarnForm_Edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; KeyPreview is set in the designer, so the form receives the
            // key before the focused control.
            if (e.KeyChar == (char)27)
            {
                Close();
            }
        }

        private void cb_music_notice_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the sound list usable only while sound mode is checked; the designer starts it
            // disabled.
            cb_sound.Enabled = cb_music_notice.Checked;
        }
    }
}
