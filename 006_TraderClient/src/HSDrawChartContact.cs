/*
 * Paints a quote card for one contract with GDI+, and turns a click on one of its order-book rows
 * into order parameters. DrawQH is the entry point: it saves the mouse position, draws the border,
 * then DrawContractInfo stacks optional sections from top to bottom (title, price levels, summary
 * rows, recent ticks). A running Y offset passes through the row-drawing helpers, and each returns
 * the offset below the row it drew. While painting the levels, DrawOrderPrice records each row's
 * rectangle under its level number. GetOrderSubmitInfo hit-tests clicks against those rectangles,
 * so it can only find levels drawn by an earlier paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TraderClient;

namespace TraderClient
{
    /// <summary>
    /// Keeps layout state between paints: the row height, a column width recomputed on each paint,
    /// the last mouse position and the map from level number to rectangle used for clicks.
    /// </summary>
    class HSDrawChartContact
    {
        /// <summary>
        /// 颜色表格
        /// </summary>
        private ChartContractCardColorTable m_colorTable;
        /// <summary>
        /// 父亲对象
        /// </summary>
        private ChartContractCard m_ChartContractCard;
        /// <summary>
        /// 行情信息
        /// </summary>
        public ContractInfo m_oContractInfo = new ContractInfo();
        /// <summary>
        /// 行高
        /// </summary>
        private int m_iRowHeight = 23;
        /// <summary>
        /// 行宽
        /// </summary>
        private int m_iColWidth = 60;
        /// <summary>
        /// 价格档次名称
        /// </summary>
        private Dictionary<int, string> m_dirPriceName = new Dictionary<int, string>();
        /// <summary>
        /// 鼠标当前位置
        /// </summary>
        private Point m_oMousePosition = new Point();
        /// <summary>
        ///每个档次区域集合
        /// </summary>
        private Dictionary<int, Rectangle> m_dirFilePriceRectangle = new Dictionary<int, Rectangle>();

        /// <summary>
        /// 颜色
        /// </summary>
        public ChartContractCardColorTable ColorTable
        {
            get { return m_colorTable; }
            set { m_colorTable = value; }
        }

        /// <summary>
        ///行高
        /// </summary>
        public int RowHeight
        {
            get { return m_iRowHeight; }
            set { m_iRowHeight = value; }
        }
        /// <summary>
        /// 列宽
        /// </summary>
        public int ColWidth
        {
            // A value set here lasts only until the next paint, because DrawContractInfo reassigns
            // it to a third of the drawing width.
            get { return m_iColWidth; }
            set { m_iColWidth = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public HSDrawChartContact(ChartContractCard chart)
        {
            // Row height comes from the chart's colour table and replaces the field's initial 23.
            // The names table is built once here so DrawOrderPrice can label each level.
            m_colorTable = chart.ColorTable;
            m_ChartContractCard = chart;
            m_iRowHeight = chart.ColorTable.RowHeight;
            InitPriceName();
        }
        /// <summary>
        /// 初始化名字信息
        /// </summary>
        private void InitPriceName()
        {
            //档数10档
            m_dirPriceName.Add(10, "卖十");
            // Positive keys label the sell levels 1 to 10. Key 0 has no entry because the drawing
            // loop uses 0 for the separator line, not a row.
            m_dirPriceName.Add(9, "卖九");
            m_dirPriceName.Add(8, "卖八");
            m_dirPriceName.Add(7, "卖七");
            m_dirPriceName.Add(6, "卖六");
            m_dirPriceName.Add(5, "卖五");
            m_dirPriceName.Add(4, "卖四");
            m_dirPriceName.Add(3, "卖三");
            m_dirPriceName.Add(2, "卖二");
            m_dirPriceName.Add(1, "卖一");

            // Negative keys label the buy levels 1 to 10. A level beyond ±10 has no name, and
            // DrawOrderPrice shows its fallback text for it.
            m_dirPriceName.Add(-1, "买一");
            m_dirPriceName.Add(-2, "买二");
            m_dirPriceName.Add(-3, "买三");
            m_dirPriceName.Add(-4, "买四");
            m_dirPriceName.Add(-5, "买五");
            m_dirPriceName.Add(-6, "买六");
            m_dirPriceName.Add(-7, "买七");
            m_dirPriceName.Add(-8, "买八");
            m_dirPriceName.Add(-9, "买九");
            m_dirPriceName.Add(-10, "买十");
        }
        /// <summary>
        /// 绘制信息
        /// </summary>
        /// <param name="g">画图对象</param>
        /// <param name="rect">画图区域</param>
        /// <param name="mouseposition">鼠标当前位置</param>
        public void DrawQH(System.Drawing.Graphics g, Rectangle rect,Point mouseposition)
        {
            // Any exception raised while drawing is swallowed, so a failed paint leaves the card
            // partly drawn and nothing reaches the caller.
            try
            {
                // Stored before anything is drawn, so the hover checks in DrawOrderPrice during
                // this same paint compare against the current pointer.
                m_oMousePosition = mouseposition;
                //绘制边框
                DrawBorder(g, rect);
                //绘制名称等信息
                DrawContractInfo(g, rect);
            }
            catch { }
        }

        #region 绘制边框

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        private void DrawBorder(Graphics g,Rectangle rect)
        {

            // The frame is placed at (1,1) whatever rect.X and rect.Y are, and it is two pixels
            // narrower and shorter than rect.
            int iBorderOffset = 1;//边框偏移
            //绘制边框
            Rectangle rectFrm = new Rectangle(iBorderOffset, iBorderOffset, rect.Width - 2 * iBorderOffset, rect.Height - 2 * iBorderOffset);
            using (SolidBrush oBorderBrush = new SolidBrush(m_colorTable.BorderColor))
            {
                Pen framePen = new Pen(oBorderBrush, m_colorTable.BorderWidth);
                // Only the bottom and right edges belong to the frame. The top edge is a separate
                // option and is drawn on rect's own top, not on the inset frame.
                if (m_ChartContractCard.ShowBorder)
                {
                    //绘制下边框和右边框
                    g.DrawLine(framePen, rectFrm.X, rectFrm.Y + rectFrm.Height, rectFrm.X + rectFrm.Width, rectFrm.Y + rectFrm.Height);
                    g.DrawLine(framePen, rectFrm.X + rectFrm.Width, rectFrm.Y, rectFrm.X + rectFrm.Width, rectFrm.Y + rectFrm.Height);
                }
                if (m_ChartContractCard.ShowTopLine)
                {
                    //绘制上边框
                    g.DrawLine(framePen, rect.X, rect.Y, rect.X + rect.Width, rect.Y);
                }
            }
        }
        #endregion
        #region 绘制名称等信息

        /// <summary>
        /// 绘制名称等信息
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        private void DrawContractInfo(Graphics g, Rectangle rect)
        {
            try
            {
                using (SolidBrush oBrush = new SolidBrush(Color.Blue))
                {
                    // Recomputed on every paint as a third of the width; for example, a width of
                    // 181 gives 60 by integer division. DrawOrderPrice uses it for its label,
                    // price and quantity columns.
                    m_iColWidth = rect.Width / 3;
                    // Offset below rect.Y. Each section adds its height, and the row helpers
                    // return the updated value.
                    int iHeightCount = 0;
                    using (StringFormat szFormat = new StringFormat())
                    {
                        //绘制名称
                        if (this.m_ChartContractCard.IsShowContractName)
                        {
                            szFormat.LineAlignment = StringAlignment.Far;
                            szFormat.FormatFlags = StringFormatFlags.NoWrap;
                            // The title row is 1.5 row heights tall: with RowHeight 23 that is
                            // (int)34.5 = 34 pixels, and the same amount is added to the offset
                            // afterwards.
                            Rectangle rectName = new Rectangle(new Point(rect.X, rect.Y + m_iRowHeight * iHeightCount), new Size(rect.Width, (int)(m_iRowHeight * 1.5)));
                            //绘制名称
                            oBrush.Color = m_colorTable.TitleColor;
                            szFormat.Alignment = StringAlignment.Center;
                            szFormat.LineAlignment = StringAlignment.Center;
                            g.DrawString(m_oContractInfo.m_szName, m_colorTable.TitleFont, oBrush, rectName, szFormat);
                            g.DrawLine(new Pen(new SolidBrush(m_colorTable.BorderColor), m_colorTable.BorderWidth), rectName.X, rectName.Y + rectName.Height, rectName.X + rectName.Width, rectName.Y + rectName.Height);
                            iHeightCount += (int)(m_iRowHeight * 1.5);
                        }
                        if (this.m_ChartContractCard.IsShowOrderPrice)
                        {
                            szFormat.LineAlignment = StringAlignment.Far;
                            //绘制十档信息
                            for (int i = m_oContractInfo.m_iPriceFileNumber; !(System.Math.Abs(i) > (m_oContractInfo.m_iPriceFileNumber)); i--)
                            {
                                // Level 0 draws the line between the sell and buy sides and adds
                                // no height, so the separator lies on the top edge of the first
                                // buy row.
                                if (i == 0)
                                {
                                    //代表分割线
                                    g.DrawLine(new Pen(new SolidBrush(m_colorTable.BorderColor), m_colorTable.BorderWidth), rect.X, rect.Y + iHeightCount, rect.X + rect.Width, rect.Y + iHeightCount);
                                    continue;
                                }
                                iHeightCount = this.DrawOrderPrice(g, rect, oBrush, szFormat, m_colorTable.CommonFont, iHeightCount, i);
                            }
                            // Closes the order book with a line under the last buy level.
                            g.DrawLine(new Pen(new SolidBrush(m_colorTable.BorderColor), m_colorTable.BorderWidth), rect.X, rect.Y + iHeightCount, rect.X + rect.Width, rect.Y + iHeightCount);

                        }
                        if (this.m_ChartContractCard.IsShowContractPrice)
                        {
                            //绘制最新价
                            iHeightCount = this.DrawContractPrice_Other(g, rect, oBrush, szFormat, m_colorTable.CommonFont, iHeightCount, "最新", m_oContractInfo.GetCurLastPrice_sz(), "昨收", m_oContractInfo.GetZuoShouPrice_sz(), false, false);
                            //涨跌值
                            iHeightCount = this.DrawContractPrice_Other(g, rect, oBrush, szFormat, m_colorTable.CommonFont, iHeightCount, "涨跌", m_oContractInfo.GetChangeValue(), "昨结", m_oContractInfo.GetZuoJiePrice_sz(), false, true);
                            //涨跌幅
                            iHeightCount = this.DrawContractPrice_Other(g, rect, oBrush, szFormat, m_colorTable.CommonFont, iHeightCount, "幅度", m_oContractInfo.GetChangePercent(), "开盘", m_oContractInfo.GetOpenPrice_sz(), false, true);
                            //最高价最低价
                            iHeightCount = this.DrawContractPrice_Other(g, rect, oBrush, szFormat, m_colorTable.CommonFont, iHeightCount, "最高", m_oContractInfo.GetCurHighPrice_sz(), "最低", m_oContractInfo.GetCurLowPrice_sz(), true, false);

                        }
                        //绘制买卖档更新信息
                        if (this.m_ChartContractCard.IsShowPriceDetatil)
                        {
                            // Receives the offset reached by the sections above, so the tick list
                            // uses only the space left below them.
                            DrawPriceDetail(g, rect, oBrush, szFormat, m_colorTable.CommonFont, iHeightCount);
                        }
                    }
                }
            }
            catch { }
        }
        #endregion
        #region 绘制价格档次信息

        /// <summary>
        /// 绘制价格档次信息
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="oBrush"></param>
        /// <param name="szFormat"></param>
        /// <param name="oFont"></param>
        /// <param name="iHeightY"></param>
        /// <param name="filenumber">档次序号</param>
        /// <returns>下一个Y轴的坐标</returns>
        private int DrawOrderPrice(Graphics g, Rectangle rect, SolidBrush oBrush, StringFormat szFormat, Font oFont, int iHeightY, int filenumber)
        {
            // The row spans the full width at the current offset. Its rectangle is stored under
            // the level number so GetOrderSubmitInfo can map a later click back to this level, and
            // each paint replaces the stored value.
            Rectangle rectFile = new Rectangle(new Point(rect.X, rect.Y + iHeightY), new Size(rect.Width, m_iRowHeight));
            if (m_dirFilePriceRectangle.ContainsKey(filenumber))
            {
                m_dirFilePriceRectangle[filenumber] = rectFile;
            }
            else
            {
                m_dirFilePriceRectangle.Add(filenumber,rectFile);
            }
            oBrush.Color = ColorTable.CommonColor;
            szFormat.Alignment = StringAlignment.Near;
            // Fallback label for a level number that is not in the names table.
            string sz = "未知";
            if (m_dirPriceName.ContainsKey(filenumber))
            {
                sz = m_dirPriceName[filenumber];
            }
            // Label cell: the first third of the row, indented 10 pixels.
            g.DrawString(sz, oFont, oBrush, new Rectangle(rectFile.X + 10, rectFile.Y, m_iColWidth - 10, m_iRowHeight), szFormat);
            //价格
            oBrush.Color = ColorTable.UpColor;
            // The price is fetched as text and displayed as text; parsing it below only chooses
            // its colour.
            string strPrice = m_oContractInfo.GetCurSellBuyBuyFile_Price(filenumber, 0);
            decimal dbtemp = 0;
            // With a reference of 100, a level at 100 gets the up colour and one at 99.5 the down
            // colour. An unparsable string, or a reference that is not positive, keeps the up
            // colour set above.
            if (decimal.TryParse(strPrice, out dbtemp) && m_oContractInfo.m_dbYesReckonPrice > 0)
            {
                oBrush.Color = dbtemp >= m_oContractInfo.m_dbYesReckonPrice ? ColorTable.UpColor : ColorTable.DownColor;
            }
            szFormat.Alignment = StringAlignment.Center;
            // Middle third of the row. Only this cell reacts to hover.
            Rectangle rectPriceFile = new Rectangle(new Point(rectFile.X  + m_iColWidth, rectFile.Y), new Size(m_iColWidth, m_iRowHeight));
            if (rectPriceFile.Contains(m_oMousePosition))
            {
                // Under the pointer the price is drawn one point larger, bold and underlined, and
                // the parent's cursor becomes a hand.
                g.DrawString(strPrice, new Font(oFont.FontFamily, oFont.Size + 1, FontStyle.Bold | FontStyle.Underline), oBrush, rectPriceFile, szFormat);
                if (m_ChartContractCard != null)
                {
                    m_ChartContractCard.Cursor = Cursors.Hand;
                }
            }
            else
            {
                g.DrawString(strPrice, oFont, oBrush, rectPriceFile, szFormat);
            }
            //数量
            szFormat.Alignment = StringAlignment.Far;
            // The quantity cell is the last third of the row, right-aligned and 10 pixels short of
            // the edge.
            oBrush.Color = ColorTable.QquantityColor;
            string strQty = m_oContractInfo.GetCurSellBuyBuyFile_Qty(filenumber);
            g.DrawString(strQty, oFont, oBrush, new Rectangle(rectFile.X + m_iColWidth * 2, rectFile.Y, m_iColWidth - 10, m_iRowHeight), szFormat);
            //绘制聚焦色彩
            Rectangle rectPriceFocus = new Rectangle(rectFile.X + 10, rectFile.Y + 2, rectFile.Width - 20, rectFile.Height - 4);
            if (rectPriceFocus.Contains(m_oMousePosition))
            {
                g.DrawLine(new Pen(ColorTable.CommonColor), new Point(rectFile.X + 1, rectFile.Y + m_iRowHeight - 1), new Point(rectFile.X + rectFile.Width - 2, rectFile.Y + m_iRowHeight - 1));
            }
            // Moves down one row; the caller passes this value back in for the next level.
            return iHeightY + m_iRowHeight;
        }
        #endregion
        #region 绘制买卖细节


        /// <summary>
        /// 绘制买卖细节
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="oBrush"></param>
        /// <param name="szFormat"></param>
        /// <param name="oFont"></param>
        /// <param name="iHeightY"></param>
        private void DrawPriceDetail(Graphics g, Rectangle rect, SolidBrush oBrush, StringFormat szFormat, Font oFont, int iHeightY)
        {
            // An eighth of the width, used only for the label cell of the footer row.
            int iColWidth = rect.Width / 8;								// 每个item的宽度
            // Draws nothing unless at least one more row fits below the offset reached so far.
            if ((iHeightY + m_iRowHeight) < rect.Height)
            {
                // The footer row's Y is rect.Height minus one row, taken from rect.Height alone.
                // Tick rows are drawn from iHeightY downward above it.
                Rectangle rectFile = new Rectangle(new Point(rect.X, rect.Height - m_iRowHeight), new Size(rect.Width, m_iRowHeight));
                //分割线
                g.DrawLine(new Pen(new SolidBrush(m_colorTable.BorderColor), m_colorTable.BorderWidth), rectFile.X, rectFile.Y, rectFile.X + rectFile.Width, rectFile.Y);//分割线
                oBrush.Color = m_colorTable.BorderColor;
                szFormat.Alignment = StringAlignment.Center;
                g.DrawString("笔", oFont, oBrush, new Rectangle(rectFile.X, rectFile.Y, iColWidth, m_iRowHeight), szFormat);
                g.DrawLine(new Pen(new SolidBrush(m_colorTable.BorderColor), m_colorTable.BorderWidth), rectFile.X + iColWidth, rectFile.Y, rectFile.X + iColWidth, rectFile.Y + m_iRowHeight);
                // Tick rows are read from the list returned by CopyLock, not from TickPriceList
                // directly.
                TickQuoteArrayList tmpTickPriceList = m_oContractInfo.TickPriceList.CopyLock();
                //额的数量
                int iCount = ((rect.Height - m_iRowHeight) - iHeightY) / m_iRowHeight;
                if (tmpTickPriceList != null)
                {
                    if (tmpTickPriceList.Count > 0)
                    {
                        // Starts near the tail so only the newest iCount entries are considered:
                        // with 10 ticks and 3 rows, i runs 7, 8, 9. A list shorter than iCount
                        // starts at 0.
                        for (int i = System.Math.Max(0, tmpTickPriceList.Count - iCount); i < tmpTickPriceList.Count; i++)
                        {
                            TickQuote oQuote = (TickQuote)tmpTickPriceList[i];
                            // Entries whose id differs from the contract's m_lId are skipped and
                            // take no row, so fewer than iCount rows may appear.
                            if (oQuote.id == m_oContractInfo.m_lId)
                            {
                                iHeightY = DrawPriceDetail_PriceVolume(g, rect, oBrush, szFormat, oFont, iHeightY, oQuote,false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制以及成交价格
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="oBrush"></param>
        /// <param name="szFormat"></param>
        /// <param name="oFont"></param>
        /// <param name="iHeightCount">需要绘制的Y坐标的位置</param>
        /// <param name="tq">一个笔的详细信息</param>
        private int DrawPriceDetail_PriceVolume(Graphics g, Rectangle rect, SolidBrush oBrush, StringFormat szFormat, Font oFont, int iHeightCount, TickQuote tq,bool bLine)
        {
            int iColWidth = 0;
            // Quarter-width columns. Time sits at the left edge plus 10, the price is centred in a
            // cell starting at 1.5 columns, and the volume is right-aligned in the last quarter
            // minus 10 pixels.
            iColWidth = rect.Width / 4;								// 每个item的宽度
            Rectangle rectItem = new Rectangle(new Point(rect.X, rect.Y + iHeightCount), new Size(rect.Width, m_iRowHeight));
            //时间
            oBrush.Color = ColorTable.CommonColor;
            szFormat.Alignment = StringAlignment.Near;
            g.DrawString(tq.m_szDateTime, oFont, oBrush, new Rectangle(rectItem.X + 10, rectItem.Y, iColWidth - 10, m_iRowHeight), szFormat);
            //价格
            oBrush.Color = ColorTable.UpColor;
            // Uses the same reference-price colouring as the order book, but a tick price that is
            // zero or less also keeps the up colour.
            if (tq.m_dbNew > 0 && m_oContractInfo.m_dbYesReckonPrice > 0M)
            {
                oBrush.Color = tq.m_dbNew >= m_oContractInfo.m_dbYesReckonPrice ? ColorTable.UpColor : ColorTable.DownColor;
            }
            szFormat.Alignment = StringAlignment.Center;
            g.DrawString(m_oContractInfo.FormatPrice(tq.m_dbNew), oFont, oBrush, new Rectangle(rectItem.X + (int)(iColWidth * 1.5), rectItem.Y, iColWidth, m_iRowHeight), szFormat);
            //数量
            oBrush.Color = ColorTable.UpColor;
            szFormat.Alignment = StringAlignment.Far;
            // Volume colour depends only on the tick's type code: values above 5 get the down
            // colour and all others the up colour.
            if (tq.m_iType > 5)//内盘
            {
                oBrush.Color = ColorTable.DownColor;
            }
            g.DrawString(m_oContractInfo.FormatQty(tq.m_dbVolume), oFont, oBrush, new Rectangle(rectItem.X + iColWidth * 3, rectItem.Y, iColWidth - 10, m_iRowHeight), szFormat);
            // The only call site passes false, so no line is drawn under tick rows.
            if (bLine)
            {
                g.DrawLine(new Pen(new SolidBrush(m_colorTable.BorderColor), m_colorTable.BorderWidth), rectItem.X, rectItem.Y + rectItem.Height, rectItem.X + rectItem.Width, rectItem.Y + rectItem.Height);
            }
            //全部绘制
            iHeightCount += m_iRowHeight;
            return iHeightCount;
        }
        #endregion
        #region 其它信息

        /// <summary>
        /// 绘制合约信息
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="oBrush"></param>
        /// <param name="szFormat"></param>
        /// <param name="oFont"></param>
        /// <param name="iHeightCount"></param>
        /// <returns></returns>
        private int DrawContractPrice_Other(Graphics g, Rectangle rect, SolidBrush oBrush, StringFormat szFormat, Font oFont, int iHeightCount, string value1, string value2, string value3, string value4, bool bLine,bool isupdoweVlalue)
        {
            // Sixth-width grid. With width 240 each column is 40: value1 at x+10 with width 48,
            // value2 right-aligned in 40–120, value3 at 130 with width 48, and value4
            // right-aligned in 160–240.
            int iColWidth = rect.Width / 6;
            Rectangle rectItem = new Rectangle(new Point(rect.X, rect.Y + iHeightCount), new Size(rect.Width, m_iRowHeight));
            //value1
            oBrush.Color = ColorTable.CommonColor;
            szFormat.Alignment = StringAlignment.Near;
            g.DrawString(value1, oFont, oBrush, new Rectangle(rectItem.X + 10, rectItem.Y, (int)(iColWidth * 1.2), m_iRowHeight), szFormat);
            //value2
            oBrush.Color = ColorTable.DownColor;
            decimal dbvalue = 0M;
            // value2 starts with the down colour. It becomes up when it is at or above the
            // reference price, or, if isupdoweVlalue is set, when it is zero or more. With a
            // reference of 100 and the flag set, "2" is up and "-3" is down; without the flag, "2"
            // would be down. If it does not parse, or the reference is not positive, it stays
            // down.
            if (decimal.TryParse(value2, out dbvalue) && m_oContractInfo.m_dbYesReckonPrice > 0M)
            {
                if ((dbvalue >= m_oContractInfo.m_dbYesReckonPrice) ||
                    (isupdoweVlalue && (dbvalue >= 0)))
                {
                    oBrush.Color = ColorTable.UpColor;
                }
                else
                {
                    oBrush.Color = ColorTable.DownColor;
                }
            }
            szFormat.Alignment = StringAlignment.Far;
            g.DrawString(value2, oFont, oBrush, new Rectangle(rectItem.X + iColWidth, rectItem.Y, iColWidth * 2, m_iRowHeight), szFormat);
            //value3
            oBrush.Color = ColorTable.CommonColor;
            szFormat.Alignment = StringAlignment.Near;
            g.DrawString(value3, oFont, oBrush, new Rectangle(rectItem.X + iColWidth * 3 + 10, rectItem.Y, (int)(iColWidth * 1.2), m_iRowHeight), szFormat);
            //value4
            oBrush.Color = ColorTable.UpColor;
            // value4 uses the plain reference comparison and defaults to the up colour when it
            // does not parse, the opposite default from value2.
            if (decimal.TryParse(value4, out dbvalue) && m_oContractInfo.m_dbYesReckonPrice > 0M)
            {
                if (dbvalue >= m_oContractInfo.m_dbYesReckonPrice)
                {
                    oBrush.Color = ColorTable.UpColor;
                    
                }
                else
                {
                    oBrush.Color = ColorTable.DownColor;
                }
            }
            szFormat.Alignment = StringAlignment.Far;
            //value4
            g.DrawString(value4, oFont, oBrush, new Rectangle(rectItem.X + iColWidth * 4, rectItem.Y, iColWidth * 2, m_iRowHeight), szFormat);
            // Only the high/low row passes true, which puts a line under the summary block.
            if (bLine)
            {
                g.DrawLine(new Pen(new SolidBrush(m_colorTable.BorderColor), m_colorTable.BorderWidth), rectItem.X, rectItem.Y + rectItem.Height, rectItem.X + rectItem.Width, rectItem.Y + rectItem.Height);
            }
            iHeightCount += m_iRowHeight;
            return iHeightCount;
        }
        #endregion
        #region  响应鼠标点击的函数


        /// <summary>
        /// 鼠标点击事件，返回买入或者卖出信息
        /// </summary>
        /// <param name="point">鼠标点击位置</param>
        /// <param name="bstype">买卖类型</param>
        /// <param name="dbprice">价格</param>
        /// <param name="dbqty">数量</param>
        /// <param name="dbreverseprice">平仓价格</param>
        /// <param name="dbreverseqty">平仓数量</param>
        /// <param name="opeStalls">档次</param>
        /// <returns></returns>
        public bool GetOrderSubmitInfo(Point point, out int bstype, out decimal dbprice, out decimal dbqty,out decimal dbreverseprice,out decimal dbreverseqty,out int opeStalls)
        {
            // Every output gets a default first, so all are defined when no level is hit or an
            // exception is swallowed; bstype defaults to buy.
            bool bflag = false;
            bstype = (int)E_BuySell.BS_Buy;
            dbprice = 0M;
            dbqty = 0M;
            dbreverseprice = 0M;
            dbreverseqty = 0M;
            opeStalls = 0;
            try
            {
                // Only rectangles recorded by earlier paints are checked. Before any paint the map
                // is empty and the method returns false. The first rectangle containing the point
                // wins.
                foreach (int i in m_dirFilePriceRectangle.Keys)
                {
                    if (m_dirFilePriceRectangle[i].Contains(point))
                    {
                        // Negative keys are the levels drawn below the separator; clicking one
                        // reports BS_Sell, while positive keys keep BS_Buy.
                        if (i < 0)
                        {
                            bstype = (int)E_BuySell.BS_Sell;
                        }
                        opeStalls = i;
                        //获取价格
                        string strprice = m_oContractInfo.GetCurSellBuyBuyFile_Price(i, m_oContractInfo.QuoteInfo.n);
                        // Price and quantity come from the clicked level, with QuoteInfo.n as the
                        // second argument for the price. Either value is set to -1 when its text
                        // does not parse.
                        if (!decimal.TryParse(strprice, out dbprice))
                        {
                            dbprice = -1;
                        }
                        //获取数量
                        string strqty = m_oContractInfo.GetCurSellBuyBuyFile_Qty(i);
                        if (!decimal.TryParse(strqty, out dbqty))
                        {
                            dbqty = -1;
                        }
                        //获取平仓价格和平量
                        if (i > 0)
                        {
                            // For a positive level, the reverse price and quantity come from level
                            // -1, the first row below the separator. For a negative level they
                            // come from level 1, the last row above it.
                            string strreverseprice = m_oContractInfo.GetCurSellBuyBuyFile_Price(-1, m_oContractInfo.QuoteInfo.n);
                            if (!decimal.TryParse(strreverseprice, out dbreverseprice))
                            {
                                dbreverseprice = -1;
                            }
                            string strreverseqty = m_oContractInfo.GetCurSellBuyBuyFile_Qty(-1);
                            if (!decimal.TryParse(strreverseqty, out dbreverseqty))
                            {
                                dbreverseqty = -1;
                            }
                        }
                        else
                        {
                            string strreverseprice = m_oContractInfo.GetCurSellBuyBuyFile_Price(1, m_oContractInfo.QuoteInfo.n);
                            if (!decimal.TryParse(strreverseprice, out dbreverseprice))
                            {
                                dbreverseprice = -1;
                            }
                            string strreverseqty = m_oContractInfo.GetCurSellBuyBuyFile_Qty(1);
                            if (!decimal.TryParse(strreverseqty, out dbreverseqty))
                            {
                                dbreverseqty = -1;
                            }
                        }
                        // Set only after all outputs are filled. An exception before this point
                        // leaves the result false, even though some outputs may already hold
                        // values.
                        bflag = true;
                        break;
                    }
                }
            }
            catch { }
            // True only when one of the recorded level rectangles contains the point.
            return bflag;
        }
        #endregion
    }
}
