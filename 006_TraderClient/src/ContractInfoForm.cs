/*
 * Shows a dockable, read-only grid of parameters for one contract chosen from a drop-down. On load
 * it gives a message client an identity built from the form's string and window handle, then
 * connects it. It then builds a six-column table and fills the combo box from a copy of the global
 * contract list, keeping only contracts whose show-rights flag is 1. Each new selection looks up
 * the contract by id and rebinds the grid to a fresh nine-row copy of the table. Incoming messages
 * are posted to the UI thread with BeginInvoke, where MsgResponse reads only the message id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using System.Reflection;

namespace TraderClient
{
    public partial class ContractInfoForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Created with the form, but given an identity, a handler and a connection only in
        /// ContractInfoForm_Load.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Stays empty until Load, because it is built from the window handle.
        /// </summary>
        string m_szIdentity = string.Empty;

        /// <summary>
        /// Template holding only the six-column schema. InitViewData copies it for every contract
        /// shown, so this table never holds rows itself.
        /// </summary>
        DataTable m_dtViewTable = new DataTable(); 

        /// <summary>
        /// InitializeComponent must run first, because SetFormStyle reads and changes view_main.
        /// </summary>
        public ContractInfoForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// The order matters. InitView must build and bind the columns before InitContract selects
        /// index 0, since that selection calls InitViewData, which copies m_dtViewTable and relies
        /// on those columns.
        /// </summary>
        private void ContractInfoForm_Load(object sender, EventArgs e)
        { 
            // Reading Handle creates the window if it does not exist yet. Two open instances
            // differ by handle, which keeps their identities distinct.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString(); 
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
            m_oMessageClient.Connect(HSMessageServer.ServerSite); 

            InitView();

            InitContract();
        }

        //初始化商品
        private void InitContract()
        {
            try
            {
                // Reset so that the first selection, index 0, is not skipped by the inequality
                // check in cb_contract_SelectedIndexChanged.
                m_iContractSelIndex = -1;
                //合约下拉列表
                Dictionary<long, string> dir_Contract = new Dictionary<long, string>();
                // If the global list is null, the dictionary stays empty and the else branch below
                // unbinds the combo box.
                if (GlobalInfo.g_oContractList != null)
                {
                    //加锁
                    ContractArrayList oContractCopy = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo info in oContractCopy)
                    {
                        // When two entries share an id, the first one kept wins and later ones are
                        // ignored.
                        if (!dir_Contract.ContainsKey(info.m_lId))
                        {
                            // Only contracts whose show-rights value is exactly 1 are offered.
                            if (info.m_cCParameterRights.m_iRights_Show == 1)
                            {
                                dir_Contract.Add(info.m_lId, info.m_szName);
                            } 
                        }
                    }
                }
                // The dictionary is never null at this point, so the real test is whether at least
                // one contract passed the filters.
                if (dir_Contract != null && dir_Contract.Count > 0)
                {
                    // The handler is detached while binding, because assigning DataSource can move
                    // the selection by itself and would otherwise load a contract too early.
                    cb_contract.SelectedIndexChanged -= new EventHandler(cb_contract_SelectedIndexChanged);
                    BindingSource binding = new BindingSource();
                    binding.DataSource = dir_Contract;
                    cb_contract.DataSource = binding;
                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    if (cb_contract.Items.Count > 0)
                    {
                        // Clears whatever selection the binding made, so the assignment to 0 below
                        // is a real change that raises the event.
                        cb_contract.SelectedIndex = -1;
                    }
                    cb_contract.SelectedIndexChanged += new EventHandler(cb_contract_SelectedIndexChanged);
                    if (cb_contract.Items.Count > 0)
                    {
                        // The handler is attached again, so this assignment fires it and loads the
                        // first contract into the grid.
                        cb_contract.SelectedIndex = 0;
                    }
                }
                else
                {
                    // With no contracts the combo box is emptied. The grid keeps whatever rows it
                    // already had, which are none on first load.
                    cb_contract.DataSource = null;
                }
                
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //初始化表
        private void InitView()
        {
            try
            {
                // Three name/value pairs sit side by side, so each grid row carries up to three
                // parameters.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_name);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_value);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_name_1);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_value_1);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_name_2);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_value_2);

                view_main.DataSource = m_dtViewTable;


                view_main.Columns[MyKeys.Contract_view_name].HeaderText = "项目";
                view_main.Columns[MyKeys.Contract_view_value].HeaderText = "项目值";

                view_main.Columns[MyKeys.Contract_view_name_1].HeaderText = "项目";
                view_main.Columns[MyKeys.Contract_view_value_1].HeaderText = "项目值";

                view_main.Columns[MyKeys.Contract_view_name_2].HeaderText = "项目";
                view_main.Columns[MyKeys.Contract_view_value_2].HeaderText = "项目值";

                // At 100 pixels minimum per column, the six columns need at least 600 pixels. That
                // is more than the 562-pixel client width set by the designer.
                view_main.Columns[MyKeys.Contract_view_name].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_name].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_view_value].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_value].MinimumWidth = 100;

                view_main.Columns[MyKeys.Contract_view_name_1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_name_1].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_view_value_1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_value_1].MinimumWidth = 100;

                view_main.Columns[MyKeys.Contract_view_name_2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_name_2].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_view_value_2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_value_2].MinimumWidth = 100;

                // With Programmatic sort mode, clicking a header does not reorder the fixed
                // parameter rows.
                view_main.Columns[MyKeys.Contract_view_name].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_value].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_name_1].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_value_1].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_name_2].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_value_2].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.Contract_view_name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_value].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_name_1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_value_1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_name_2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_value_2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // This is set after the first binding. When InitViewData assigns a new table, the
                // grid keeps these configured columns and does not generate fresh ones.
                view_main.AutoGenerateColumns = false;
                GlobalFunc.KeepGridColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //初始化表格数据
        private void InitViewData(ContractInfo info)
        {
            try
            {
                // A null contract, for example one whose id was not found, leaves the grid
                // unchanged.
                if (info != null)
                {
                    // Remembers the selected row so the same parameter row can be highlighted
                    // again after rebinding.
                    int index_sel = -1;
                    if (view_main.SelectedRows.Count > 0)
                    {
                        index_sel = view_main.SelectedRows[0].Index;
                    }

                    //copy一个dt出来赋值
                    DataTable dt = m_dtViewTable.Copy(); 
                    // Copy brings over the schema and any rows. Clearing the rows leaves only the
                    // nine rows added below.
                    dt.Rows.Clear();//清空行
                    AddViewRow(dt, "商品代码", info.m_szSymbol, "商品名称", info.m_szName, "", "");
                    AddViewRow(dt, "交易单位", info.m_iAgreeUnit.ToString(), "最大净持货数量", info.m_cCParameterQty.m_dbNetMaxQty.ToString(), "最大买持货数量", info.m_cCParameterQty.m_dbBuyMaxQty.ToString());
                    AddViewRow(dt, "单笔最大交易数量", info.m_cCParameterQty.m_dbMaxQty.ToString(), "单笔最小交易数量", info.m_cCParameterQty.m_dbMinQty.ToString(),"最大卖持货数量", info.m_cCParameterQty.m_dbSellMaxQty.ToString());
                    // The numeric type code is shown as is, unless the global dictionary has a
                    // display text for it.
                    string szChargeType_value = info.m_cCParameterCharge.m_iChargeType.ToString();
                    if (GlobalInfo.dir_ChargeType.ContainsKey(info.m_cCParameterCharge.m_iChargeType))
                    {
                        szChargeType_value = GlobalInfo.dir_ChargeType[info.m_cCParameterCharge.m_iChargeType];
                    }
                    AddViewRow(dt, "手续费类型", szChargeType_value, "订立手续费系数", info.m_cCParameterCharge.m_dbCharge_Open.ToString(), "调期手续费系数", info.m_cCParameterCharge.m_dbCharge_Close.ToString());
                    string szMarginType_value = info.m_cCParameterMargin.m_iMarginType.ToString();
                    if (GlobalInfo.dir_MarginType.ContainsKey(info.m_cCParameterMargin.m_iMarginType))
                    {
                        szMarginType_value = GlobalInfo.dir_MarginType[info.m_cCParameterMargin.m_iMarginType];
                    }
                    AddViewRow(dt, "履约金算法", szMarginType_value, "占用履约金系数", info.m_cCParameterMargin.m_dbMargin_Userd.ToString(), "冻结履约金系数", info.m_cCParameterMargin.m_dbMargin_Freezed.ToString());

                    // The three tier rows leave the first name cell blank and put the tier label
                    // in the first value cell.
                    AddViewRow(dt, "", "阶梯一", "维持履约金系数", info.m_cCParameterMargin.m_dbMargin_Hold_1.ToString(), "交收剩余天数", info.m_cCParameterMargin.m_iMargin_Hold_Days_1.ToString());
                    AddViewRow(dt, "", "阶梯二", "维持履约金系数", info.m_cCParameterMargin.m_dbMargin_Hold_2.ToString(), "交收剩余天数", info.m_cCParameterMargin.m_iMargin_Hold_Days_2.ToString());
                    AddViewRow(dt, "", "阶梯三", "维持履约金系数", info.m_cCParameterMargin.m_dbMargin_Hold_3.ToString(), "交收剩余天数", info.m_cCParameterMargin.m_iMargin_Hold_Days_3.ToString());

                    string szDeferredType_value = info.m_cCParameterDeferred.m_iDeferredType.ToString();
                    if (GlobalInfo.dir_DeferredType.ContainsKey(info.m_cCParameterDeferred.m_iDeferredType))
                    {
                        szDeferredType_value = GlobalInfo.dir_DeferredType[info.m_cCParameterDeferred.m_iDeferredType];
                    }
                    AddViewRow(dt, "调期费类型", szDeferredType_value, "买入调期费系数", info.m_cCParameterDeferred.m_dbDeferred_buy.ToString(), "卖出调期费系数", info.m_cCParameterDeferred.m_dbDeferred_sell.ToString());
                      

                    // Binding a new table replaces all rows. ClearSelection then removes the
                    // default selection the grid places on the first row.
                    view_main.DataSource = dt;
                    view_main.ClearSelection();
                    // Because the test is > 0, row 0 is never reselected. For example, if row 3
                    // was selected, it is selected again, since 9 rows > 3. If row 0 was selected,
                    // nothing ends up selected.
                    if (index_sel > 0)
                    {
                        if (view_main.RowCount > index_sel)
                        {
                            view_main.Rows[index_sel].Selected = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //添加一行数据
        private void AddViewRow(DataTable dt, string name, string value, string name1, string value1, string name2,string value2)
        {
            try
            {
                // The table must contain all six named columns. Otherwise the assignment throws,
                // the exception is logged, and the row is not added.
                DataRow dr = dt.NewRow();
                dr[MyKeys.Contract_view_name] = name;
                dr[MyKeys.Contract_view_value] = value;
                dr[MyKeys.Contract_view_name_1] = name1;
                dr[MyKeys.Contract_view_value_1] = value1;
                dr[MyKeys.Contract_view_name_2] = name2;
                dr[MyKeys.Contract_view_value_2] = value2;
                dt.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        #region 语言设置
        /// <summary>
        /// Required by IFormSetting, and the body is empty: no text is changed here.
        /// </summary>
        public void SetLanguage()
        { 
        }
        #endregion

        #region 界面风格设置
        public void SetFormStyle()
        {
            // DataGridView.DoubleBuffered is a protected property, so it is turned on through a
            // non-public instance reflection lookup to reduce flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            PropertyInfo pi = view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance);
            pi.SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_contract");
            SetGridViewStytle();
        }
        //表格风格
        private void SetGridViewStytle()
        {
            // Skin colours from global settings replace the colours the designer set. This method
            // runs from the constructor, after InitializeComponent.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            //向上滚动动态加载时列头的固定问题
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Single borders are used for headers and cells alike, so the grid lines and header
            // edges match.
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region 消息定义

        //消息响应
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The payload is cast from the message's Annex. Any other type throws here, and
                // the exception is caught and logged.
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                //定义消息处理器响应
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // The event may arrive on another thread, so the response is posted to the UI
                // thread. Messages that arrive while the form has no window handle are dropped.
                if (this.IsHandleCreated) this.BeginInvoke(del, new object[] { msg });

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //响应
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Only the message id is read, so received messages change nothing on screen.
                int msgId = msg.MsgId;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion  

        //切换商品
        int m_iContractSelIndex = -1;
        /// <summary>
        /// Loads the grid for the newly chosen contract. Index -1, set while rebinding, and a
        /// repeat of the current index are both ignored.
        /// </summary>
        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_contract.SelectedIndex >= 0 && cb_contract.SelectedIndex != m_iContractSelIndex)
                {
                    KeyValuePair<long, string> kv = (KeyValuePair<long, string>)cb_contract.SelectedItem;
                    // Looks the contract up in the global list by the dictionary key, its id, held
                    // in the selected item.
                    ContractInfo info = GlobalInfo.g_oContractList.GetLock(kv.Key);
                    InitViewData(info); 
                    // The index is stored even if InitViewData logged an exception, so choosing
                    // the same entry again will not retry the load.
                    m_iContractSelIndex = cb_contract.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Every mouse press on the grid sets its cursor back to the arrow.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            view_main.Cursor = Cursors.Arrow;
        }
    }
}
