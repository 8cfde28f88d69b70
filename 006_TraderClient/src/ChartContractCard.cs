/*
 * Shows one contract as a chart card that redraws itself and turns clicks into order requests.
 * InitContractInfo binds a contract and creates the drawing helper. UpdateQuotePrice,
 * UpdateQuotePVPrice and InitTickQuotes then feed quote data into that contract and its tick list
 * and trigger a redraw. Every redraw goes through ContractInfo_Paint, which renders off screen and
 * copies the frame to the control. Left clicks and context menu choices ask the helper which order
 * the pointer maps to and raise SubmitOrderEvent with the result. InitContractInfo must run before
 * the update methods, since they use the helper it creates.
 */
using GarriRel.library;
using GarriRel.message;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TraderClient
{
    public class ChartContractCard : UserControl
    {
        #region Properties

        /// <summary>
        /// Raised from left clicks and context menu choices with the order details the drawing
        /// helper found at the pointer.
        /// </summary>
        public delegate void Del_SubmitOrder(OrderSubmitInfo e);
        public event Del_SubmitOrder SubmitOrderEvent;

        [Browsable(true), Description("是否显示边框"), DefaultValue(true)]
        public bool ShowBorder
        {
            get { return m_showBorder; }
            set { m_showBorder = value; }
        }

        [Browsable(true), Description("是否显示最上面横线"), DefaultValue(true)]
        public bool ShowTopLine
        {
            get { return m_showTopLine; }
            set { m_showTopLine = value; }
        }

        public ChartContractCardColorTable ColorTable
        {
            set { m_colorTable = value; }
            get { return m_colorTable; }
        }

        #endregion

        #region Member

        private bool m_showBorder = true;

        private bool m_showTopLine = true;

        /// <summary>
        /// Default colors and sizes; ChartContractCard_Load later overwrites the font family and
        /// font sizes from the account's grid font.
        /// </summary>
        private ChartContractCardColorTable m_colorTable = new ChartContractCardColorTable();

        /// <summary>
        /// Set only by InitContractInfo; the same object is handed to the drawing helper, so
        /// changes made through either reference show up in the next drawing.
        /// </summary>
        private ContractInfo m_oContractInfo = null;

        /// <summary>
        /// True while ContractInfo_Paint is drawing; a call that arrives during that time returns
        /// at once instead of starting a second frame.
        /// </summary>
        private bool m_IsPaint = false;

        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_sj_open_buy;
        private ToolStripMenuItem menuitem_sj_close_buy;
        private ToolStripMenuItem menuitem_sj_open_sell;
        private ToolStripMenuItem menuitem_sj_close_sell;
        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Null until InitContractInfo runs; ContractInfo_Paint does nothing while it is null.
        /// </summary>
        private HSDrawChartContact m_oDrawChartContact = null;

        /// <summary>
        /// Last mouse-down position. It is kept because the context menu's ItemClicked event
        /// carries no pointer position, and the order must come from the point where the menu was
        /// opened.
        /// </summary>
        private Point m_oMouseClickPoint = new Point();

        public bool m_bIsShowRightMenu = true;

        [Browsable(true)]
        public bool IsShowRightMenu
        {
            set { m_bIsShowRightMenu = value; }
            get { return m_bIsShowRightMenu; }
        }

        [Browsable(true)]
        public bool IsShowContractName
        {
            set { m_bIsShowContractName = value; }
            get { return m_bIsShowContractName; }
        }

        [Browsable(true)]
        public bool IsShowOrderPrice
        {
            set { m_bIsShowOrderPrice = value; }
            get { return m_bIsShowOrderPrice; }
        }

        [Browsable(true)]
        public bool IsShowContractPrice
        {
            set { m_bIsShowContractPrice = value; }
            get { return m_bIsShowContractPrice; }
        }

        [Browsable(true)]
        public bool IsShowPriceDetatil
        {
            set { m_bIsShowPriceDetatil = value; }
            get { return m_bIsShowPriceDetatil; }
        }

        private bool m_bIsShowContractName = true;
        private bool m_bIsShowOrderPrice = true;
        private bool m_bIsShowContractPrice = true;
        private bool m_bIsShowPriceDetatil = true;

        #endregion

        #region Public Method
        public ChartContractCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call builds a new drawing helper bound to the given contract, replacing any earlier
        /// one, and draws once right away.
        /// </summary>
        public void InitContractInfo(ContractInfo obj)
        {
            m_oContractInfo = obj;
            m_oDrawChartContact = new HSDrawChartContact(this);
            m_oDrawChartContact.m_oContractInfo = m_oContractInfo;

            ContractInfo_Paint();
        }

        /// <summary>
        /// Quotes for any other contract id are ignored. A matching quote becomes the contract's
        /// current quote and is also appended to the tick list as a TickQuote.
        /// </summary>
        public void UpdateQuotePrice(Quote quote)
        {
            if (quote != null && quote.id == m_oDrawChartContact.m_oContractInfo.m_lId)
            {
                m_oDrawChartContact.m_oContractInfo.QuoteInfo = quote;

                TickQuote oTickQuote = new TickQuote();
                oTickQuote.id = quote.id;
                // Only hours and minutes are kept, e.g. a quote time of 14:35:12 is stored as
                // "14:35".
                oTickQuote.m_szDateTime = Convert.ToDateTime(quote.qt).ToString("HH:mm");
                oTickQuote.m_dbNew = quote.n;
                oTickQuote.m_dbVolume = quote.cv;
                oTickQuote.m_iType = quote.type;
                m_oDrawChartContact.m_oContractInfo.TickPriceList.AddLock(oTickQuote);

                ContractInfo_Paint();
            }
        }

        /// <summary>
        /// Uses the same id filter as UpdateQuotePrice, but only replaces the contract's QuotePV
        /// data; the tick list is left untouched.
        /// </summary>
        public void UpdateQuotePVPrice(QuotePV quote)
        {
            if (quote != null && quote.ctid == m_oDrawChartContact.m_oContractInfo.m_lId)
            {
                m_oDrawChartContact.m_oContractInfo.QuotePVInfo = quote;
                ContractInfo_Paint();
            }
        }

        /// <summary>
        /// Rebuilds the tick list from the global history cache for this contract. Without a cache
        /// entry the list stays as it is and only a redraw happens.
        /// </summary>
        public void InitTickQuotes()
        {
            if (m_oContractInfo != null && GlobalInfo.m_dirHisQuote.ContainsKey(m_oContractInfo.m_lId))
            {
                // Clearing first keeps ticks from being doubled when the history is loaded again,
                // as ChartContractForm does after each history reply.
                m_oDrawChartContact.m_oContractInfo.TickPriceList.ClearLock();

                HisQuoteArrayList oList = GlobalInfo.m_dirHisQuote[m_oContractInfo.m_lId].CopyLock();
                foreach (Quote oTickQuote in oList)
                {
                    TickQuote ot = new TickQuote();
                    ot.id = oTickQuote.id;
                    ot.m_szDateTime = Convert.ToDateTime(oTickQuote.qt).ToString("HH:mm");
                    ot.m_dbNew = oTickQuote.n;
                    ot.m_dbVolume = oTickQuote.cv;
                    ot.m_iType = oTickQuote.type;

                    m_oDrawChartContact.m_oContractInfo.TickPriceList.AddLock(ot);
                }
            }

            ContractInfo_Paint();
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Draws the whole card into a bitmap the size of the client area, then copies it to the
        /// screen in one DrawImage call, so a partly drawn frame is never shown.
        /// </summary>
        private void ContractInfo_Paint()
        {
            try
            {

                // Guards against re-entry and against drawing before InitContractInfo has run.
                if (m_IsPaint || m_oDrawChartContact == null)
                {
                    return;
                }
                m_IsPaint = true;
                this.Cursor = Cursors.Default;

                //得到所用的矩形位置大小
                Rectangle clientRectangle = new Rectangle();
                clientRectangle.Width = this.ClientRectangle.Width;
                clientRectangle.Height = this.ClientRectangle.Height;

                // A collapsed control has zero width or height, and Bitmap throws for such sizes,
                // so drawing is skipped.
                if (clientRectangle.Width > 0 && clientRectangle.Height > 0)
                {
                    using (Bitmap bitmap = new Bitmap(clientRectangle.Width, clientRectangle.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.Black);
                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                            // The current pointer position in client coordinates is passed in, so
                            // the drawing can depend on where the mouse is; this is why MouseMove
                            // also redraws.
                            m_oDrawChartContact.DrawQH(g, clientRectangle, this.PointToClient(MousePosition));

                            g.Dispose();
                        }

                        using (Graphics g = this.CreateGraphics())
                        {
                            // AutoScrollPosition is zero or negative when scrolled, so the frame
                            // is shifted to line up with the scrolled client area.
                            Point oPoint = this.AutoScrollPosition;
                            g.TranslateTransform(oPoint.X, oPoint.Y);
                            g.DrawImage(bitmap, 0, 0);
                            g.Dispose();
                        }
                    }
                }
            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
            finally
            {
                // Reset in finally so that one failed draw does not block every later draw.
                m_IsPaint = false;
            }
        }

        /// <summary>
        /// Paint, MouseMove and SizeChanged all redraw through ContractInfo_Paint; the DesignMode
        /// check skips drawing inside the forms designer.
        /// </summary>
        private void ChartContractCard_Paint(object sender, PaintEventArgs e)
        {
            if (!DesignMode)
            {
                ContractInfo_Paint();
            }
        }

        private void ChartContractCard_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// A left click on a point the helper maps to an order raises SubmitOrderEvent as an
        /// opening limit order. Clicks that the helper does not map are ignored.
        /// </summary>
        private void ChartContractCard_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (m_oContractInfo != null)
                    {
                        OrderSubmitInfo info = new OrderSubmitInfo();
                        info.m_lContractId = m_oContractInfo.m_lId;
                        info.m_enEditOrderType = enEditOrderType.Limit_Open;

                        // GetOrderSubmitInfo fills the side, prices, quantities and m_opeStalls
                        // through out parameters. Its return value decides whether the event is
                        // raised.
                        if (m_oDrawChartContact.GetOrderSubmitInfo(e.Location, out info.m_iBuyOrSellType, out info.m_dbSumitPrice, out info.m_dbSumitQty, out info.m_dbSumitReversePrice, out info.m_dbSumitReverseQty,out info.m_opeStalls))
                        {
                            if (SubmitOrderEvent != null)
                            {
                                SubmitOrderEvent(info);
                            }
                        }
                    }
                }
            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
        }

        /// <summary>
        /// The menu is attached only when the mouse-down point maps to an order, so the helper is
        /// asked again for that stored point. The chosen item then overrides the type and side.
        /// Items are told apart by Name, so these strings must match the names set in
        /// InitializeComponent.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                OrderSubmitInfo info = new OrderSubmitInfo();
                info.m_lContractId = m_oContractInfo.m_lId;

                if (m_oDrawChartContact.GetOrderSubmitInfo(this.m_oMouseClickPoint, out info.m_iBuyOrSellType, out info.m_dbSumitPrice, out info.m_dbSumitQty, out info.m_dbSumitReversePrice, out info.m_dbSumitReverseQty, out info.m_opeStalls))
                {
                    // Open items set Limit_Open and close items Limit_Close. Buy items set side 1
                    // and sell items side 2, replacing the side the helper returned.
                    if (e.ClickedItem.Name.Equals("menuitem_sj_open_buy"))
                    {
                        info.m_enEditOrderType = enEditOrderType.Limit_Open;
                        info.m_iBuyOrSellType = 1;
                    }
                    else if (e.ClickedItem.Name.Equals("menuitem_sj_open_sell"))
                    {
                        info.m_enEditOrderType = enEditOrderType.Limit_Open;
                        info.m_iBuyOrSellType = 2;
                    }
                    else if (e.ClickedItem.Name.Equals("menuitem_sj_close_buy"))
                    {
                        info.m_enEditOrderType = enEditOrderType.Limit_Close;
                        info.m_iBuyOrSellType = 1;
                    }
                    else if (e.ClickedItem.Name.Equals("menuitem_sj_close_sell"))
                    {
                        info.m_enEditOrderType = enEditOrderType.Limit_Close;
                        info.m_iBuyOrSellType = 2;
                    }

                    if (SubmitOrderEvent != null)
                    {
                        SubmitOrderEvent(info);
                    }
                }

            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
        }

        /// <summary>
        /// Runs before MouseClick and before the context menu opens. It records the point for
        /// menu_view_ItemClicked. For a right press it attaches the menu only if the point maps to
        /// an order, so a right click elsewhere shows nothing.
        /// </summary>
        private void ChartContractCard_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (IsShowRightMenu && m_oDrawChartContact != null)
                {
                    m_oMouseClickPoint = new Point(e.X, e.Y);

                    if (IsShowRightMenu && e.Button == MouseButtons.Right)
                    {
                        OrderSubmitInfo info = new OrderSubmitInfo();
                        if (m_oDrawChartContact.GetOrderSubmitInfo(m_oMouseClickPoint, out info.m_iBuyOrSellType, out info.m_dbSumitPrice, out info.m_dbSumitQty, out info.m_dbSumitReversePrice, out info.m_dbSumitReverseQty, out info.m_opeStalls))
                        {
                            this.ContextMenuStrip = menu_view;
                        }
                        else
                        {
                            this.ContextMenuStrip = null;
                        }
                    }
                }
                else
                {
                    // With the menu disabled or no contract bound, the menu attached by
                    // InitializeComponent is removed.
                    this.ContextMenuStrip = null;
                }
            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
        }

        private void ChartContractCard_MouseMove(object sender, MouseEventArgs e)
        {
            if (!DesignMode)
            {
                ContractInfo_Paint();
            }
        }

        private void ChartContractCard_SizeChanged(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                ContractInfo_Paint();
            }
        }

        /// <summary>
        /// Fonts follow the account's grid cell font: with a 9 pt grid font the title uses 12 pt
        /// and other text 10 pt.
        /// </summary>
        private void ChartContractCard_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                m_colorTable.FontFamily = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont.FontFamily;
                m_colorTable.Title_FontSize = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont.Size + 3;
                m_colorTable.CommonFontSize = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont.Size + 1;
            }
        }


        #endregion

        /// <summary>
        /// Disposing the control disposes this container and the context menu created inside it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu with the two open items, a separator and the two close items,
        /// and wires the control's mouse, paint, size and load events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_sj_open_buy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_sj_close_buy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_sj_open_sell = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_sj_close_sell = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_view.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_sj_open_buy,
            this.menuitem_sj_open_sell,
            this.toolStripSeparator1,
            this.menuitem_sj_close_buy,
            this.menuitem_sj_close_sell});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(153, 120);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_sj_open_buy
            // 
            this.menuitem_sj_open_buy.Name = "menuitem_sj_open_buy";
            this.menuitem_sj_open_buy.Size = new System.Drawing.Size(152, 22);
            this.menuitem_sj_open_buy.Text = "委托订立买入";
            // 
            // menuitem_sj_close_buy
            // 
            this.menuitem_sj_close_buy.Name = "menuitem_sj_close_buy";
            this.menuitem_sj_close_buy.Size = new System.Drawing.Size(152, 22);
            this.menuitem_sj_close_buy.Text = "委托调期买入";
            // 
            // menuitem_sj_open_sell
            // 
            this.menuitem_sj_open_sell.Name = "menuitem_sj_open_sell";
            this.menuitem_sj_open_sell.Size = new System.Drawing.Size(152, 22);
            this.menuitem_sj_open_sell.Text = "委托订立卖出";
            // 
            // menuitem_sj_close_sell
            // 
            this.menuitem_sj_close_sell.Name = "menuitem_sj_close_sell";
            this.menuitem_sj_close_sell.Size = new System.Drawing.Size(152, 22);
            this.menuitem_sj_close_sell.Text = "委托调期卖出";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // ChartContractCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ContextMenuStrip = this.menu_view;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ChartContractCard";
            this.Size = new System.Drawing.Size(180, 315);
            this.Load += new System.EventHandler(this.ChartContractCard_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ChartContractCard_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChartContractCard_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ChartContractCard_MouseDoubleClick);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChartContractCard_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChartContractCard_MouseDown);
            this.SizeChanged += new System.EventHandler(this.ChartContractCard_SizeChanged);
            this.menu_view.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
