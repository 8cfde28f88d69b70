/*
 * A paging bar that shows the current page out of the maximum and enables or disables its
 * navigation controls to match. The caller assigns RecordTotalCount, which derives MaxPage from
 * the page size chosen in the drop-down list, and assigns CurPage. The buttons, the jump box and a
 * change of page size do not move pages themselves: they raise PageChangeEvent with the requested
 * page number. Only the last-page button also sets CurPage before raising.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BrivaDex.tool
{
    public partial class HSViewTool : UserControl
    {
        #region 变量定义
        /// <summary>
        /// 当前页
        /// </summary>
        private int m_iCurPage;
        /// <summary>
        /// 最大页
        /// </summary>
        private int m_iMaxPage;
        /// <summary>
        /// 每页大小
        /// </summary>
        private int m_iPageRecordCount = int.MaxValue;
        /// <summary>
        /// 记录总数
        /// </summary>
        private int m_iRecordTotalCount;
        /// <summary>
        /// 我的权限
        /// </summary>
        private int m_iOperateRight;
        //事件处理器
        private PageChange m_pPageChange;
        #endregion


        public HSViewTool()
        {
            // The constructor then selects the list's third entry, 50. No PageChangeEvent handler
            // can be attached yet, so that selection raises nothing.
            InitializeComponent();
            //选中第三项
            cb_pagecount.SelectedIndex = 2;
        }


        #region 属性
        /// <summary>
        /// 当前页
        /// </summary>
        public int CurPage
        {
            get
            {
                return m_iCurPage;
            }
            set
            {
                m_iCurPage = value;
                // Every change of CurPage or MaxPage refreshes the page label and the button
                // states.
                SetButtonEnable();
            }
        }

        /// <summary>
        /// 最大页
        /// </summary>
        public int MaxPage
        {
            get
            {
                return m_iMaxPage;
            }
            set
            {
                m_iMaxPage = value;
                SetButtonEnable();
                // The label is widened in steps for longer page numbers. A maximum of 99 or less
                // leaves the width as it is.
                if (m_iMaxPage > 99999)
                {
                    l_pageinfo.Width = 100;
                }
                else if (m_iMaxPage > 9999)
                {
                    l_pageinfo.Width = 85;
                }
                else if (m_iMaxPage > 999)
                {
                    l_pageinfo.Width = 70;
                }
                else if (m_iMaxPage > 99)
                {
                    l_pageinfo.Width = 60;
                }
            }
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(false)]
        public int RecordTotalCount
        {
            get
            {
                return m_iRecordTotalCount;
            }
            set
            {
                m_iRecordTotalCount = value;
                int page = 0;
                if (PageRecordCount > 0)
                {
                    // Ceiling division: 123 records at 50 per page give 2 with remainder 23, so 3
                    // pages. A page size of 0 or less gives 0 pages.
                    page = m_iRecordTotalCount / PageRecordCount;
                    if (m_iRecordTotalCount % PageRecordCount != 0)
                    {
                        page += 1;
                    }
                }
                // MaxPage is recomputed only here, so after the page size changes, the caller must
                // assign RecordTotalCount again for the page count to follow.
                this.MaxPage = page;
                //设置记录总数的说明
                try
                {
                    if (m_iRecordTotalCount > 0)
                    {
                        // For example, 123 records at 50 per page show "(共 3 页 123 条记录)". No
                        // records clear the text.
                        this.l_totalrecorde.Text = string.Format("(共 {0} 页 {1} 条记录)", MaxPage, m_iRecordTotalCount, PageRecordCount);
                    }
                    else
                    {
                        l_totalrecorde.Text = "";
                    }
                }
                catch
                {
                }
            }
        }

        #region 分页大小
        /// <summary>
        /// 分页大小
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int PageRecordCount
        {
            get
            {
                if (cb_pagecount.Text.Length > 0)
                {
                    // The list holds only numeric entries, so this parse normally succeeds. The
                    // int.MaxValue fallback applies only while the list text is empty.
                    return Convert.ToInt32(cb_pagecount.Text);
                }
                return m_iPageRecordCount;
            }
            set
            {
                if (value > 0)
                {
                    m_iPageRecordCount = value;
                    cb_pagecount.Text = m_iPageRecordCount.ToString();
                }
                else
                { 
                    // A value of 0 or less falls back to the third entry, 50. If that changes the
                    // selected index, page 1 is requested through the index-changed handler.
                    cb_pagecount.SelectedIndex = 2;
                }
            }
        }
        #endregion

        #region 改变每页条数
        /// <summary>
        /// 改变每页条数
        /// </summary>
        public event PageChange PageChangeEvent
        {
            add
            {
                m_pPageChange += value;
            }
            remove
            {
                m_pPageChange -= value;
            }
        }
        #endregion

        /// <summary>
        /// 我的权限
        /// </summary>
        public int OperateRight
        {
            get
            {
                return m_iOperateRight;
            }
            set
            {
                m_iOperateRight = value;
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 页码改变后 控制按钮状态
        /// </summary>
        private void SetButtonEnable()
        {
            if (m_iMaxPage < m_iCurPage)
            {
                // If CurPage exceeds MaxPage, the label shows the maximum twice. For example, page
                // 5 of 3 shows "3/3".
                l_pageinfo.Text = string.Format("{0}/{1}", m_iMaxPage, m_iMaxPage);
            }
            else
            {
                l_pageinfo.Text = string.Format("{0}/{1}", m_iCurPage, m_iMaxPage);
            }
            //只有当最大页大于0时才可用
            if (m_iMaxPage > 0)
            {
                b_go.Enabled = true;
                tb_gopage.Enabled = true;
               //当前页等于第一页 第一页控件不再可用
                if (m_iCurPage == 1)
                {
                    b_first.Enabled = false;
                    b_pre.Enabled = false;
                    b_next.Enabled = true;
                    b_last.Enabled = true;
                }
                else
                {
                    b_first.Enabled = true;
                    b_pre.Enabled = true;
                    b_next.Enabled = true;
                    b_last.Enabled = true;
                }
                // Applied after the first-page rule, so a single page with CurPage 1 disables all
                // four navigation buttons.
                if (m_iCurPage == m_iMaxPage)
                {
                    b_next.Enabled = false;
                    b_last.Enabled = false;
                }
            }
            else
            {
                // With no pages, every navigation control and the jump box are disabled.
                b_first.Enabled = false;
                b_pre.Enabled = false;
                b_next.Enabled = false;
                b_last.Enabled = false;
                b_go.Enabled = false;
                tb_gopage.Enabled = false;
            }
        }
        #endregion

        #region 按钮控制
        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_first_Click(object sender, EventArgs e)
        {
            if (m_pPageChange != null)
            {
                //定义事件必须带上参数
                m_pPageChange(1);
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_pre_Click(object sender, EventArgs e)
        {
            if (m_pPageChange != null)
            {
                // Previous and next compute from CurPage without range checks. They rely on
                // SetButtonEnable having disabled them at the first and last page.
                m_pPageChange(CurPage -1);
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_next_Click(object sender, EventArgs e)
        {
            if (m_pPageChange != null)
            {
                m_pPageChange(CurPage + 1);
            }
        }

        /// <summary>
        /// 尾页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_last_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons, this one updates CurPage itself before asking for the
            // page.
            CurPage = m_iMaxPage;
            if(m_pPageChange != null)
            {
                m_pPageChange(CurPage);
            }
        }

        /// <summary>
        /// 跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_go_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric text throws here, and the catch below ignores the click.
                int page = Convert.ToInt32(tb_gopage.Text);
                //当前页和文本框不同,跳转页的数值大于0,跳转页不能大于最大页
                if (page != m_iCurPage && page > 0 && page <= m_iMaxPage)
                {
                    if(m_pPageChange != null)
                    {
                        m_pPageChange(page);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 下拉框状态改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_pagecount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_pPageChange != null)
            {
                // Any change of page size asks for page 1 again.
                m_pPageChange(1);
            }
        }
        /// <summary>
        /// 跳转框文本框变化后按钮设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_gopage_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int gopage = Convert.ToInt32(tb_gopage.Text);
                if (gopage > MaxPage)
                {
                    // Writing Text re-enters this handler. On the second pass the value equals
                    // MaxPage, so the change stops there.
                    tb_gopage.Text = MaxPage.ToString();
                }
            }
            catch
            {
                if (tb_gopage.Text.Length > 0)
                {
                    // Each failed parse drops the last character, and the re-entered handler keeps
                    // trimming. "1a2" becomes "1a" and then "1"; empty text only moves the caret.
                    tb_gopage.Text = tb_gopage.Text.Remove(tb_gopage.Text.Length - 1);
                    
                }
                tb_gopage.Select(tb_gopage.Text.Length, 0);
            }
        }
        #endregion

        /// <summary>
        /// 设置控件可用性
        /// </summary>
        /// <param name="flag"></param>
        public void SetControlEnable(bool flag)
        {
            b_first.Enabled = flag;
            b_pre.Enabled = flag;
            l_pageinfo.Enabled = flag;
            b_next.Enabled = flag;
            b_last.Enabled = flag;
            tb_gopage.Enabled = flag;
            b_go.Enabled = flag;
            l_totalrecorde.Enabled = flag;
            if (flag)
            {
                // Enabling re-applies the page rules instead of leaving every button enabled, so
                // the first and last page still disable their buttons.
                SetButtonEnable();
            }
        }

        /// <summary>
        /// 页码改变委托
        /// </summary>
        /// <param name="page"></param>
        public delegate void PageChange(int page);
    }
}
