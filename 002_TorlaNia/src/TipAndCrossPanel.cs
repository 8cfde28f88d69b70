/*
 * Draws a crosshair overlay above another chart panel. Value-range properties are read from that
 * parent panel. Mouse moves on the whole control record the cursor and whether it lies inside the
 * rectangle stored at the last Render. A double-click inside that rectangle flips a static flag
 * that every instance shares. Each Render stores the rectangle, draws the cross lines and a
 * title/value column on the left (only when both the flag and the in-panel state are on), then
 * draws price and time labels in the right and bottom padding. The data packet under the cursor is
 * looked up again on each of these two passes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using StockChart.Objects;

namespace TorlaNia
{
    /// <summary>
    /// 显示见鬼线和见鬼背景条
    /// </summary>
    public class TipAndCrossPanel : BasePanel
    {
        /// <summary>
        /// Control coordinates of the last mouse move; read at the next Render.
        /// </summary>
        private Point _CurrentPoint = Point.Empty;
        /// <summary>
        /// Empty until the first Render. With X and Width both 0, no point can satisfy the strict
        /// tests, so before the first Render no tip shows and double-clicks do nothing.
        /// </summary>
        private Rectangle _Panelrec = Rectangle.Empty;
        private bool _IsShowTip = false;
        /// <summary>
        /// Set during each Render; null means no packet lies under the cursor, and drawing stops
        /// there.
        /// </summary>
        private DataPakcet _DataPakcet = null;
        private BasePanel _ParentPanel;

        public override decimal IntervalValue
        {
            get
            {
                // The overlay reports the parent's interval, maximum and minimum, so it uses the
                // same value range as the panel it covers.
                return ParentPanel.IntervalValue;
            }
        }
        public override decimal MaxValue
        {
            get
            {
                return _ParentPanel.MaxValue;
            }
        }

        public override decimal MinValue
        {
            get
            {
                return _ParentPanel.MinValue;
            }
        }
        
        /// <summary>
        /// 是否显示标题和见鬼线
        /// </summary>
        public static bool IsShowTitleAndCross
        {
            // Static, so one double-click changes this setting for every TipAndCrossPanel
            // instance.
            get { return TipAndCrossPanel._IsShowTitleAndCross; }
            set { TipAndCrossPanel._IsShowTitleAndCross = value; }
        }
        /// <summary>
        /// 是否需要显示Tip
        /// </summary>
        public bool IsShowTip
        {
            get { return _IsShowTip; }
            set { _IsShowTip = value; }
        }
        /// <summary>
        /// 当前鼠标焦点位置
        /// </summary>
        public Point CurrentPoint
        {
            get { return _CurrentPoint; }
            set { _CurrentPoint = value; }
        }
        /// <summary>
        /// 当前见鬼线面板范围Rectangle
        /// </summary>
        public Rectangle Panelrec
        {
            get { return _Panelrec; }
            set { _Panelrec = value; }
        }
        /// <summary>
        /// 当前鼠标显示见鬼线对应的数据包
        /// </summary>
        public DataPakcet DataPakcet
        {
            get { return _DataPakcet; }
            set { _DataPakcet = value; }
        }
        public BasePanel ParentPanel
        {
            get { return _ParentPanel; }
            set { _ParentPanel = value; }
        }

        /// <summary>
        /// 提示值信息对应的标题
        /// </summary>
        private static string[] Titles = new string[] { "时间", "价位", "均价", "涨跌", "涨幅", "成交量" };

        public TipAndCrossPanel(TimeChartCanvas canvas, TimeChartControl timechartcontrol, BasePanel bpanel)
            : base(canvas, timechartcontrol)
        {
            // The handlers listen to the whole control, so each one tests the point against
            // Panelrec itself.
            _ParentPanel = bpanel;
            this.TimeChartControl.MouseMove += new MouseEventHandler(TimeChartControl_MouseMove);
            this.TimeChartControl.MouseDoubleClick += new MouseEventHandler(TimeChartControl_MouseDoubleClick);
        }
        /// <summary>
        /// 鼠标移动事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeChartControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Only state is updated here; the change appears the next time Render runs.
            CurrentPoint = e.Location;
            IsShowTip = ValidateIsInPanel(Panelrec, CurrentPoint);
        }
        /// <summary>
        /// 鼠标双击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeChartControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //是在面板内双击切换显示
            if (ValidateIsInPanel(Panelrec, CurrentPoint))
            {
                // Toggled only for double-clicks inside the stored rectangle; the position tested
                // is the last mouse-move point.
                IsShowTitleAndCross = !IsShowTitleAndCross;
            }
        }
        /// <summary>
        /// 渲染Panel
        /// </summary>
        /// <param name="g"></param>
        /// <param name="panelrec"></param>
        public override void Render(Graphics g, Rectangle panelrec)
        {
            // The rectangle is stored first so that later mouse tests use the current layout. The
            // cross is drawn before the tip labels, so the labels paint over the lines.
            Panelrec = panelrec;
            RenderTitleAndCross(g, panelrec);
            RenderTip(g, panelrec);
        }

        /// <summary>
        /// 检验鼠标是否在当前面板中
        /// </summary>
        /// <param name="panelrec"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool ValidateIsInPanel(Rectangle panelrec, Point pt)
        {
            // Strict comparisons leave out the border pixels: with X = 10 and Width = 100, only X
            // from 11 to 109 counts as inside.
            return (pt.X > panelrec.X && pt.X < panelrec.X + panelrec.Width)
                && (pt.Y > panelrec.Y && pt.Y < panelrec.Y + panelrec.Height);
        }
        /// <summary>
        /// 渲染Y轴缩放区域
        /// </summary>
        /// <param name="g"></param>
        /// <param name="panelerec"></param>
        protected override void RenderSclae(Graphics g, Rectangle panelerec)
        {
            //渲染见鬼线的Panel不渲染Y轴缩放区域
            return;
        }
        /// <summary>
        /// 获取标题与对应标题的值
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="title"></param>
        /// <param name="titlevalue"></param>
        /// <param name="color"></param>
        private void GetTitleValueAndColor(DataPakcet dp, string title, out string titlevalue, out Color color)
        {
            // Defaults are empty text and the time-line colour; they stay when a title has no
            // case, and the colour stays when the price equals yesterday's close.
            titlevalue = string.Empty;
            // The colour table is reached through the control's base parameters, so a change there
            // applies at the next paint.
            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TimeLineColor;
            switch (title)
            {
                case "时间":
                    // qt is read as an OLE Automation date and shown as 24-hour hours and minutes.
                    titlevalue = DateTime.FromOADate(dp.qt).ToString("HH:mm");
                    break;
                case "价位":
                    // A price of zero or less keeps the default colour.
                    if (dp.c > 0)
                    {
                        if (dp.c > (double)DataSourceProvider.YesterdayClose)
                        {
                            //红
                            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.UpColor;
                        }
                        else if (dp.c < (double)DataSourceProvider.YesterdayClose)
                        {
                            //绿
                            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.DownColor;
                        }
                    }
                    // Uses the control's number format string, the same one used for the
                    // right-hand price label.
                    titlevalue = dp.c.ToString(TimeChartControl.Format);
                    break;
                case "均价":
                    // The average gets the same colour rule as the price, measured against
                    // yesterday's close.
                    if (dp.avg > 0)
                    {
                        if (dp.avg > (double)DataSourceProvider.YesterdayClose)
                        {
                            //红
                            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.UpColor;
                        }
                        else if (dp.avg < (double)DataSourceProvider.YesterdayClose)
                        {
                            //绿
                            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.DownColor;
                        }
                    }
                    titlevalue = dp.avg.ToString(TimeChartControl.Format);
                    break;
                case "涨跌":
                    // Stays 0 when the price is not positive, so the row shows zero in the default
                    // colour.
                    double updown = 0;
                    if (dp.c > 0)
                    {
                        if (dp.c > (double)DataSourceProvider.YesterdayClose)
                        {
                            //红
                            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.UpColor;
                        }
                        else if (dp.c < (double)DataSourceProvider.YesterdayClose)
                        {
                            //绿
                            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.DownColor;
                        }
                        // For example, price 10.5 with yesterday's close at 10 gives 0.5, in the
                        // up colour.
                        updown = dp.c - (double)DataSourceProvider.YesterdayClose;
                    }
                    titlevalue = updown.ToString(TimeChartControl.Format);
                    break;
                case "涨幅":
                    // Stays 0 when the price is not positive.
                    double upperdown = 0;
                    if (dp.c > 0)
                    {
                        if (dp.c > (double)DataSourceProvider.YesterdayClose)
                        {
                            //红
                            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.UpColor;
                        }
                        else if (dp.c < (double)DataSourceProvider.YesterdayClose)
                        {
                            //绿
                            color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.DownColor;
                        }
                        // With the same numbers, (10.5 − 10) / 10 = 0.05, which "p2" shows as 5.00
                        // % in the current culture's style. A yesterday's close of 0 with a
                        // positive price gives positive infinity.
                        upperdown = ((dp.c - (double)DataSourceProvider.YesterdayClose) / (double)DataSourceProvider.YesterdayClose);
                    }
                    titlevalue = upperdown.ToString("p2");
                    break;
                case "成交量":
                    // Shown with no decimals, so 1234.6 becomes "1235". This row always uses the
                    // volume-line colour.
                    titlevalue = dp.v.ToString("f0");
                    color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TimeVolumnLineColor;
                    break;
            }
        }

        /// <summary>
        /// 渲染见鬼线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="panelerec"></param>
        private void RenderTitleAndCross(Graphics g, Rectangle panelerec)
        {
            // The cross and the title column need the shared toggle and the in-panel state to both
            // be on.
            if (IsShowTitleAndCross && IsShowTip)
            {
                // The horizontal line runs at the cursor's height, from the left padding to the
                // right edge of RenderRec.
                Point TitleA = new Point(TimeChartControl.TimeControlBaseParams.ChartPadding.Left, CurrentPoint.Y);
                Point TitleB = new Point(TimeChartControl.RenderRec.Width + TimeChartControl.RenderRec.X, CurrentPoint.Y);
                // The vertical line runs at the cursor's X, from the top of the control to the
                // bottom of RenderRec.
                Point CrossA = new Point(CurrentPoint.X, 0);
                Point CrossB = new Point(CurrentPoint.X, TimeChartControl.RenderRec.Height + TimeChartControl.RenderRec.Y);
                Pen crosspen = new Pen(TimeChartControl.TimeControlBaseParams.TimeControlColorTable.CrossLineColor, TimeChartControl.TimeControlBaseParams.TimeControlColorTable.CrossLineWidth);
                //画见鬼线
                g.DrawLine(crosspen, TitleA, TitleB);//横线
                g.DrawLine(crosspen, CrossA, CrossB);//竖线

                //从该点获取绘制的DataPakcet
                _DataPakcet = CalculateDataPakcet(CurrentPoint, panelerec);
                if (_DataPakcet == null)
                    return;
                #region 画见鬼矩阵和值

                // Create string drawing tools.
                using (SolidBrush drawBrush = new SolidBrush(Color.Blue))
                {
                    using (StringFormat strFormat = new StringFormat())
                    {
                        strFormat.Alignment = StringAlignment.Center;
                        strFormat.LineAlignment = StringAlignment.Center;
                        strFormat.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap;
                        //计算标题的size
                        SizeF titlesize = g.MeasureString(Titles[0], TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TipTitleFont);
                        // Rounded up so heights add up in whole pixels; 14.3 becomes 15.
                        titlesize.Height = (float)Math.Ceiling(titlesize.Height);

                        SizeF textsize = g.MeasureString(Titles[0], TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TipTextFont);
                        textsize.Height = (float)Math.Ceiling(textsize.Height);
                        //渲染Title背景矩阵
                        Rectangle TitleBackgroundrec = new Rectangle(0, 0, TimeChartControl.TimeControlBaseParams.ChartPadding.Left - (int)TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderWidth, (int)(titlesize.Height + textsize.Height) * Titles.Length);
                        Pen rectpen = new Pen(TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderColor);
                        drawBrush.Color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BackColor;
                        g.FillRectangle(drawBrush, TitleBackgroundrec);
                        g.DrawRectangle(rectpen, TitleBackgroundrec);

                        //渲染各个Title的矩阵
                        for (int i = 0; i < Titles.Length; i++)
                        {
                            string titlevalue = null;
                            Color color = Color.Empty;
                            // Fills in the text and colour for this row from the packet.
                            GetTitleValueAndColor(_DataPakcet, Titles[i], out titlevalue, out color);

                            //渲染Title背景矩阵
                            textsize = g.MeasureString(titlevalue, TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TipTextFont);
                            textsize.Height = (float)Math.Ceiling(textsize.Height);
                            //渲染Title背景矩阵
                            Rectangle titlerec = new Rectangle(0, (int)(i * (titlesize.Height + textsize.Height)), TimeChartControl.TimeControlBaseParams.ChartPadding.Left, (int)titlesize.Height);
                            drawBrush.Color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TitleColor;
                            g.DrawString(Titles[i], TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TipTitleFont, drawBrush, titlerec);
                            drawBrush.Color = color;
                            // The value box is 1.1 times the text width and ends at the left
                            // padding edge, so values are right-aligned: a 40-pixel-wide value
                            // gets a 44-pixel box starting at padding − 44.
                            Rectangle valuerec = new Rectangle((int)(TimeChartControl.TimeControlBaseParams.ChartPadding.Left - textsize.Width * 1.1), (int)(i * (titlesize.Height + textsize.Height) + titlesize.Height), (int)(textsize.Width * 1.1), (int)textsize.Height);
                            g.DrawString(titlevalue, TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TipTextFont, drawBrush, valuerec);
                        }
                    }
                }

                #endregion
            }
        }
        /// <summary>
        /// 渲染Tip
        /// </summary>
        /// <param name="g"></param>
        /// <param name="panelerec"></param>
        private void RenderTip(Graphics g, Rectangle panelerec)
        {
            // Needs only the in-panel state, so the price and time labels still show when the
            // cross and title column are toggled off.
            if (IsShowTip)
            {
                //从该点获取绘制的DataPakcet
                _DataPakcet = CalculateDataPakcet(CurrentPoint, panelerec);
                if (_DataPakcet == null)
                    return;

                #region 渲染见鬼线的价格与时间背景
                // Create string drawing tools.
                using (SolidBrush drawBrush = new SolidBrush(Color.Blue))
                {
                    using (StringFormat strFormat = new StringFormat())
                    {
                        strFormat.Alignment = StringAlignment.Near;
                        strFormat.LineAlignment = StringAlignment.Center;
                        strFormat.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap;
                        // The label shows the packet's tip value in the same number format as the
                        // title rows.
                        SizeF textsize = g.MeasureString(_DataPakcet.tip.ToString(TimeChartControl.Format), TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont);
                        // The price box sits in the right padding just past the panel's right
                        // edge, with its bottom at the cursor's Y.
                        Rectangle VRec = new Rectangle(panelerec.X + panelerec.Width, (int)(CurrentPoint.Y - textsize.Height), TimeChartControl.TimeControlBaseParams.ChartPadding.Right - 1, (int)textsize.Height + 1);
                        Pen rectpen = new Pen(TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderColor);
                        g.DrawRectangle(rectpen, VRec);
                        drawBrush.Color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.CrossTipBackColor;
                        g.FillRectangle(drawBrush, VRec);
                        drawBrush.Color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TitleColor;
                        g.DrawString(_DataPakcet.tip.ToString(TimeChartControl.Format), TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont, drawBrush, VRec);
                        // The time text is measured, then widened by 20% for margin.
                        textsize = g.MeasureString(DateTime.FromOADate(_DataPakcet.qt).ToString("HH:mm"), TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont);
                        textsize.Width = textsize.Width * 1.2f;
                        // The time box ends at the cursor's X and sits in the bottom padding of
                        // the render area.
                        Rectangle HRec = new Rectangle((int)(CurrentPoint.X - textsize.Width), TimeChartControl.RenderRec.Y + TimeChartControl.RenderRec.Height - TimeChartControl.TimeControlBaseParams.ChartPadding.Bottom, (int)textsize.Width + 1, TimeChartControl.TimeControlBaseParams.ChartPadding.Bottom - 1);
                        g.DrawRectangle(rectpen, HRec);
                        drawBrush.Color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.CrossTipBackColor;
                        g.FillRectangle(drawBrush, HRec);
                        drawBrush.Color = TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TitleColor;
                        // Same hour:minute format as the "时间" row, taken from the same qt value.
                        g.DrawString(DateTime.FromOADate(_DataPakcet.qt).ToString("HH:mm"), TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont, drawBrush, HRec); 
                    }
                }
                #endregion
            }
        }
        
        /// <summary>
        /// 是否显示标志和见鬼线
        /// </summary>
        private static bool _IsShowTitleAndCross = false;
    }
}
