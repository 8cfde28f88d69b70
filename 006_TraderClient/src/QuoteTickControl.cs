/*
 * Shows a live tick chart of buy, sell and last prices for one contract, with order actions on a
 * right-click menu. InitTickChart loads the contract's recent history from
 * GlobalInfo.m_dirHisQuote into a MyTickChart and starts one background worker. UpdateQuote,
 * called from the network thread, queues matching quotes, and the worker drains the queue through
 * UpdateQuote_UI, which appends a point and repaints. PaintQH renders either a waiting image or
 * the chart into a bitmap and copies it onto the control. While m_IsWaitUpdate is true, live
 * quotes are dropped and the menu is withheld.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace TraderClient
{

    public class QuoteTickControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_sj_open;
        private ToolStripMenuItem menuitem_xj_open;
        private ToolStripMenuItem menuitem_sj_close;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuitem_chart;
        /// <summary>
        /// Lets the owner enable the context menu; it is read only on right mouse down.
        /// </summary>
        public bool m_bIsShowMenu;
        /// <summary>
        /// Holds the shown contract and its price list; every path here reads or replaces its
        /// oContractInfo.
        /// </summary>
        private MyTickChart m_oHSTickChart = new MyTickChart();
        /// <summary>
        /// 是否正在等待刷新
        /// </summary>
        private bool m_IsWaitUpdate = true;
        /// <summary>
        /// Set while a paint is running and guarded by m_PaintLock, so an overlapping request from
        /// the worker, a UI event or a setter is dropped rather than drawn twice at once.
        /// </summary>
        private bool m_IsPaint;
        private readonly object m_PaintLock = new object();
        /// <summary>
        /// Filled by UpdateQuote on the network thread and drained by the worker; both sides lock
        /// on the queue itself.
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        private Thread m_DealQuoteThread;
        /// <summary>
        /// While this is true the worker loop keeps running; ClearData sets it to false.
        /// </summary>
        private bool m_bStopDealQuoteThread = true;

        public QuoteTickControl()
        {
            InitializeComponent();
            SetLanguage();
        }

        public void SetLanguage()
        {
            menuitem_sj_open.Text = HSLanguage.GetString("key_quotetickcontrol_menuitem_sj_open", "市价建仓");
            menuitem_xj_open.Text = HSLanguage.GetString("key_quotetickcontrol_menuitem_xj_open", "指价建仓");
            menuitem_sj_close.Text = HSLanguage.GetString("key_quotetickcontrol_menuitem_sj_close", "市价平仓");
        }

        /// <summary>
        /// 清楚数据
        /// </summary>
        public void ClearData()
        {
            try
            {
                // Clearing the flag ends the loop at its next check, and Abort then interrupts a
                // worker that is sleeping or drawing.
                m_bStopDealQuoteThread = false;
                if (m_DealQuoteThread != null)
                {
                    m_DealQuoteThread.Abort();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="contract"></param>
        public void InitTickChart(ContractInfo contract, out bool isupdate)
        {
            isupdate = false;
            try
            {
                if (contract != null)
                {
                    // A reload happens only when no contract is shown yet or the id differs;
                    // passing the same contract again keeps the chart and only repaints.
                    if (m_oHSTickChart.oContractInfo == null || m_oHSTickChart.oContractInfo.m_lId != contract.m_lId)
                    {
                        // Waiting mode is set first, so live quotes for the new contract are
                        // ignored until its history is in place.
                        m_IsWaitUpdate = true;
                        m_oHSTickChart.ClearContractInfo();
                        m_oHSTickChart.oContractInfo = contract.Copy();

                        //  显示历史价格
                        if (GlobalInfo.m_dirHisQuote.ContainsKey(contract.m_lId))
                        {
                            HisQuoteArrayList quotes = GlobalInfo.m_dirHisQuote[contract.m_lId].CopyLock();
                            // Keeps at most one tick per pixel of width. With 500 quotes and a
                            // width of 375, pos is 125: the first 125 quotes are skipped and the
                            // newest 375 are added. With fewer quotes than pixels, pos is clamped
                            // to 0 and all quotes are added.
                            int pos = quotes.Count - this.Width;
                            if (pos < 0)
                            {
                                pos = 0;
                            }
                            int i = 0;
                            TickQuote item;
                            foreach (Quote quote in quotes)
                            {
                                if (i >= pos)
                                {
                                    // The caller's contract, not the stored copy, converts each
                                    // quote to prices, so after the loop its QuoteInfo holds the
                                    // last historical quote.
                                    contract.QuoteInfo = quote;
                                    item = new TickQuote();
                                    // Each quote becomes one TickQuote, with the time as HH:mm:ss
                                    // and the buy, sell and last prices as decimals. A quote that
                                    // does not convert throws, and the catch ends the load with
                                    // waiting mode still on.
                                    item.m_szDateTime = Convert.ToDateTime(quote.qt).ToString("HH:mm:ss");
                                    item.m_dbBuy = Convert.ToDecimal(contract.GetCurBuyPrice_sz());
                                    item.m_dbSell = Convert.ToDecimal(contract.GetCurSellPrice_sz());
                                    item.m_dbNew = Convert.ToDecimal(contract.GetCurLastPrice_sz());
                                    m_oHSTickChart.PriceListTick.AddLock(item);
                                }
                                i++;
                            }
                            // Live quotes are accepted only from here on.
                            m_IsWaitUpdate = false;
                        }
                        else
                        {
                            // No history is held for this contract yet, so waiting mode stays on
                            // and isupdate tells the caller that history still has to be obtained.
                            isupdate = true;
                        }
                    }
                }
                // The worker is created once per control, even when contract is null. It runs as a
                // background thread, so it does not keep the process alive.
                if (m_DealQuoteThread == null)
                {
                    m_DealQuoteThread = new Thread(new ThreadStart(DealQuoteMenthd));
                    m_DealQuoteThread.IsBackground = true;
                    m_DealQuoteThread.Start();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally 
            {
                // Repaints in every case, so either the waiting image or the loaded chart is
                // shown.
                PaintQH();
            }
        }

        /// <summary>
        /// Worker loop: takes at most one quote per pass under the queue lock, draws it outside the
        /// lock, then sleeps 1 ms so an empty queue does not spin at full speed.
        /// </summary>
        private void DealQuoteMenthd()
        {
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    Quote qp = null;
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 0)
                        {
                            qp = m_QuoteQueue.Dequeue();
                        }
                    }
                    // Quotes taken before the control has a window handle are discarded, because
                    // drawing needs CreateGraphics.
                    if (qp != null && this.IsHandleCreated)
                    {
                        UpdateQuote_UI(qp);
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Rebuilds the chart from the full stored history of the current contract, without the
        /// width limit that InitTickChart applies. oContractInfo must already be set by
        /// InitTickChart.
        /// </summary>
        public void UpdateTickChart()
        {
            try
            {
                m_IsWaitUpdate = true;
                if (GlobalInfo.m_dirHisQuote.ContainsKey(m_oHSTickChart.oContractInfo.m_lId))
                {
                    HisQuoteArrayList quotes = GlobalInfo.m_dirHisQuote[m_oHSTickChart.oContractInfo.m_lId].CopyLock();
                    // Old points are cleared only when history exists; otherwise the existing
                    // points remain.
                    m_oHSTickChart.ClearQuoteInfo();
                    ContractInfo contract = m_oHSTickChart.oContractInfo.Copy();
                    TickQuote item;
                    foreach (Quote quote in quotes)
                    {
                        contract.QuoteInfo = quote;
                        item = new TickQuote();
                        item.m_szDateTime = Convert.ToDateTime(quote.qt).ToString("HH:mm:ss");
                        item.m_dbBuy = Convert.ToDecimal(contract.GetCurBuyPrice_sz());
                        item.m_dbSell = Convert.ToDecimal(contract.GetCurSellPrice_sz());
                        item.m_dbNew = Convert.ToDecimal(contract.GetCurLastPrice_sz());
                        m_oHSTickChart.PriceListTick.AddLock(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                // Waiting mode ends here even when no history was found or the load failed, so
                // live quotes are accepted afterwards.
                m_IsWaitUpdate = false;
                PaintQH();
            }
        }
        public delegate void Del_UpdateQuote(Quote quote);
        /// <summary>
        /// 推送过来  net 线程
        /// </summary>
        /// <param name="quote"></param>
        public void UpdateQuote(Quote quote)
        {
            try
            {
                // Quotes are dropped while waiting, and any quote whose id differs from the shown
                // contract's is ignored, so the queue only holds points for the current chart.
                if (!m_IsWaitUpdate && quote != null)
                {
                    if (m_oHSTickChart.oContractInfo.m_lId == quote.id)
                    {
                        lock (m_QuoteQueue)
                        {
                            // The queued item is quote.Copy(), not the instance the network thread
                            // passed in.
                            m_QuoteQueue.Enqueue(quote.Copy());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void UpdateQuote_UI(Quote quote)
        {
            try
            {
                // The id is checked again because the shown contract can change between enqueueing
                // and drawing; stale quotes are discarded.
                if (m_oHSTickChart.oContractInfo.m_lId == quote.id)
                {
                    // A copy of the contract computes the prices, so the stored contract's
                    // QuoteInfo is left untouched.
                    ContractInfo contract = m_oHSTickChart.oContractInfo.Copy();
                    contract.QuoteInfo = quote;
                    TickQuote item = new TickQuote();
                    item.m_szDateTime = Convert.ToDateTime(quote.qt).ToString("HH:mm:ss");
                    item.m_dbBuy = Convert.ToDecimal(contract.GetCurBuyPrice_sz());
                    item.m_dbSell = Convert.ToDecimal(contract.GetCurSellPrice_sz());
                    item.m_dbNew = Convert.ToDecimal(contract.GetCurLastPrice_sz());
                    m_oHSTickChart.PriceListTick.AddLock(item);
                    PaintQH();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 画tick
        /// </summary>
        private void PaintQH()
        {
            bool acquired = false;
            try
            {
                // The check and the set happen together under the lock. The flag, not the lock, is
                // held while drawing, so a second caller returns at once.
                lock (m_PaintLock)
                {
                    if (m_IsPaint)
                    {
                        return;
                    }
                    m_IsPaint = true;
                    acquired = true;
                }
                // The bitmap is at least 100 by 100, so a control shrunk to zero size still gets a
                // drawable image.
                int width = this.ClientRectangle.Width > 100 ? this.ClientRectangle.Width : 100;
                int height = this.ClientRectangle.Height > 100 ? this.ClientRectangle.Height : 100;
                // This local rectangle starts at 0,0 and hides the control's ClientRectangle for
                // the rest of the method.
                Rectangle ClientRectangle = new Rectangle();
                ClientRectangle.Width = width;
                ClientRectangle.Height = height;
                // Drawing goes to an offscreen bitmap first, and the finished image reaches the
                // control in a single DrawImage call.
                using (Bitmap image = new Bitmap(ClientRectangle.Width, ClientRectangle.Height))
                {
                    using (Graphics imageGrap = Graphics.FromImage(image))
                    {
                        imageGrap.Clear(Color.White);
                        imageGrap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        if (this.m_IsWaitUpdate)
                        {
                            m_oHSTickChart.DrawWaitBitmap(imageGrap, ClientRectangle);
                        }
                        else
                        {
                            m_oHSTickChart.DrawQH(imageGrap, ClientRectangle);
                        }
                        imageGrap.Dispose();
                    }
                    using (Graphics grap = this.CreateGraphics())
                    {
                        // Offsets by the scroll position so the image lines up with scrolled
                        // content.
                        grap.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
                        grap.DrawImage(image, 0, 0);
                        grap.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                // Only the call that set the flag clears it, so an early return never releases
                // another caller's paint.
                if (acquired)
                {
                    lock (m_PaintLock)
                    {
                        m_IsPaint = false;
                    }
                }
            }
        }

        private void QuoteTickControl_Paint(object sender, PaintEventArgs e)
        {
            PaintQH();
        }

        private void QuoteTickControl_SizeChanged(object sender, EventArgs e)
        {
            PaintQH();
        }

        /// <summary>
        /// Stores the flag without repainting; it takes effect on the next paint.
        /// </summary>
        public void SetBuyPriceShow(bool flag)
        {
            m_oHSTickChart.m_bIsShowBuyPrice = flag;
        }

        /// <summary>
        /// Each price setter stores one level on the chart and repaints at once.
        /// </summary>
        public void SetLimitPrice(decimal dbprice)
        {
            m_oHSTickChart.m_dbLimitPrice = dbprice;
            PaintQH();
        }

        public void SetSLPrice(decimal dbprice)
        {
            m_oHSTickChart.m_dbSLPrice = dbprice;
            PaintQH();
        }

        public void SetSPPrice(decimal dbprice)
        {
            m_oHSTickChart.m_dbSPPrice = dbprice;
            PaintQH();
        }

        private void QuoteTickControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (this.m_IsWaitUpdate)
                    {
                        // While waiting, no menu is attached. If neither branch applies, the menu
                        // attached earlier stays in place.
                        this.ContextMenuStrip = null;
                    }
                    else if (m_oHSTickChart.oContractInfo != null && m_bIsShowMenu)
                    {
                        this.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (m_oHSTickChart.oContractInfo != null)
                {
                    // Items are matched by Name. Market and limit open set the Sell side, and
                    // market close sets Buy. g_bShowEquoteShortcut chooses between the two order
                    // forms, which receive the same settings and open modally with this control as
                    // owner.
                    if (e.ClickedItem.Name.Equals("menuitem_sj_open"))
                    {
                        if (GlobalInfo.g_bShowEquoteShortcut)
                        {
                            Order_Edit_New_Form edit = new Order_Edit_New_Form();
                            edit.SelEditOrderType = enEditOrderType.SJ_Open;
                            edit.SelBSType = enBuyOrSellType.Sell;
                            edit.TradeRivalFid = m_oHSTickChart.oContractInfo.m_lTradeRivalFid;
                            edit.SelContractId = m_oHSTickChart.oContractInfo.m_lId;
                            edit.ShowDialog(this);
                        }
                        else
                        {
                            Order_EditForm edit = new Order_EditForm();
                            edit.SelEditOrderType = enEditOrderType.SJ_Open;
                            edit.SelBSType = enBuyOrSellType.Sell;
        
                            edit.TradeRivalFid = m_oHSTickChart.oContractInfo.m_lTradeRivalFid;
                           
                            edit.SelContractId = m_oHSTickChart.oContractInfo.m_lId;
                            edit.ShowDialog(this);
                        }

                    }
                    else if (e.ClickedItem.Name.Equals("menuitem_sj_close"))
                    {
                        if (GlobalInfo.g_bShowEquoteShortcut)
                        {
                            Order_Edit_New_Form edit = new Order_Edit_New_Form();
                            edit.SelEditOrderType = enEditOrderType.SJ_Close;
                            edit.SelBSType = enBuyOrSellType.Buy;
                            edit.TradeRivalFid = m_oHSTickChart.oContractInfo.m_lTradeRivalFid;
                            edit.SelContractId = m_oHSTickChart.oContractInfo.m_lId;
                            edit.ShowDialog(this);
                        }
                        else
                        {
                            Order_EditForm edit = new Order_EditForm();
                            edit.SelEditOrderType = enEditOrderType.SJ_Close;
                            edit.SelBSType = enBuyOrSellType.Buy;
                            
                            edit.TradeRivalFid = m_oHSTickChart.oContractInfo.m_lTradeRivalFid;
                           
                            edit.SelContractId = m_oHSTickChart.oContractInfo.m_lId;
                            edit.ShowDialog(this);
                        }

                    }
                    else if (e.ClickedItem.Name.Equals("menuitem_xj_open"))
                    {
                        if (GlobalInfo.g_bShowEquoteShortcut)
                        {
                            Order_Edit_New_Form edit = new Order_Edit_New_Form();
                            edit.SelEditOrderType = enEditOrderType.XJ_Open;
                            edit.SelBSType = enBuyOrSellType.Sell;
                            edit.TradeRivalFid = m_oHSTickChart.oContractInfo.m_lTradeRivalFid;
                            edit.SelContractId = m_oHSTickChart.oContractInfo.m_lId;
                            edit.ShowDialog(this);
                        }
                        else
                        {
                            Order_EditForm edit = new Order_EditForm();
                            edit.SelEditOrderType = enEditOrderType.XJ_Open;
                            edit.SelBSType = enBuyOrSellType.Sell;
                            
                            edit.TradeRivalFid = m_oHSTickChart.oContractInfo.m_lTradeRivalFid;
                           
                            edit.SelContractId = m_oHSTickChart.oContractInfo.m_lId;
                            edit.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }



        #region 代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_sj_open = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_xj_open = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_sj_close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitem_chart = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_view.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_sj_open,
            this.menuitem_xj_open,
            this.menuitem_sj_close,
            this.toolStripSeparator1,
            this.menuitem_chart});
            this.menu_view.Name = "cms_right";
            this.menu_view.Size = new System.Drawing.Size(125, 98);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_sj_open
            // 
            this.menuitem_sj_open.Name = "menuitem_sj_open";
            this.menuitem_sj_open.Size = new System.Drawing.Size(124, 22);
            this.menuitem_sj_open.Text = "市价建仓";
            // 
            // menuitem_xj_open
            // 
            this.menuitem_xj_open.Name = "menuitem_xj_open";
            this.menuitem_xj_open.Size = new System.Drawing.Size(124, 22);
            this.menuitem_xj_open.Text = "指价建仓";
            // 
            // menuitem_sj_close
            // 
            this.menuitem_sj_close.Name = "menuitem_sj_close";
            this.menuitem_sj_close.Size = new System.Drawing.Size(124, 22);
            this.menuitem_sj_close.Text = "市价平仓";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // menuitem_chart
            // 
            this.menuitem_chart.Name = "menuitem_chart";
            this.menuitem_chart.Size = new System.Drawing.Size(124, 22);
            this.menuitem_chart.Text = "图表";
            this.menuitem_chart.Visible = false;
            // 
            // QuoteTickControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "QuoteTickControl";
            this.Size = new System.Drawing.Size(375, 256);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.QuoteTickControl_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.QuoteTickControl_MouseDown);
            this.SizeChanged += new System.EventHandler(this.QuoteTickControl_SizeChanged);
            this.menu_view.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

    }
}
