/*
 * Queries schedule totals from a message service and lists them in a read-only grid, filtered by
 * contract, status, type, interval, count and start date. The constructors fill the contract and
 * status lists. OnLoad connects the HSMessageClient, fills the remaining filters, builds the grid
 * columns and sends the first request. RefreshScheduleData turns the filters into a request and
 * disables the header panel. Message_MessageReceived passes the reply through BeginInvoke to
 * MsgResponse on the UI thread, which stores it in DataTable_Source, rebuilds the grid through
 * InitViewData and re-enables the panel. Context-menu actions open detail or acceptance dialogs
 * for the selected row and query again when those dialogs return OK.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;

using Newtonsoft.Json;

#endregion

namespace TraderClient
{
    public partial class ScheduleTotalForm : DockContent,IFormSetting,IMessageDeal
    {
        #region 数据成员

        private long? m_ctid = null;
        /// <summary>
        /// Gives the DataRow behind the first selected grid row, or null when none is selected; the
        /// grid disallows multi-select, so there is at most one. The cast works because
        /// InitViewData binds a DataTable, whose rows reach the grid as DataRowView items of its
        /// DefaultView. Each read looks at the current selection again.
        /// </summary>
        private DataRow SelectedRow
        {
            get
            {
                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                {
                    return (view_main.SelectedRows[0].DataBoundItem as DataRowView).Row;
                }
                return null;
            }
        }
        /// <summary>
        /// Holds the last table received from the server. The getter builds an empty eleven-column
        /// table when the field is null or has no columns, so InitViewData can run before any reply
        /// and still find every column it reads. A server table is kept as set, without checking
        /// its columns. If one of the names read in InitViewData is missing, the DataRow indexer
        /// throws, InitViewData logs it and the grid keeps its previous content.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_sdid);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_fee);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_ptype);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_intervaldays);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_days);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_status);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_sttime);
                    m_dtDataTable.Columns.Add(MyKeys.Schedule_total_res_edtime);
                    return m_dtDataTable;
                }
            }
            set
            {
                m_dtDataTable = value;
            }
        }
        /// <summary>
        /// Created with the form, connected in OnLoad and disposed in OnClosing, or in OnLoad
        /// itself when setup fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in OnLoad from the form's text form and window handle, and sent as Sender on every
        /// request; it stays empty until OnLoad runs.
        /// </summary>
        private string m_szIdentity = String.Empty;
        /// <summary>
        /// Column template for the grid. InitView replaces it with the fourteen display columns,
        /// and InitViewData copies its schema for every rebuild, so the template itself never
        /// receives rows.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Backing field for DataTable_Source; null until the getter first runs or a reply is
        /// stored.
        /// </summary>
        private DataTable m_dtDataTable = null;

        #endregion

        #region 构造和析构函数

        /// <summary>
        /// InitializeComponent must come first because SetFormStyle and the Init methods use the
        /// designer's controls. Only the contract and status lists are filled here; the type and
        /// start-date filters and the grid columns wait for OnLoad.
        /// </summary>
        public ScheduleTotalForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
            InitContract();
            InitStatus();
        }

        /// <summary>
        /// Same setup as the parameterless constructor; the given ctid is stored in m_ctid before
        /// the combo lists are filled.
        /// </summary>
        public ScheduleTotalForm(long ctid)
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
            m_ctid = ctid;
            InitContract();
            InitStatus();
        }

        #endregion

        #region 重载函数

        /// <summary>
        /// Disposes the message client after the base Closing handling; the null check only guards
        /// the field, which is assigned when the form is created.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Sets up messaging before any request goes out. The identity combines the form's text
        /// form with its window handle, so separate open instances get different identities, and
        /// the reply handler is attached before Connect. InitView has to run before InitViewData,
        /// which copies the schema InitView builds, and RefreshScheduleData comes last because it
        /// reads the filter controls filled above. On any failure the client is disposed and the
        /// exception logged, leaving the form open with whatever was set up.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                InitTime();
                InitPtype();
                InitType();
                InitView();
                InitViewData();
                RefreshScheduleData(true);
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 加载功能

        /// <summary>
        /// Fills the contract filter with a leading -1 entry followed by each known contract id and
        /// name. Index 0 picks that entry, and RefreshScheduleData sends a contract id only when
        /// the index is above 0. Dictionary.Add throws on a repeated key, so a duplicate contract
        /// id, or one equal to -1, ends the constructor with an exception because nothing here
        /// catches it. With no contracts the list is cleared instead.
        /// </summary>
        private void InitContract()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> ctcodelist = new Dictionary<long, string>();
                ctcodelist.Add(-1, "全部");
                foreach (ContractInfo item in GlobalInfo.g_oContractList)
                {
                    ctcodelist.Add(item.m_lId, item.m_szName);
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = ctcodelist;

                this.cbb_contract.DisplayMember = "Value";
                this.cbb_contract.ValueMember = "Key";
                this.cbb_contract.DataSource = bs;
                if (ctcodelist != null && ctcodelist.Count > 0)
                    this.cbb_contract.SelectedIndex = 0;
            }
            else
            {
                this.cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// Same pattern as InitContract for the apply-type list: a -1 entry first, then each entry
        /// of dir_ScheuleApplyType, with index 0 selected. A -1 key in the global dictionary would
        /// make Add throw; OnLoad catches and logs it, which skips the rest of its setup.
        /// </summary>
        private void InitPtype()
        {
            if (GlobalInfo.dir_ScheuleApplyType.Count > 0)
            {
                Dictionary<int, string> list = new Dictionary<int, string>();
                list.Add(-1, "全部");
                foreach (KeyValuePair<int, string> item in GlobalInfo.dir_ScheuleApplyType)
                {
                    list.Add(item.Key, item.Value);
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = list;

                this.cbb_ptype.DisplayMember = "Value";
                this.cbb_ptype.ValueMember = "Key";
                this.cbb_ptype.DataSource = bs;
                if (GlobalInfo.dir_ScheuleApplyType != null && GlobalInfo.dir_ScheuleApplyType.Count > 0)
                    this.cbb_ptype.SelectedIndex = 0;
            }
            else
            {
                this.cbb_ptype.Items.Clear();
            }
        }

        /// <summary>
        /// Binds dir_ScheuleType directly, with no leading entry, so index 0 is a real type and its
        /// value is sent with every request. For any dealer type other than 3, the label and combo
        /// are hidden and the value is fixed to 2; b_reset_Click leaves that fixed value alone.
        /// </summary>
        private void InitType()
        {
            if (GlobalInfo.dir_ScheuleType.Count > 0)
            {
                BindingSource bs = new BindingSource();
                bs.DataSource = GlobalInfo.dir_ScheuleType;
                this.cbb_type.DisplayMember = "Value";
                this.cbb_type.ValueMember = "Key";
                this.cbb_type.DataSource = bs;
                if (GlobalInfo.dir_ScheuleType != null && GlobalInfo.dir_ScheuleType.Count > 0)
                    this.cbb_type.SelectedIndex = 0;
                if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType != 3)
                {
                    this.l_type.Visible = false;
                    this.cbb_type.Visible = false;
                    //非期转现商可提交：备货、服务、转让
                    this.cbb_type.SelectedValue = 2;
                }
            }
            else
            {
                this.cbb_type.Items.Clear();
            }
        }

        /// <summary>
        /// Binds dir_ScheduleStatus directly, so index 0 is its first entry; RefreshScheduleData
        /// treats index 0 as no status filter and sends a status only for later entries. The list
        /// is cleared instead when the contract list is empty.
        /// </summary>
        private void InitStatus()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                BindingSource bs = new BindingSource();
                bs.DataSource = GlobalInfo.dir_ScheduleStatus;

                this.cbb_status.DisplayMember = "Value";
                this.cbb_status.ValueMember = "Key";
                this.cbb_status.DataSource = bs;
                if (GlobalInfo.dir_ScheduleStatus != null && GlobalInfo.dir_ScheduleStatus.Count > 0)
                    this.cbb_status.SelectedIndex = 0;
            }
            else
            {
                this.cbb_status.Items.Clear();
            }
        }


        /// <summary>
        /// 初始化是日期选择器
        /// </summary>
        private void InitTime()
        {
            // Formatting to yyyy-MM-dd and parsing back drops the time of day, so a clock reading
            // of 14:35:10 gives 00:00:00 of the same day.
            DateTime time = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
            dtp_begintime.Value = time;
        }

        /// <summary>
        /// 根据日期和选择器获取对应开始、结束时间
        /// </summary>
        /// <param name="dtp"></param>
        /// <param name="isfirst"></param>
        /// <returns></returns>
        private DateTime GetDTPTime(DateTimePicker dtp, bool isfirst)
        {
            // With isfirst true, the picker's day comes back at 00:00:00. Otherwise one day is
            // added and one second taken off, giving 23:59:59 of that day. RefreshScheduleData
            // uses the true form for the start date it sends.
            DateTime time = DateTime.Parse(dtp.Value.ToString("yyyy-MM-dd"));
            //如果时为首选，则开始时间为 00：00：00
            if (isfirst)
            {
                return time;
            }
            return time.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// 搜索栏字段验证
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool ValidateFrom(out string errorMsg)
        {
            // Blank or whitespace-only boxes pass; anything else must fit int.TryParse, whose
            // default style also allows surrounding spaces. A digit-only entry can still fail when
            // it is too large: 3000000000 exceeds int's maximum of 2147483647, so the check
            // returns false with its message. The interval is checked before the count, so only
            // the first failure is reported. b_search_Click runs this before RefreshScheduleData,
            // whose int.Parse calls throw on the same text.
            errorMsg = string.Empty;
            //验证间隔天数数是否输入的是正确的整形
            if (!string.IsNullOrEmpty(t_dayinterval.Text.Trim()))
            {
                int tmpdins = 0;
                
                if (!int.TryParse(t_dayinterval.Text, out tmpdins))
                {
                    errorMsg = "履约日期间隔格式不正确";
                    return false;
                }
            }
            if(!string.IsNullOrEmpty(t_dayscount.Text.Trim()))
            {
                int tmpday = 0;
                
                if (!int.TryParse(t_dayscount.Text, out tmpday))
                {
                    errorMsg = "履约日期数量格式不正确";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 初始化视图
        /// 添加列、设置视图、默认交易列定义
        /// </summary>
        private void InitView()
        {
            // Builds the fourteen-column display table: the eleven source columns plus three
            // derived ones, the formatted quantity and the text forms of type and status. Binding
            // it to the grid first makes the grid generate a column per table column, which the
            // name lookups below need. A name that isn't in the grid returns null, and the first
            // property access then throws, which the catch only logs.
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_sdid); //排期ID
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_ctid); //商品ID
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_ctname); // 商品名称
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_qty);  //数量
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_unstandard_qty);  //数量
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_fee);  // 总费
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_intervaldays);  // 履约日间隔
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_days);  // 履约日数量
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_sttime);  // 起始履约日
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_edtime);  // 最后履约日
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_ptype);  // 排期类型
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_ptypestr);  // 排期类型
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_status);  // 当前状态
                m_dtViewTable.Columns.Add(MyKeys.Schedule_total_res_statusstr);  // 当前状态
                
                this.view_main.DataSource = m_dtViewTable;
                this.view_main.Columns[MyKeys.Schedule_total_res_sdid].HeaderText = "排期id";
                this.view_main.Columns[MyKeys.Schedule_total_res_ctid].HeaderText = "商品id";
                this.view_main.Columns[MyKeys.Schedule_total_res_ctname].HeaderText = "商品名称";
                this.view_main.Columns[MyKeys.Schedule_total_res_qty].HeaderText = "数量";
                this.view_main.Columns[MyKeys.Schedule_total_res_unstandard_qty].HeaderText = "数量";
                this.view_main.Columns[MyKeys.Schedule_total_res_fee].HeaderText = "费用";
                this.view_main.Columns[MyKeys.Schedule_total_res_intervaldays].HeaderText = "履约日间隔";
                this.view_main.Columns[MyKeys.Schedule_total_res_days].HeaderText = "履约日数量";
                this.view_main.Columns[MyKeys.Schedule_total_res_sttime].HeaderText = "起始履约日期";
                this.view_main.Columns[MyKeys.Schedule_total_res_edtime].HeaderText = "最后履约日期";
                this.view_main.Columns[MyKeys.Schedule_total_res_ptype].HeaderText = "排期类型";
                this.view_main.Columns[MyKeys.Schedule_total_res_ptypestr].HeaderText = "排期类型";
                this.view_main.Columns[MyKeys.Schedule_total_res_status].HeaderText = "状态";
                this.view_main.Columns[MyKeys.Schedule_total_res_statusstr].HeaderText = "状态";

                this.view_main.Columns[MyKeys.Schedule_total_res_sdid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_sdid].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctid].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctname].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_qty].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_unstandard_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_unstandard_qty].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_fee].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_fee].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_intervaldays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_intervaldays].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_days].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_days].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_sttime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_sttime].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_edtime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_edtime].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptype].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptypestr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptypestr].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_status].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_status].MinimumWidth = 150;
                this.view_main.Columns[MyKeys.Schedule_total_res_statusstr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.Schedule_total_res_statusstr].MinimumWidth = 150;

                // Six columns are hidden: the raw ids, raw quantity, raw type, type text and raw
                // status. That leaves contract name, formatted quantity, fee, interval, count, the
                // two dates and status text visible.
                this.view_main.Columns[MyKeys.Schedule_total_res_sdid].Visible = false;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctid].Visible = false;
                this.view_main.Columns[MyKeys.Schedule_total_res_status].Visible = false;
                this.view_main.Columns[MyKeys.Schedule_total_res_qty].Visible = false;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptype].Visible = false;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptypestr].Visible = false;

                this.view_main.Columns[MyKeys.Schedule_total_res_sdid].Tag = 0;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctid].Tag = 0;
                this.view_main.Columns[MyKeys.Schedule_total_res_status].Tag = 0;
                this.view_main.Columns[MyKeys.Schedule_total_res_qty].Tag = 0;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptype].Tag = 0;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptypestr].Tag = 0;

                // Programmatic sort mode stops header clicks from re-sorting; the order shown
                // comes from the view sort set in InitViewData.
                this.view_main.Columns[MyKeys.Schedule_total_res_sdid].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_unstandard_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_fee].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_intervaldays].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_days].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_sttime].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_edtime].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptype].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptypestr].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_status].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.Schedule_total_res_statusstr].SortMode = DataGridViewColumnSortMode.Programmatic;

                this.view_main.Columns[MyKeys.Schedule_total_res_sdid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.Schedule_total_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.Schedule_total_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.Schedule_total_res_unstandard_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.Schedule_total_res_fee].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.Schedule_total_res_intervaldays].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.Schedule_total_res_days].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.Schedule_total_res_sttime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.Schedule_total_res_edtime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.Schedule_total_res_ptypestr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.Schedule_total_res_status].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.view_main.Columns[MyKeys.Schedule_total_res_statusstr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // Automatic column generation is turned off only after the first bind, so the
                // columns configured above survive later DataSource changes. When InitViewData
                // binds a new table, the grid reuses them and matches each by its
                // DataPropertyName, which the generated columns took from the table's column
                // names.
                HSDataGridViewColumnSelector l_oColumnSelector = new HSDataGridViewColumnSelector(this.view_main);
                this.view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(this.view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 加载界面数据
        /// </summary>
        private void InitViewData()
        {
            // Rebuilds the grid from DataTable_Source. Each source row is copied into a fresh copy
            // of the view schema, with type and status text looked up in the global dictionaries
            // and the quantity formatted by the row's contract. The new table replaces the grid's
            // data source only after every row is built, so an exception partway through leaves
            // the previous rows on screen.
            try
            {
                DataRow[] rowslist = DataTable_Source.Select();
                if (rowslist != null)
                {
                    // Copying and then clearing rows keeps all fourteen columns of the template
                    // without touching the template itself.
                    DataTable dttmp = this.m_dtViewTable.Copy();
                    dttmp.Rows.Clear();

                    int iOrderNum = 1;
                    foreach (DataRow item in rowslist)
                    {
                        DataRow newrow = dttmp.NewRow();
                        newrow[MyKeys.Schedule_total_res_sdid] = item[MyKeys.Schedule_total_res_sdid];
                        newrow[MyKeys.Schedule_total_res_ctid] = item[MyKeys.Schedule_total_res_ctid];
                        newrow[MyKeys.Schedule_total_res_ctname] = item[MyKeys.Schedule_total_res_ctname];
                        newrow[MyKeys.Schedule_total_res_qty] = item[MyKeys.Schedule_total_res_qty];
                        newrow[MyKeys.Schedule_total_res_fee] = item[MyKeys.Schedule_total_res_fee];
                        // The raw type text is kept in the hidden type column even when it does
                        // not parse; only the lookup uses the parsed number.
                        int atype = 0;
                        int.TryParse(item[MyKeys.Schedule_total_res_ptype].ToString(), out atype);
                        newrow[MyKeys.Schedule_total_res_ptype] = item[MyKeys.Schedule_total_res_ptype].ToString();
                        // An unknown ptype value, or an unparsable one that became 0, leaves the
                        // type text empty rather than failing the row.
                        if (GlobalInfo.dir_ScheuleApplyType.ContainsKey(atype))
                            newrow[MyKeys.Schedule_total_res_ptypestr] = GlobalInfo.dir_ScheuleApplyType[atype];
                        newrow[MyKeys.Schedule_total_res_intervaldays] = item[MyKeys.Schedule_total_res_intervaldays];
                        newrow[MyKeys.Schedule_total_res_days] = item[MyKeys.Schedule_total_res_days];
                        newrow[MyKeys.Schedule_total_res_sttime] = item[MyKeys.Schedule_total_res_sttime];
                        newrow[MyKeys.Schedule_total_res_edtime] = item[MyKeys.Schedule_total_res_edtime];
                        newrow[MyKeys.Schedule_total_res_status] = item[MyKeys.Schedule_total_res_status];
                        // Status follows the type pattern: unparsable text becomes 0, and a number
                        // missing from dir_ScheduleStatus leaves the status text empty while the
                        // raw status is still copied.
                        int status = 0;
                        int.TryParse(item[MyKeys.Schedule_total_res_status].ToString(), out status);
                        if (GlobalInfo.dir_ScheduleStatus.ContainsKey(status))
                            newrow[MyKeys.Schedule_total_res_statusstr] = GlobalInfo.dir_ScheduleStatus[status];

                        // int.TryParse overwrites the -1 initial value with 0 on failure, so an id
                        // that is not numeric or exceeds int range is looked up as 0. When no
                        // contract is found, the raw quantity is shown unformatted. Otherwise an
                        // unparsable quantity reaches FormatUnStanardQty as 0.
                        int ctid = -1;
                        int.TryParse(item[MyKeys.Schedule_total_res_ctid].ToString(), out ctid);
                        ContractInfo ctinfo = GlobalInfo.g_oContractList.GetLock(ctid);
                        if (ctinfo != null)
                        {
                            decimal qty = new decimal();
                            decimal.TryParse(item[MyKeys.Schedule_total_res_qty].ToString(), out qty);
                            newrow[MyKeys.Schedule_total_res_unstandard_qty] = ctinfo.FormatUnStanardQty(qty);
                        }
                        else
                        {
                            newrow[MyKeys.Schedule_total_res_unstandard_qty] = item[MyKeys.Schedule_total_res_qty];
                        }

                        dttmp.Rows.Add(newrow);
                        iOrderNum++;
                    }
                    //按照执行时间排序
                    dttmp.DefaultView.Sort = string.Format("{0} desc", MyKeys.Schedule_total_res_sttime);
                    //加载数据
                    this.view_main.DataSource = dttmp;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 刷新数据

        /// <summary>
        /// Builds one request from the current filters and sends it to the business service without
        /// waiting; the answer arrives later through MsgResponse. The dealer id, start date, type,
        /// page size 1000 and page 0 always go in. Contract and status go in only for indexes above
        /// 0, and interval and count only when not blank. If int.Parse throws on bad text, the
        /// catch logs it before Notify, so nothing is sent and the panel stays enabled.
        /// </summary>
        private void RefreshScheduleData(bool showwait)
        {
            try
            {
                HSMessageStruct requestStruct = new HSMessageStruct();
                // Sign packs the message type, the non-real-time query tag and the global quantity
                // setting into GlobalInfo's format string.
                requestStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMessageType.RequestScheduleTotal, (int)enQueryTag.NonRealTime, GlobalInfo.g_iMsgQuantity);
                requestStruct.Sender = m_szIdentity;
                requestStruct.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add(MyKeys.Schedule_total_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                if (cbb_contract.SelectedIndex > 0)
                    data.Add(MyKeys.Schedule_total_req_ctid, cbb_contract.SelectedValue);
                if (cbb_status.SelectedIndex > 0)
                    data.Add(MyKeys.Schedule_total_req_status, cbb_status.SelectedValue);
                if(!string.IsNullOrEmpty(t_dayinterval.Text.Trim()))
                {
                    data.Add(MyKeys.Schedule_total_res_intervaldays, int.Parse(t_dayinterval.Text.Trim()));
                }
                if(!string.IsNullOrEmpty(t_dayscount.Text.Trim()))
                {
                    data.Add(MyKeys.Schedule_total_req_days, int.Parse(t_dayscount.Text.Trim()));
                }

                // Only the start of the chosen day goes out, as yyyy-MM-dd 00:00:00; no end date
                // is sent.
                data.Add(MyKeys.Schedule_total_req_stdate, GetDTPTime(dtp_begintime, true).ToString("yyyy-MM-dd HH:mm:ss"));
                
                // SelectedValue is sent as it stands, so an empty type list sends null.
                data.Add(MyKeys.Schedule_total_req_type, this.cbb_type.SelectedValue);

                data.Add(MyKeys.View_pagecount, 1000);
                data.Add(MyKeys.View_page, 0);
                requestStruct.Content = data;

                //发送设置数据
                m_oMessageClient.Notify(requestStruct.Receiver, requestStruct.oMessageDocument);
                // Disabling the panel blocks filter edits and further searches until a
                // RequestScheduleTotal message handled in MsgResponse enables it again.
                p_head.Enabled = false;

                // The loading circle is docked to fill like the grid and added to the form before
                // it, so it sits above the grid while shown.
                if (showwait)
                {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region IFormSetting Members

        public void SetLanguage()
        {
        }

        /// <summary>
        /// Must run after InitializeComponent, since it reaches view_main. DoubleBuffered is
        /// protected on Control, so it is set on the grid through reflection with the non-public
        /// instance flags.
        /// </summary>
        public void SetFormStyle()
        {
            //不闪控件
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            //双缓存DataGridView
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);
            //应用图标
            this.Icon = Program.g_Picture.GetIcon("fico_closeorder");
            //设置DataGridView皮肤
            SetGridViewStytle();
        }
        /// <summary>
        /// 设置GridView皮肤
        /// </summary>
        private void SetGridViewStytle()
        {
            // Overrides the designer's grid colours, row font and header sizing with the global
            // skin and account settings; header height becomes fixed rather than auto-sized.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;

            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        #endregion

        #region IMsgDeal Members

        /// <summary>
        /// BeginInvoke posts MsgResponse to the form's UI thread and returns without waiting for
        /// the grid rebuild. Messages that arrive while the window handle doesn't exist are
        /// dropped. If Annex is not an HSMessageStruct, the cast yields null, and MsgResponse then
        /// fails on msg.MsgId and logs it.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct RecStruct = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse oDel_MsgResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(oDel_MsgResponse, new object[] { RecStruct });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 消息响应
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            // Only RequestScheduleTotal is handled; other ids fall to the default and are ignored.
            // A Response whose Content is a DataTable replaces DataTable_Source and rebuilds the
            // grid. Any other message with that id, such as one without a table, still re-enables
            // the panel and stops the loading circle, leaving the old rows.
            try
            {
                int MsgID = msg.MsgId;
                switch (MsgID)
                {
                    default:
                        break;
                    case (int)enMessageType.RequestScheduleTotal: 
                        {
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                DataTable dttmp = msg.Content as DataTable;
                                if (dttmp != null)
                                {
                                    DataTable_Source = dttmp;
                                    InitViewData();
                                }
                            }
                            p_head.Enabled = true;
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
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

        #region 消息处理
        /// <summary>
        /// Dispatches on item Name, so these strings must match the names set in the designer.
        /// Refresh queries at once. The other two actions need a selected row and a positive id,
        /// and query again only when their dialog returns OK.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    RefreshScheduleData(true);
                }
                else if (e.ClickedItem.Name.Equals("menuitem_schedule_accept"))
                {
                    if (SelectedRow != null)
                    {
                        // long.TryParse writes 0 on failure, so an unparsable id fails the ctid >
                        // 0 test and nothing opens.
                        long ctid = -1;
                        long.TryParse(SelectedRow[MyKeys.Schedule_total_res_ctid].ToString(), out ctid);
                        if (ctid > 0)
                        {
                            // The contract lookup result is passed to the dialog even when null.
                            // An unparsable quantity or fee becomes 0, an unparsable edtime
                            // becomes DateTime.MinValue, and an unparsable schedule id becomes 0.
                            ContractInfo ctinfo = GlobalInfo.g_oContractList.GetLock(ctid);
                            decimal qty = new decimal();
                            decimal.TryParse(SelectedRow[MyKeys.Schedule_total_res_qty].ToString(), out qty);
                            decimal fee = new decimal();
                            decimal.TryParse(SelectedRow[MyKeys.Schedule_total_res_fee].ToString(), out fee);
                            DateTime fdate = new DateTime();
                            DateTime.TryParse(SelectedRow[MyKeys.Schedule_total_res_edtime].ToString(),out fdate);
                            long sdid = -1;
                            long.TryParse(SelectedRow[MyKeys.Schedule_total_res_sdid].ToString(), out sdid);
                            ScheduleAcceptForm acceptform = new ScheduleAcceptForm(ctinfo,qty,fee,fdate,sdid);
                            // ShowDialog with this form as owner blocks until the dialog closes;
                            // any result other than OK leaves the grid as it is.
                            if (acceptform.ShowDialog(this) == DialogResult.OK)
                            {
                                RefreshScheduleData(true);
                            }
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_detail"))
                {
                    if (SelectedRow != null)
                    {
                        long sdid = -1;
                        // As with the contract id, a failed parse gives 0 and the detail dialog is
                        // not opened.
                        long.TryParse(SelectedRow[MyKeys.Schedule_total_res_sdid].ToString(), out sdid);
                        if (sdid > 0)
                        {
                            ScheduleDetailForm detailform = new ScheduleDetailForm(sdid);
                            if (detailform.ShowDialog(this) == DialogResult.OK)
                            {
                                RefreshScheduleData(true);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Each mouse press resets the cursor to the arrow. On a right press the menu is detached
        /// when the hit is the column header row or the top-left corner, and attached again
        /// anywhere else, so a right click on the headers opens no menu.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                //点击右键
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo l_oHitTestInfo;
                    l_oHitTestInfo = this.view_main.HitTest(e.X, e.Y);
                    //如果点击的是表头
                    if (l_oHitTestInfo.Type == DataGridViewHitTestType.ColumnHeader || l_oHitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        this.view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        //设置右键菜单
                        this.view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Paints a row number into each row header, counting down from the top: with 5 rows, index
        /// 0 shows 5 and index 4 shows 1. It uses the column header font and the row header text
        /// colour, offset 10 and 5 pixels from the row's corner, and the brush is disposed after
        /// each row.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush l_oBrush = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int l_iRowsCount = 0;
                    l_iRowsCount = this.view_main.RowCount - e.RowIndex;
                    String l_strIndex = l_iRowsCount.ToString();
                    e.Graphics.DrawString(l_strIndex, this.view_main.ColumnHeadersDefaultCellStyle.Font, l_oBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
                {
                    decimal value = new decimal();
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                    {
                        if (value < decimal.Zero)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (value > decimal.Zero)
                        {
                            e.CellStyle.ForeColor = Color.Red;
                            e.CellStyle.SelectionForeColor = Color.Red;
                        }
                        else
                        {
                            e.CellStyle.ForeColor = Color.Black;
                            e.CellStyle.SelectionForeColor = Color.Black;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the global layout icon over the top-left header cell after the grid paints. With
        /// the designer's 40-pixel row header, the x position is 40 / 2 - 9 = 11, and y is 3.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Works out the accept item's visibility each time the menu opens, starting from hidden.
        /// It shows only with a selected row, dealer type 3, a type other than 1 and a status equal
        /// to enScheduleParticipantStatus.Apply. For example, a type 2 row in Apply status shows
        /// it, while type 1 or any other status hides it. Unparsable type or status values become
        /// 0. This handler doesn't change the detail and refresh items.
        /// </summary>
        private void menu_view_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                this.menuitem_schedule_accept.Visible = false;

                if (this.view_main.SelectedRows.Count > 0)
                {
                    if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType == 3)
                    {
                        this.menuitem_schedule_accept.Visible = true;
                        if (SelectedRow != null)
                        {
                            //履划单摘牌
                            int ptype = 0;
                            int.TryParse(SelectedRow[MyKeys.Schedule_total_res_ptype].ToString(), out ptype);
                            int status = 0;
                            int.TryParse(SelectedRow[MyKeys.Schedule_total_res_status].ToString(), out status);

                            if (1 == ptype || status != (int)enScheduleParticipantStatus.Apply)
                            {
                                this.menuitem_schedule_accept.Visible = false;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 条件查询
        //只允许整数
        private void t__dayinterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 08 is the integer 8, the backspace code, so digits and backspace pass and every
            // other typed character, the minus sign included, is dropped. Char.IsDigit also
            // accepts non-ASCII decimal digits such as full-width ones, which int.TryParse
            // rejects, so those are caught later by ValidateFrom.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar!=08)
            {
                e.Handled = true;
            }
        }
        //只允许整数
        private void t__dayscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter for the count box, with the same full-width digit case left to
            // ValidateFrom.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 08)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Within this form, only this path validates before querying; on failure the message is
        /// shown in a box and no request is sent.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
           
            string errorMsg;
            bool result = ValidateFrom(out errorMsg);
            if (result)
            {
                RefreshScheduleData(true);
            }
            else
            {
                MessageBoxEx.Show(string.Format("错误提示:{0}",errorMsg), "提示消息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns the contract, status and apply-type lists to their first entry, which for
        /// contract and apply type is the -1 entry, and clears both number boxes. The type list is
        /// reset only for dealer type 3, so other dealers keep the value 2 set by InitType. The
        /// start date is left as it is and no query is sent.
        /// </summary>
        private void b_reset_Click(object sender, EventArgs e)
        {
            if (cbb_contract.Items.Count > 0)
            {
                this.cbb_contract.SelectedIndex = 0;
            }
            if (cbb_status.Items.Count > 0)
            {
                this.cbb_status.SelectedIndex = 0;
            }
            if (cbb_ptype.Items.Count > 0)
            {
                this.cbb_ptype.SelectedIndex = 0;
            }
            if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType == 3)
            {
                if (this.cbb_type.Items.Count > 0)
                {
                    this.cbb_type.SelectedIndex = 0;
                }
            }
            this.t_dayinterval.Text = "";
            this.t_dayscount.Text = "";
        }
        #endregion



        /// <summary>
        /// A right click on a row outside the current selection moves the selection to that row, so
        /// the menu and SelectedRow act on the row under the pointer. Clicks on the header row,
        /// index -1, leave the selection unchanged. When exactly one row is selected, the current
        /// cell also moves to the clicked cell.
        /// </summary>
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                //如果当前用户右击鼠标
                if (e.Button == MouseButtons.Right)
                {
                    if (e.RowIndex >= 0)
                    {
                        //如果当前焦点不在选择行，则将焦点定位到当前单元格
                        if (!view_main.Rows[e.RowIndex].Selected)
                        {
                            view_main.ClearSelection();
                            view_main.Rows[e.RowIndex].Selected = true;
                        }
                        //计算选取行的数量
                        if (view_main.SelectedRows.Count == 1)
                        {
                            view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}
