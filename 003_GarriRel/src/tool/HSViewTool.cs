/*
 * A paging bar user control: the host sets PageRecordCount and RecordTotalCount, which derive
 * MaxPage, and sets CurPage after loading a page. Each of these setters refreshes the page label
 * and button states through SetButtonEnable. The navigation buttons, jump box and page-size combo
 * only raise PageChangeEvent with a requested page number and leave loading and setting CurPage to
 * the subscriber. The last-page button is the exception: it also sets CurPage itself.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GarriRel.tool
{
    public class HSViewTool : UserControl
    {
        private System.Windows.Forms.Button b_first;
        private System.Windows.Forms.Button b_pre;
        private System.Windows.Forms.Button b_next;
        private System.Windows.Forms.Button b_last;
        private System.Windows.Forms.TextBox tb_gopage;
        private System.Windows.Forms.Label l_pageinfo;
        private System.Windows.Forms.Button b_go;
        public System.Windows.Forms.Label l_totalrecorde;
        private HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.ComboBox cb_pagecount;

        private System.ComponentModel.IContainer components = null;

        //当页面发生改变时触发事件。
        public event PageChange PageChangeEvent;

        //当前页
        int m_iCurPage = 0;
        /// <summary>
        /// Setting CurPage only redraws the label and buttons; it does not raise PageChangeEvent,
        /// so the host can set it after loading without looping.
        /// </summary>
        public int CurPage
        {
            get { return m_iCurPage; }
            set
            {
                m_iCurPage = value;
                SetButtonEnable();
            }             
        }

        //最大页数
        int m_iMaxPage = 0;
        public int MaxPage
        {
            get { return m_iMaxPage; }
            set
            {
                m_iMaxPage = value;

                SetButtonEnable();

                // Widens the page label as MaxPage gains digits; at 99 or fewer pages the width is
                // left unchanged.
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

        //记录总数。
        int m_iRecordTotalCount = 0;
        [System.ComponentModel.DefaultValue(50)]
        [System.ComponentModel.Browsable(true)]
        public int RecordTotalCount
        {
            get { return m_iRecordTotalCount; }
            set
            {
                m_iRecordTotalCount = value;

                int iMaxPage = 0;

                // Ceiling division, e.g. 230 records at 50 per page gives 230/50 = 4 with
                // remainder 30, so 5 pages. With a non-positive page size MaxPage stays 0 and
                // every navigation control is disabled.
                if (PageRecordCount > 0)
                {
                    iMaxPage = m_iRecordTotalCount / PageRecordCount;
                    if (m_iRecordTotalCount % PageRecordCount != 0)
                    {
                        iMaxPage++;
                    }

                }
                MaxPage = iMaxPage;

                // A zero or negative total clears the summary label; any exception while filling
                // it is swallowed.
                try
                {
                    if (m_iRecordTotalCount > 0)
                    {
                        l_totalrecorde.Text = string.Format("(共 {0} 页 {1} 条记录)", MaxPage, m_iRecordTotalCount, PageRecordCount);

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


        
        //每页的记录数
        int m_iPageRecordCount = int.MaxValue;
        [System.ComponentModel.Browsable(false)]
        public int PageRecordCount
        {
            get 
            {
                // The combo's text wins over the stored field. Since the constructor selects an
                // item, the field is only consulted while that text is empty.
                if (cb_pagecount.Text.Length > 0)
                {
                    return Convert.ToInt32(cb_pagecount.Text);

                }
                else
                {
                    return m_iPageRecordCount; 
                }
            }
            set
            {
                // A non-positive value reselects the third item, 500 per page. If the index
                // changes, the combo handler raises PageChangeEvent(1).
                if (value > 0)
                {
                    m_iPageRecordCount = value;
                    cb_pagecount.Text = m_iPageRecordCount.ToString();
                }
                else
                {
                    cb_pagecount.SelectedIndex = 2;
                }
            }
        }

        #region 转移给权限控件。
        int m_iOperateRight = 0;
        public int OperateRight
        {
            get 
            {
                return m_iOperateRight ;
            }
            set
            {
                m_iOperateRight = value;
            }
        }
        #endregion

        public HSViewTool()
        {
            InitializeComponent();

            // No handler is subscribed yet at this point, so this selection sets the default page
            // size without requesting a page.
            cb_pagecount.SelectedIndex = 2;
        }

        private void SetButtonEnable()
        {
            // If CurPage is beyond MaxPage, for example after the total shrank, the label shows
            // max/max, while button states still use the stored CurPage.
            if (m_iMaxPage < m_iCurPage)
            {
                l_pageinfo.Text = string.Format("{0}/{1}", m_iMaxPage, m_iMaxPage);
            }
            else
            {
                l_pageinfo.Text = string.Format("{0}/{1}", m_iCurPage, m_iMaxPage);
            }

            if (m_iMaxPage > 0)
            {

                b_go.Enabled = true;
                tb_gopage.Enabled = true;

                // With one page and CurPage 1, this branch disables first/previous and the check
                // below disables next/last, so only the jump controls stay enabled.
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

                if (m_iCurPage == m_iMaxPage)
                {
                    b_next.Enabled = false;
                    b_last.Enabled = false;
                }
            }
            else
            {
                b_first.Enabled = false;
                b_pre.Enabled = false;
                b_next.Enabled = false;
                b_last.Enabled = false;
                b_go.Enabled = false;
                tb_gopage.Enabled = false;

            }
        }

        #region
        private void b_first_Click(object sender, EventArgs e)
        {
            // The previous and next handlers send CurPage-1 or CurPage+1 unchecked. They rely on
            // SetButtonEnable disabling these buttons at the first and last pages.
            if (PageChangeEvent != null)
                PageChangeEvent(1);
        }

        private void b_pre_Click(object sender, EventArgs e)
        {
            if (PageChangeEvent != null)
                PageChangeEvent(CurPage - 1);
        }

        private void b_next_Click(object sender, EventArgs e)
        {
            if (PageChangeEvent != null)
                PageChangeEvent(CurPage + 1);
        }

        private void b_last_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons, this one updates CurPage before raising the event.
            CurPage = m_iMaxPage;

            if (PageChangeEvent != null)
                PageChangeEvent(CurPage);
        }

        private void b_go_Click(object sender, EventArgs e)
        {
            try
            {
                int iCurpage = Convert.ToInt32(tb_gopage.Text);

                // The jump is dropped when the typed page equals the current one or is outside
                // 1..MaxPage. Parse failures are swallowed.
                if (iCurpage != m_iCurPage && iCurpage > 0 && iCurpage <= m_iMaxPage)
                {
                    if (PageChangeEvent != null)
                        PageChangeEvent(iCurpage);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A page-size change always restarts at page 1. MaxPage is only recomputed when
        /// RecordTotalCount is set again.
        /// </summary>
        private void cb_pagecount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PageChangeEvent != null)
                PageChangeEvent(1);
        }

        #endregion
        private void tb_gopage_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Typing a number larger than MaxPage replaces it with MaxPage. This assignment
                // re-enters the handler once with a value that passes.
                int gopage = Convert.ToInt32(tb_gopage.Text);
                if (gopage > MaxPage)
                    tb_gopage.Text = MaxPage.ToString();


            }
            catch 
            {
                // On a parse failure the last character is dropped and the caret moved to the end.
                // For example, "12a" becomes "12", and the re-fired handler then accepts it. An
                // empty box fails the parse but has nothing to remove, so the recursion stops.
                if (tb_gopage.Text.Length > 0)
                {
                    tb_gopage.Text = tb_gopage.Text.Remove(tb_gopage.Text.Length - 1);
                }
                tb_gopage.Select(tb_gopage.Text.Length, 0);

            }

        }

        public delegate void PageChange(int page);


        /// <summary>
        /// Passing false disables every child except the page-size combo. Passing true re-derives
        /// the per-page button states instead of enabling everything.
        /// </summary>
        public void SetControlEnable(bool flag)
        {
            this.b_first.Enabled = flag;
            this.b_pre.Enabled = flag;
            this.l_pageinfo.Enabled = flag;
            this.b_next.Enabled = flag;
            this.b_last.Enabled = flag;
            this.tb_gopage.Enabled = flag;
            this.b_go.Enabled = flag;
            this.l_totalrecorde.Enabled = flag;

            if (flag)
            {
                SetButtonEnable();
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every child docks Left and they are added in reverse order, so cb_pagecount, added last,
        /// ends up leftmost at x = 0 and l_totalrecorde rightmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.b_first = new System.Windows.Forms.Button();
            this.b_pre = new System.Windows.Forms.Button();
            this.b_next = new System.Windows.Forms.Button();
            this.b_last = new System.Windows.Forms.Button();
            this.tb_gopage = new System.Windows.Forms.TextBox();
            this.l_pageinfo = new System.Windows.Forms.Label();
            this.b_go = new System.Windows.Forms.Button();
            this.l_totalrecorde = new System.Windows.Forms.Label();
            this.cb_pagecount = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // b_first
            // 
            this.b_first.AutoSize = true;
            this.b_first.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_first.FlatAppearance.BorderSize = 0;
            this.b_first.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_first.Location = new System.Drawing.Point(51, 0);
            this.b_first.Margin = new System.Windows.Forms.Padding(0);
            this.b_first.Name = "b_first";
            this.b_first.Size = new System.Drawing.Size(39, 20);
            this.b_first.TabIndex = 1;
            this.b_first.Text = "首页";
            this.b_first.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_first.UseVisualStyleBackColor = true;
            this.b_first.Click += new System.EventHandler(this.b_first_Click);
            // 
            // b_pre
            // 
            this.b_pre.AutoSize = true;
            this.b_pre.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_pre.FlatAppearance.BorderSize = 0;
            this.b_pre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_pre.Location = new System.Drawing.Point(90, 0);
            this.b_pre.Margin = new System.Windows.Forms.Padding(0);
            this.b_pre.Name = "b_pre";
            this.b_pre.Size = new System.Drawing.Size(51, 20);
            this.b_pre.TabIndex = 2;
            this.b_pre.Text = "前一页";
            this.b_pre.UseVisualStyleBackColor = true;
            this.b_pre.Click += new System.EventHandler(this.b_pre_Click);
            // 
            // b_next
            // 
            this.b_next.AutoSize = true;
            this.b_next.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_next.FlatAppearance.BorderSize = 0;
            this.b_next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_next.Location = new System.Drawing.Point(176, 0);
            this.b_next.Margin = new System.Windows.Forms.Padding(0);
            this.b_next.Name = "b_next";
            this.b_next.Size = new System.Drawing.Size(51, 20);
            this.b_next.TabIndex = 3;
            this.b_next.Text = "下一页";
            this.b_next.UseVisualStyleBackColor = true;
            this.b_next.Click += new System.EventHandler(this.b_next_Click);
            // 
            // b_last
            // 
            this.b_last.AutoSize = true;
            this.b_last.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_last.FlatAppearance.BorderSize = 0;
            this.b_last.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_last.Location = new System.Drawing.Point(227, 0);
            this.b_last.Margin = new System.Windows.Forms.Padding(0);
            this.b_last.Name = "b_last";
            this.b_last.Size = new System.Drawing.Size(39, 20);
            this.b_last.TabIndex = 4;
            this.b_last.Text = "尾页";
            this.b_last.UseVisualStyleBackColor = true;
            this.b_last.Click += new System.EventHandler(this.b_last_Click);
            // 
            // tb_gopage
            // 
            this.tb_gopage.Dock = System.Windows.Forms.DockStyle.Left;
            this.tb_gopage.Location = new System.Drawing.Point(266, 0);
            this.tb_gopage.Name = "tb_gopage";
            this.tb_gopage.Size = new System.Drawing.Size(43, 21);
            this.tb_gopage.TabIndex = 5;
            this.tb_gopage.Text = "1";
            this.tb_gopage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_gopage.TextChanged += new System.EventHandler(this.tb_gopage_TextChanged);
            // 
            // l_pageinfo
            // 
            this.l_pageinfo.AutoSize = true;
            this.l_pageinfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_pageinfo.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_pageinfo.Location = new System.Drawing.Point(141, 0);
            this.l_pageinfo.Margin = new System.Windows.Forms.Padding(0);
            this.l_pageinfo.Name = "l_pageinfo";
            this.l_pageinfo.Size = new System.Drawing.Size(35, 18);
            this.l_pageinfo.TabIndex = 4;
            this.l_pageinfo.Text = "0/0";
            this.l_pageinfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // b_go
            // 
            this.b_go.AutoSize = true;
            this.b_go.Dock = System.Windows.Forms.DockStyle.Left;
            this.b_go.FlatAppearance.BorderSize = 0;
            this.b_go.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_go.Location = new System.Drawing.Point(309, 0);
            this.b_go.Margin = new System.Windows.Forms.Padding(0);
            this.b_go.Name = "b_go";
            this.b_go.Size = new System.Drawing.Size(39, 20);
            this.b_go.TabIndex = 6;
            this.b_go.Text = "跳转";
            this.b_go.UseVisualStyleBackColor = true;
            this.b_go.Click += new System.EventHandler(this.b_go_Click);
            // 
            // l_totalrecorde
            // 
            this.l_totalrecorde.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_totalrecorde.Location = new System.Drawing.Point(348, 0);
            this.l_totalrecorde.Name = "l_totalrecorde";
            this.l_totalrecorde.Size = new System.Drawing.Size(542, 20);
            this.l_totalrecorde.TabIndex = 10;
            this.l_totalrecorde.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_pagecount
            // 
            this.cb_pagecount.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_pagecount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_pagecount.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_pagecount.FormattingEnabled = true;
            this.cb_pagecount.Items.AddRange(new object[] {
            "50",
            "100",
            "500",
            "1000"});
            this.cb_pagecount.Location = new System.Drawing.Point(0, 0);
            this.cb_pagecount.Name = "cb_pagecount";
            this.cb_pagecount.Size = new System.Drawing.Size(51, 20);
            this.cb_pagecount.TabIndex = 0;
            this.cb_pagecount.SelectedIndexChanged += new System.EventHandler(this.cb_pagecount_SelectedIndexChanged);
            // 
            // HSViewTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.Controls.Add(this.l_totalrecorde);
            this.Controls.Add(this.b_go);
            this.Controls.Add(this.tb_gopage);
            this.Controls.Add(this.b_last);
            this.Controls.Add(this.b_next);
            this.Controls.Add(this.l_pageinfo);
            this.Controls.Add(this.b_pre);
            this.Controls.Add(this.b_first);
            this.Controls.Add(this.cb_pagecount);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HSViewTool";
            this.Size = new System.Drawing.Size(903, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
