/*
 * Draws an intraday tick chart with GDI+: a bordered plot area, dashed time and price grid lines,
 * a sell-price line with an optional buy-price line, and optional horizontal lines for limit,
 * stop-loss and take-profit prices. DrawQH is the entry point, and the order of its calls matters.
 * DrawBorderLine sets m_ChartRectangle, which every later step reads. DrawPriceScale recomputes
 * the high and low and rebuilds m_listXPointPrice, the price-to-row table that
 * GetYCoordinateByPrice and GetYCoordinateByPrice_Ex search to place every line. Each tick takes
 * one pixel of x, the right 45 pixels hold price labels, and each drawing method catches and logs
 * its own exceptions so the other steps still run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TraderClient
{
    /// <summary>
    /// 走势图(分时)
    /// </summary>
    class MyTickChart
    {
        // 最小外边距
        int m_iMarn = 5;
        // 右侧价格,左侧间距
        int m_iChartLeftRightMarn = 45;
        // 当前区间最高,最低价格与上下边界的间距
        int m_iChartPriceTopBottomMarn = 30;

        // 图片区域
        private Rectangle m_ChartRectangle = new Rectangle();
        // 合约信息
        private ContractInfo m_oContractInfo = new ContractInfo();
        /// <summary>
        /// Contract name that DrawText writes at the top left; only the oContractInfo setter
        /// changes it.
        /// </summary>
        private string m_szText = string.Empty;
        /// <summary>
        /// This price and the next two are public and set from outside; DrawLimitSLSPPrice draws
        /// each one only when it is above zero and its y maps inside the plot.
        /// </summary>
        public decimal m_dbLimitPrice;
        public decimal m_dbSLPrice;
        public decimal m_dbSPPrice;

        // y轴价格集合
        private List<XPointPrice> m_listXPointPrice = new List<XPointPrice>();
        
        /// <summary>
        /// One 8-point font serves the caption, all price labels and the waiting text.
        /// </summary>
        private Font m_oFont = new Font("宋体", 8, FontStyle.Regular);
        // 价格线颜色
        Color m_oPriceColor = Color.LightCoral;
        /// <summary>
        /// 合约信息
        /// </summary>
        public ContractInfo oContractInfo
        {
            get
            {
                return this.m_oContractInfo;
            }
            set
            {
                this.m_oContractInfo = value;
                // Keeps the caption in step with the contract; ClearContractInfo relies on this to
                // reset the caption when it assigns a new ContractInfo.
                this.m_szText = this.oContractInfo.m_szName;
            }
        }
        /// <summary>
        /// 分时行情
        /// </summary>
        private TickQuoteArrayList m_PriceList_tick = new TickQuoteArrayList();
        /// <summary>
        /// 当前价格区间最低价
        /// </summary>
        private decimal m_dbLowPrice = 0;
        /// <summary>
        /// 当前价格区间最高价
        /// </summary>
        private decimal m_dbHighPrice = 0;
        /// <summary>
        /// 显示买价,区分卖盘
        /// </summary>
        public bool m_bIsShowBuyPrice = false;

        /// <summary>
        /// 分时行情
        /// </summary>
        public TickQuoteArrayList PriceListTick
        {
            get
            {
                return m_PriceList_tick;
            }
            set
            {
                // Replaces the reference outright; DrawQH copies through this property, so a new
                // list takes effect on the next paint.
                m_PriceList_tick = value;
            }            
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="g"></param>
        public void DrawQH(Graphics g, Rectangle rect)
        {
            // Every step below reads listCopy from CopyLock rather than the live field. Keep the
            // order: the border sets the plot rectangle, the price scale fills the row table that
            // the buy, sell and limit lines look up, and the sell line comes after the buy line so
            // it is drawn on top.
            try
            {
                if (m_PriceList_tick != null && m_PriceList_tick.Count > 0)
                {
                    TickQuoteArrayList listCopy = PriceListTick.CopyLock();

                    this.DrawBorderLine(g, rect);
                    this.DrawText(g);
                    this.DrawTimeScale(g);
                    this.DrawPriceScale(g, listCopy);

                    if (m_bIsShowBuyPrice)
                    {
                        this.DrawPrice_Buy(g, listCopy);
                    }
                    
                    this.DrawPrice_Sell(g, listCopy);

                    this.DrawLimitSLSPPrice(g);
                }
                else
                {
                    // With a null or empty series only the waiting text is drawn; m_ChartRectangle
                    // and the row table keep whatever the last full paint left in them.
                    this.DrawWaitBitmap(g, rect);
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 绘制等待背景
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect">绘制区域</param>
        public void DrawWaitBitmap(Graphics g, Rectangle rect)
        {
            try
            {
                // The text is centred by taking half the measured size from half of rect's width
                // and height (rect.Width >> 1 halves the width); rect.X and rect.Y are not added
                // in.
                string szWait = "等待更新";                
                Font font = new Font("宋体", 18, FontStyle.Regular);
                SizeF sizef = g.MeasureString(szWait, font);
                g.DrawString(szWait, m_oFont, new SolidBrush(Color.DarkGray), (rect.Width >> 1) - sizef.Width / 2.0f, (rect.Height >> 1) - sizef.Height / 2.0f);

            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 清空合约信息
        /// </summary>
        public void ClearContractInfo()
        {
            try
            {
                // Emptying the live series makes the next DrawQH show the waiting text until ticks
                // arrive again.
                this.m_PriceList_tick.Clear();
                // Assigned through the property so that m_szText is reset as well.
                this.oContractInfo = new ContractInfo();

                // Zero is the same no-range value that CalculateHighLowPrice writes for empty
                // data.
                this.m_dbLowPrice = 0;
                this.m_dbHighPrice = 0;
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 清空行情信息
        /// </summary>
        public void ClearQuoteInfo()
        {
            try
            {
                // Same as ClearContractInfo, except that the contract and its caption are kept.
                this.m_PriceList_tick.Clear();
                
                this.m_dbLowPrice = 0;
                this.m_dbHighPrice = 0;
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 计算行情数组中的价格上下限
        /// </summary>
        /// <param name="data">行情数组</param>
        public void CalculateHighLowPrice(TickQuoteArrayList data)
        {
            try
            {
                // The low comes from the lowest sell price and the high from the highest buy
                // price. Zero doubles as not yet set, so the first value always replaces it, and a
                // later zero sell price puts the low back to unset so that the next sell replaces
                // it. Example: sells 10.5, 10.2, 10.4 and buys 10.6, 10.3, 10.5 give a low of 10.2
                // and a high of 10.6.
                decimal dbMinPrice = 0;
                decimal dbMaxPrice = 0;
                if (data != null)
                {
                    foreach (TickQuote obj in data)
                    {
                        decimal dbSell = obj.m_dbSell;
                        if (dbSell < dbMinPrice || dbMinPrice == 0)
                        {
                            dbMinPrice = dbSell;
                        }
                        decimal dbBuy = obj.m_dbBuy;
                        if (dbBuy > dbMaxPrice || dbMaxPrice == 0)
                        {
                            dbMaxPrice = dbBuy;
                        }
                    }
                }

                // Null or empty data, or a bound at or below zero, leaves that bound at 0.
                if (dbMinPrice <= 0)
                    this.m_dbLowPrice = 0;
                else
                    this.m_dbLowPrice = dbMinPrice;

                if (dbMaxPrice <= 0)
                    this.m_dbHighPrice = 0;
                else
                    this.m_dbHighPrice = dbMaxPrice;
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 绘制边框线
        /// </summary>
        /// <param name="g"></param>
        private void DrawBorderLine(Graphics g, Rectangle rect)
        {
            try
            {
                using (Pen oPen = new Pen(Color.Red))
                {
                    // Fixes the plot rectangle for this paint: a 5-pixel margin on every side plus
                    // 45 pixels on the right for labels. Example: a 400 by 300 area gives (5, 5,
                    // 345, 290), so labels start at x 351.
                    m_ChartRectangle = new
                        Rectangle(m_iMarn, m_iMarn, rect.Width - m_iMarn * 2 - m_iChartLeftRightMarn, rect.Height - m_iMarn * 2);

                    oPen.Color = Color.Black;
                    g.DrawRectangle(oPen, m_ChartRectangle);
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 绘制坐标轴文字
        /// </summary>
        /// <param name="g"></param>
        private void DrawText(Graphics g)
        {
            try
            {
                using (SolidBrush sb = new SolidBrush(Color.Blue))
                {
                    sb.Color = Color.Black;
                    // Writes the caption just inside the top-left corner, 2 pixels below the
                    // border.
                    g.DrawString(m_szText, m_oFont, sb, m_ChartRectangle.X, m_ChartRectangle.Y + 2);
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 绘制时间轴
        /// </summary>
        /// <param name="g"></param>
        private void DrawTimeScale(Graphics g)
        {
            try
            {
                using (Pen pen2 = new Pen(Color.Silver, 0.5f))
                {
                    pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                    pen2.DashPattern = new float[] { 3, 3 };

                    // The loop starts one pixel right of the left border and stops before the
                    // right edge.
                    int xMin = m_ChartRectangle.X + 1;
                    for (int index = xMin; index < m_ChartRectangle.X + m_ChartRectangle.Width; index++)
                    {
                        // The test is on the absolute x, not on the distance from the border: with
                        // the plot at x 5 and 345 wide, lines fall at 40, 80 and so on up to 320.
                        if (index % 40 == 0)
                            g.DrawLine(pen2, index, m_ChartRectangle.Y, index, m_ChartRectangle.Y + m_ChartRectangle.Height);
                    }
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 绘制价格区间(注意:调用此方法时会重新计算当前价格区间中的最高最低价)
        /// </summary>
        /// <param name="g"></param>
        /// <param name="data">行情数据</param>
        private void DrawPriceScale(Graphics g, TickQuoteArrayList data)
        {
            try
            {
                // Recomputes the low and high from the copied series on each paint, so the scale
                // follows the series being drawn.
                this.CalculateHighLowPrice(data);

                using (Pen oPen = new Pen(Color.Silver, 0.5f))
                {
                    oPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                    oPen.DashPattern = new float[] { 3, 3 };

                    // Usable height between the 30-pixel top and bottom margins. When it is 30 or
                    // less, which means the plot is 90 pixels tall or less, nothing is drawn and
                    // the row table keeps its old rows.
                    int iScaleHeight = m_ChartRectangle.Height - m_iChartPriceTopBottomMarn * 2;
                    if (iScaleHeight > 30)
                    {
                        using (SolidBrush oSoildBrush = new SolidBrush(Color.Black))
                        {
                            this.m_listXPointPrice.Clear();
                            decimal price = m_dbLowPrice;
                            decimal tmpPriceHigh = m_dbHighPrice;

                            // The low price sits 30 pixels above the bottom border, and the rows
                            // are built outward from there.
                            int iPointY = m_ChartRectangle.Y + m_ChartRectangle.Height - m_iChartPriceTopBottomMarn;

                            //yPointLow     
                            g.DrawLine(oPen, new Point(m_ChartRectangle.X, iPointY), new Point(m_ChartRectangle.X + m_ChartRectangle.Width, iPointY));
                            g.DrawString(price.ToString(), this.m_oFont, oSoildBrush, m_ChartRectangle.X + m_ChartRectangle.Width + 1, iPointY - 5);
                            // Counts minimum price steps between low and high, with m_iScale taken
                            // as decimal places, and raises the count to at least 20 so a narrow
                            // range still spreads over the height. Example: scale 2, low 10.00 and
                            // high 10.50 give 50 steps; with 230 usable pixels, iStep is 230 / 50
                            // = 4 and each row is 0.01.
                            int iTickCount = System.Convert.ToInt32((tmpPriceHigh - price) * System.Convert.ToDecimal(Math.Pow(10, this.oContractInfo.m_iScale)));
                            if (iTickCount < 20)
                            {
                                iTickCount = 20;
                            }
                            int iStep = iScaleHeight / iTickCount;
                            if (iStep == 0)
                            {
                                iStep = 1;
                            }
                            decimal dbTickSize = System.Convert.ToDecimal(Math.Pow(0.1, this.oContractInfo.m_iScale));
                            // When there are more steps than pixels, each row covers several
                            // steps, rounded up. Example: a range of 5.00 at scale 2 is 500 steps
                            // over 230 pixels, so iStep falls to 0 and is raised to 1, and 500 /
                            // 230 = 2 remainder 40 becomes 3, a row size of 0.03.
                            if (iScaleHeight < iTickCount)
                            {
                                int i = System.Convert.ToInt32(iTickCount / iScaleHeight);
                                if (iTickCount % iScaleHeight != 0)
                                {
                                    i++;
                                }
                                dbTickSize = i * dbTickSize;
                            }

                            // Each row stores its y, the y one step above it (the top of its band)
                            // and its price; the low row goes in first.
                            m_listXPointPrice.Add(new XPointPrice(iPointY, iPointY - iStep, price));

                            int yy1 = iPointY;
                            decimal price1 = price;

                            // Rows below the low are appended, each one step lower and one row
                            // size cheaper, until y is within 10 pixels of the bottom border, so
                            // prices under the range still map to a y.
                            while (yy1 < m_ChartRectangle.Y + m_ChartRectangle.Height - 10)
                            {
                                yy1 += iStep;
                                price1 = price1 - dbTickSize;

                                m_listXPointPrice.Add(new XPointPrice(yy1, yy1 - iStep, price1));
                            }

                            int iOffset = 0;
                            int yy2 = iPointY;
                            // Walks upward from the low, inserting one row per step at the front
                            // so the table runs from the highest price at the top to the lowest at
                            // the bottom. iPointY moves only when a gridline is placed. The loop
                            // ends because iStep is at least 1, so iOffset reaches 30 within 30
                            // passes and each pass that places a gridline moves iPointY up by at
                            // least 30.
                            while (iPointY >= m_ChartRectangle.Y + m_iChartPriceTopBottomMarn + m_iMarn)
                            {
                                iOffset += iStep;
                                price = price + dbTickSize;

                                yy2 -= iStep;
                                m_listXPointPrice.Insert(0, new XPointPrice(yy2, yy2 - iStep, price));

                                // A gridline and label are placed each time 30 or more pixels have
                                // built up. Example: with iStep 4, that happens after 8 rows, so
                                // lines are 32 pixels and 8 row sizes apart.
                                if (iOffset >= 30)
                                {
                                    iPointY -= iOffset;
                                    // A gridline closer than 10 pixels to the top border is not
                                    // drawn, but its rows are still in the table.
                                    if (iPointY >= m_ChartRectangle.Y + 10)
                                    {
                                        g.DrawLine(oPen, new Point(m_ChartRectangle.X, iPointY), new Point(m_ChartRectangle.X + m_ChartRectangle.Width, iPointY));
                                        g.DrawString(price.ToString(), this.m_oFont, oSoildBrush, m_ChartRectangle.X + m_ChartRectangle.Width + 1, iPointY - 5);
                                    }
                                    iOffset = 0;
                                }
                            }
                            // Starting from the y of the last gridline and from the range high,
                            // prepends more rows, each one step up and one row size dearer, until
                            // y comes within 10 pixels of the top border.
                            int yy3 = iPointY;
                            decimal price2 = tmpPriceHigh;
                            while (yy3 > m_ChartRectangle.Y + 10)
                            {
                                yy3 -= iStep;
                                price2 = price2 + dbTickSize;

                                m_listXPointPrice.Insert(0, new XPointPrice(yy3, yy3 - iStep, price2));
                            }
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 绘制卖价格折线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="data">数据列表</param>
        private void DrawPrice_Sell(Graphics g, TickQuoteArrayList data)
        {
            try
            {
                if (data != null && data.Count > 0)
                {
                    using (Pen pen1 = new Pen(m_oPriceColor))
                    {
                        List<Point> pointList = new List<Point>();
                        // x begins at the left border and moves one pixel for each non-null tick,
                        // so one tick is one pixel.
                        int pointX = m_ChartRectangle.X;
                        // 一次绘制区域内显示的数据(以Graphics.DrawLines每次绘制不能大于2000的限制)
                        // 需自身坐标系下X坐标-2的检测
                        int tmpRange = m_ChartRectangle.Width - 2;

                        // Keeps only the last Width - 2 ticks, so x runs from X + 1 to X + Width -
                        // 2 and the line stays inside the border. Example: width 345 and 500 ticks
                        // start at index 157.
                        int index = 0;
                        if (data.Count > tmpRange)
                        {
                            index = data.Count - tmpRange;
                        }
                        for (int i = index; i < data.Count; i++)
                        {
                            if (data[i] != null && data[i] is TickQuote)
                            {
                                pointX += 1;
                                decimal dbTmp = (data[i] as TickQuote).m_dbSell;
                                // The y is the row found for the sell price; it is -1 when the
                                // table is empty or its first row is already below the price.
                                Point point = new Point(pointX, this.GetYCoordinateByPrice(dbTmp));
                                pointList.Add(point);
                            }
                        }

                        if (pointList != null && pointList.Count > 1)
                        {
                            // The joined line is drawn only with two or more points; the one-point
                            // branch below draws only the level line and the label.
                            g.DrawLines(pen1, pointList.ToArray());

                            Point point2 = pointList[pointList.Count - 1];
                            // Extends the latest price level as a horizontal line to the right
                            // border.
                            g.DrawLine(pen1, point2.X, point2.Y, m_ChartRectangle.X + m_ChartRectangle.Width, point2.Y);     //右侧横线

                            if (m_listXPointPrice != null)
                            {
                                string szPrice = string.Empty;
                                int xx3 = m_ChartRectangle.X + m_ChartRectangle.Width + 1;
                                int yy = point2.Y - 6;
                                foreach (XPointPrice objXPointPrice in m_listXPointPrice)
                                {
                                    // A label is shown only when the last point's y falls inside
                                    // some row's band, which runs from just below m_iPointY_Pre
                                    // down to m_iPointY inclusive.
                                    if (point2.Y <= objXPointPrice.m_iPointY && point2.Y > objXPointPrice.m_iPointY_Pre)
                                    {
                                        // The text is the last tick's sell price.
                                        szPrice = (data[data.Count - 1] as TickQuote).m_dbSell.ToString();
                                        break;
                                    }
                                }
                                if (!string.IsNullOrEmpty(szPrice))
                                {
                                    using (SolidBrush oSoildBrush = new SolidBrush(m_oPriceColor))
                                    {
                                        // A box 43 by 12 pixels in the label column, starting 6
                                        // pixels above the line so it sits centred on it.
                                        g.FillRectangle(oSoildBrush, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                        g.DrawRectangle(pen1, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                        g.DrawString(szPrice, this.m_oFont, Brushes.White, new PointF(xx3 + 1, yy + 1));
                                    }
                                }
                            }
                        }
                        else if (pointList != null && pointList.Count == 1)
                        {
                            // Same as the branch above, without the joined line.
                            Point point2 = pointList[pointList.Count - 1];
                            g.DrawLine(pen1, point2.X, point2.Y, m_ChartRectangle.X + m_ChartRectangle.Width, point2.Y);     //右侧横线

                            if (m_listXPointPrice != null)
                            {
                                string szPrice = string.Empty;
                                int xx3 = m_ChartRectangle.X + m_ChartRectangle.Width + 1;
                                int yy = point2.Y - 6;
                                foreach (XPointPrice objXPointPrice in m_listXPointPrice)
                                {
                                    if (point2.Y <= objXPointPrice.m_iPointY && point2.Y > objXPointPrice.m_iPointY_Pre)
                                    {
                                        szPrice = (data[data.Count - 1] as TickQuote).m_dbSell.ToString();
                                        break;
                                    }
                                }
                                if (!string.IsNullOrEmpty(szPrice))
                                {
                                    using (SolidBrush oSoildBrush = new SolidBrush(m_oPriceColor))
                                    {
                                        g.FillRectangle(oSoildBrush, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                        g.DrawRectangle(pen1, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                        g.DrawString(szPrice, this.m_oFont, Brushes.White, new PointF(xx3 + 1, yy + 1));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 绘制买价格折线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="data">数据列表</param>
        private void DrawPrice_Buy(Graphics g, TickQuoteArrayList data)
        {
            try
            {
                if (data != null && data.Count > 0)
                {
                    // Same steps as DrawPrice_Sell, but for m_dbBuy in steel blue; DrawQH runs it
                    // first, so the sell line is drawn over it where they meet.
                    using (Pen pen1 = new Pen(Color.SteelBlue))
                    {
                        List<Point> pointList = new List<Point>();
                        int pointX = m_ChartRectangle.X;
                        // 一次绘制区域内显示的数据(以Graphics.DrawLines每次绘制不能大于2000的限制)
                        // 需自身坐标系下X坐标-2的检测
                        int tmpRange = m_ChartRectangle.Width - 2;

                        int index = 0;
                        if (data.Count > tmpRange)
                        {
                            index = data.Count - tmpRange;
                        }
                        for (int i = index; i < data.Count; i++)
                        {
                            if (data[i] != null && data[i] is TickQuote)
                            {
                                pointX += 1;
                                decimal dbTmp = (data[i] as TickQuote).m_dbBuy;
                                Point point = new Point(pointX, this.GetYCoordinateByPrice(dbTmp));
                                pointList.Add(point);
                            }
                        }

                        if (pointList != null && pointList.Count > 1)
                        {
                            g.DrawLines(pen1, pointList.ToArray());

                            Point point2 = pointList[pointList.Count - 1];
                            g.DrawLine(pen1, point2.X, point2.Y, m_ChartRectangle.X + m_ChartRectangle.Width, point2.Y);     //右侧横线

                            if (m_listXPointPrice != null)
                            {
                                string szPrice = string.Empty;
                                int xx3 = m_ChartRectangle.X + m_ChartRectangle.Width + 1;
                                int yy = point2.Y - 6;
                                foreach (XPointPrice objXPointPrice in m_listXPointPrice)
                                {
                                    if (point2.Y <= objXPointPrice.m_iPointY && point2.Y > objXPointPrice.m_iPointY_Pre)
                                    {
                                        // The label here shows the last tick's buy price.
                                        szPrice = (data[data.Count - 1] as TickQuote).m_dbBuy.ToString();
                                        break;
                                    }
                                }
                                if (!string.IsNullOrEmpty(szPrice))
                                {
                                    using (SolidBrush oSoildBrush = new SolidBrush(Color.SteelBlue))
                                    {
                                        g.FillRectangle(oSoildBrush, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                        g.DrawRectangle(pen1, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                        g.DrawString(szPrice, this.m_oFont, Brushes.White, xx3 + 1, yy + 1);
                                    }
                                }
                            }
                        }
                        else if (pointList != null && pointList.Count == 1)
                        {
                            Point point2 = pointList[pointList.Count - 1];
                            g.DrawLine(pen1, point2.X, point2.Y, m_ChartRectangle.X + m_ChartRectangle.Width, point2.Y);     //右侧横线

                            if (m_listXPointPrice != null)
                            {
                                string szPrice = string.Empty;
                                int xx3 = m_ChartRectangle.X + m_ChartRectangle.Width + 1;
                                int yy = point2.Y - 6;
                                foreach (XPointPrice objXPointPrice in m_listXPointPrice)
                                {
                                    if (point2.Y <= objXPointPrice.m_iPointY && point2.Y > objXPointPrice.m_iPointY_Pre)
                                    {
                                        szPrice = (data[data.Count - 1] as TickQuote).m_dbBuy.ToString();
                                        break;
                                    }
                                }
                                if (!string.IsNullOrEmpty(szPrice))
                                {
                                    using (SolidBrush oSoildBrush = new SolidBrush(Color.SteelBlue))
                                    {
                                        g.FillRectangle(oSoildBrush, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                        g.DrawRectangle(pen1, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                        g.DrawString(szPrice, this.m_oFont, Brushes.White, xx3 + 1, yy + 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 绘制 指价/止损/止盈 线
        /// </summary>
        /// <param name="g"></param>
        private void DrawLimitSLSPPrice(Graphics g)
        {
            try
            {
                // Each of the three prices is drawn only when it is above zero and its y lands
                // within the plot's vertical bounds. The -1 that GetYCoordinateByPrice_Ex returns
                // for an off-scale price lies above the plot top at y 5, so it is skipped.
                if (m_dbLimitPrice > 0)
                {
                    int iPointY = this.GetYCoordinateByPrice_Ex(m_dbLimitPrice);
                    if (iPointY >= m_ChartRectangle.Y && iPointY <= m_ChartRectangle.Y + m_ChartRectangle.Height)
                    {
                        using (Pen oPen = new Pen(Color.DarkGray))
                        {
                            g.DrawLine(oPen, new Point(m_ChartRectangle.X, iPointY), new Point(m_ChartRectangle.X + m_ChartRectangle.Width, iPointY));
                            // The caption sits 10 pixels above the line at the left; its text
                            // comes from HSLanguage under this key, with a default text passed
                            // along.
                            g.DrawString(HSLanguage.GetString("key_tickchart_limitprice", "指价"), this.m_oFont, Brushes.Black, new PointF(m_ChartRectangle.X + 1, iPointY - 10));
                            using (SolidBrush oSoildBrush = new SolidBrush(Color.DarkGray))
                            {
                                int xx3 = m_ChartRectangle.X + m_ChartRectangle.Width + 1;
                                int yy = iPointY - 6;
                                g.FillRectangle(oSoildBrush, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                g.DrawRectangle(oPen, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                // The value goes in a box in the label column, placed like the
                                // live-price labels.
                                g.DrawString(m_dbLimitPrice.ToString(), this.m_oFont, Brushes.White, new PointF(xx3 + 1, yy + 1));
                            }
                        }
                    }
                }

                if (m_dbSLPrice > 0)
                {
                    int iPointY = this.GetYCoordinateByPrice_Ex(m_dbSLPrice);
                    if (iPointY >= m_ChartRectangle.Y && iPointY <= m_ChartRectangle.Y + m_ChartRectangle.Height)
                    {
                        using (Pen oPen = new Pen(Color.Firebrick))
                        {
                            g.DrawLine(oPen, new Point(m_ChartRectangle.X, iPointY), new Point(m_ChartRectangle.X + m_ChartRectangle.Width, iPointY));
                            // The stop-loss and take-profit captions are fixed strings and are not
                            // looked up.
                            g.DrawString("止损价", this.m_oFont, Brushes.Black, new PointF(m_ChartRectangle.X + 1, iPointY - 10));
                            using (SolidBrush oSoildBrush = new SolidBrush(Color.Firebrick))
                            {
                                int xx3 = m_ChartRectangle.X + m_ChartRectangle.Width + 1;
                                int yy = iPointY - 6;
                                g.FillRectangle(oSoildBrush, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                g.DrawRectangle(oPen, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                g.DrawString(m_dbSLPrice.ToString(), this.m_oFont, Brushes.White, new PointF(xx3 + 1, yy + 1));
                            }
                        }
                    }
                }

                if (m_dbSPPrice > 0)
                {
                    int iPointY = this.GetYCoordinateByPrice_Ex(m_dbSPPrice);
                    if (iPointY >= m_ChartRectangle.Y && iPointY <= m_ChartRectangle.Y + m_ChartRectangle.Height)
                    {
                        using (Pen oPen = new Pen(Color.Blue))
                        {
                            g.DrawLine(oPen, new Point(m_ChartRectangle.X, iPointY), new Point(m_ChartRectangle.X + m_ChartRectangle.Width, iPointY));
                            g.DrawString("止盈价", this.m_oFont, Brushes.Black, new PointF(m_ChartRectangle.X + 1, iPointY - 10));
                            using (SolidBrush oSoildBrush = new SolidBrush(Color.Blue))
                            {
                                int xx3 = m_ChartRectangle.X + m_ChartRectangle.Width + 1;
                                int yy = iPointY - 6;
                                g.FillRectangle(oSoildBrush, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                g.DrawRectangle(oPen, xx3, yy, m_iChartLeftRightMarn - 2, 12);
                                g.DrawString(m_dbSPPrice.ToString(), this.m_oFont, Brushes.White, new PointF(xx3 + 1, yy + 1));
                            }
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
        }

        /// <summary>
        /// 根据价格获取y坐标
        /// </summary>
        /// <param name="dbPrice">价格</param>
        /// <returns>y坐标</returns>
        private int GetYCoordinateByPrice(decimal dbPrice)
        {
            // Scans the rows from the top and returns the y of the last row priced above the
            // target, or of the first row equal to it, stopping at the first row priced below it.
            // With rows in falling price order, this is the lowest row priced at or above the
            // target. Example: rows 10.03 at y 100, 10.02 at 104 and 10.01 at 108, with target
            // 10.015, give 104.
            int result = -1;
            try
            {
                // y坐标
                int tmpYPoint = -1;
                foreach (XPointPrice obj in m_listXPointPrice)
                {
                    decimal dbTmp = obj.m_dbPrice - dbPrice;
                    if (dbTmp > 0)
                    {
                        tmpYPoint = obj.m_iPointY;
                    }
                    else if (dbTmp < 0)
                    {
                        break;
                    }
                    else
                    {
                        tmpYPoint = obj.m_iPointY;
                        break;
                    }
                }

                // Stays -1 when the table is empty or its first row is already below the target; a
                // target below every row gets the last row's y.
                if (tmpYPoint >= 0)
                {
                    result = tmpYPoint;
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
            return result;
        }

        private int GetYCoordinateByPrice_Ex(decimal dbPrice)
        {
            int result = -1;
            try
            {
                // Treats the first row's price as the maximum and the last row's as the minimum;
                // outside that range, or with an empty table, it returns -1 without searching.
                if (m_listXPointPrice != null && m_listXPointPrice.Count > 0)
                {
                    decimal dbMaxPrice = m_listXPointPrice[0].m_dbPrice;
                    decimal dbMinPrice = m_listXPointPrice[m_listXPointPrice.Count - 1].m_dbPrice;
                    if (dbPrice >= dbMinPrice && dbPrice <= dbMaxPrice)
                    {
                        result = GetYCoordinateByPrice(dbPrice);
                    }
                }
            }
            catch (Exception excep)
            {
                Program.g_HSLog.Write(excep);
            }
            return result;
        }
    }

    /// <summary>
    /// y坐标轴价格数据
    /// </summary>
    public class XPointPrice
    {
        /// <summary>
        /// Pixel y of this row's price.
        /// </summary>
        public int m_iPointY;
        /// <summary>
        /// The y one step above, the exclusive top of this row's band, used when matching a label
        /// to a row.
        /// </summary>
        public int m_iPointY_Pre;
        /// <summary>
        /// Price of this row; neighbouring rows differ by the row size that DrawPriceScale works
        /// out.
        /// </summary>
        public decimal m_dbPrice;

        public XPointPrice(int y,int prey, decimal price)
        {
            m_iPointY = y;
            m_iPointY_Pre = prey;
            m_dbPrice = price;
        }
    }
}
