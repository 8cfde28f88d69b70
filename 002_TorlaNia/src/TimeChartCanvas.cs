/*
 * Draws the intraday time-sharing chart into a Graphics supplied by TimeChartControl. Render takes
 * the control's RenderRec minus ChartPadding as the canvas and splits it into a price area and a
 * volume area beneath it. The price area is the top two thirds when the volume chart is on,
 * otherwise the whole canvas. It then draws, in order, the title strip above the canvas, the
 * border lines, the time-axis grid with HH:mm labels, and finally the two panels, which paint data
 * over the grid. Layout, colors and fonts are read from the parent's TimeControlBaseParams on
 * every call, so changes apply on the next render. RenderWaitInfo is drawn instead while no data
 * is available.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TorlaNia
{
    public class TimeChartCanvas
    {
        /// <summary>
        /// Owning control; every layout, color and symbol lookup goes through it, so Render needs
        /// it set.
        /// </summary>
        private TimeChartControl _Parent;
        /// <summary>
        /// Canvas rectangle from the last Render, left for readers of CanvasRec between renders.
        /// </summary>
        private Rectangle _CanvasRec = Rectangle.Empty;
        private BasePanel _TimeLineAvgLinePanel;
        private BasePanel _VolumnPanel;

        /// <summary>
        /// Legend labels drawn after the symbol name in RenderTitle, each in its own line color
        /// from the color table.
        /// </summary>
        public static readonly string TimeLineTitle = "分时";
        public static readonly string AvgLineTitle = "均线";
        public static readonly string VolumnTitle = "成交量";


        public TimeChartControl Parent
        {
            get { return _Parent; }
            private set { _Parent = value; }
        }

        /// <summary>
        /// The control's RenderRec carries only a size, so this rectangle starts at (0,0); it is
        /// Empty without a parent.
        /// </summary>
        private Rectangle RenderRec
        {
            get
            {
                if (_Parent != null)
                {
                    return _Parent.RenderRec;
                }
                return Rectangle.Empty;
            }
        }

        public Rectangle CanvasRec
        {
            get { return _CanvasRec; }
            set { _CanvasRec = value; }
        }

        public DataSourceProvider DataSourceProvider
        {
            get
            {
                if (_Parent != null)
                {
                    return _Parent.DataSourceProvider;
                }
                return null;
            }
        }


        public TimeChartCanvas(TimeChartControl parent)
        {
            _Parent = parent;
            // Both panels get this canvas and the control; Render gives the first the price
            // rectangle and the second the volume rectangle.
            _TimeLineAvgLinePanel = new TimeLineAvglinePanel(this,parent);
            _VolumnPanel = new VolumnPanel(this,parent);
        }


        public void RenderWaitInfo(Graphics g)
        {
            try
            {
                // The message is centered on the canvas: a canvas at (50,20) of 330x292 with text
                // measuring 100x24 puts the text origin at (165,154).
                Rectangle rec = GetCanvasRenderRec();
                string noDataSouceText = "等待更新";

                Font noDatafont = new Font("宋体", 18, FontStyle.Regular);
                SizeF stringSize = g.MeasureString(noDataSouceText, noDatafont);

                g.DrawString(noDataSouceText, noDatafont,
                            new SolidBrush(Color.DarkGray),
                            new PointF((float)(rec.X + rec.Width / 2 - stringSize.Width / 2)
                            , (float)(rec.Y + rec.Height / 2 - stringSize.Height / 2)));
            }
            catch
            { }
        }


        public virtual void Render(Graphics g)
        {
            // The title computes its own canvas rectangle, which is the same one computed on the
            // next line.
            RenderTitle(g);

            Rectangle canvasrec = GetCanvasRenderRec();
            Rectangle timelinerec = GetTimeLineRenderRec(canvasrec);
            Rectangle volumnrec = GetVolumnRenderRec(canvasrec, timelinerec);

            _CanvasRec = canvasrec;

            // Border and grid are drawn before the panels so the data lines end up on top of them.
            RenderBorder(g, canvasrec);
            RenderTimeSclae(g, canvasrec);
            _TimeLineAvgLinePanel.Render(g, timelinerec)   ;

            // Without the volume chart the price rectangle already fills the canvas and
            // GetVolumnRenderRec returns Empty, so nothing is drawn below it.
            if (Parent.TimeControlBaseParams.IsShowVolumnChart)
            {
                _VolumnPanel.Render(g, volumnrec);
            }
        }

        private void RenderTitle(Graphics g)
        {
            // Title items are laid out left to right in a strip whose bottom touches the canvas
            // top. ChartPadding.Top must be at least the title font height for the strip to fall
            // inside the bitmap.
            Rectangle canvasrec = GetCanvasRenderRec();
            using (SolidBrush sb = new SolidBrush(Color.Blue))
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.FormatFlags = StringFormatFlags.NoWrap;
                    sf.Alignment = StringAlignment.Center;

                    sb.Color = Parent.TimeControlBaseParams.TimeControlColorTable.TitleColor;
                    SizeF sz = g.MeasureString(Parent.SymbolInfo.m_szSymbolName, Parent.TimeControlBaseParams.TimeControlColorTable.TitleFont);
                    // The symbol-name box is 1.3 times the measured width, wider than the 1.2 used
                    // for the labels. Text is centered and bottom-aligned in each box.
                    Rectangle rec = new Rectangle(canvasrec.X, canvasrec.Y - (int)Math.Ceiling(sz.Height), (int)Math.Ceiling(sz.Width * 1.3), (int)Math.Ceiling(sz.Height));
                    g.DrawString(Parent.SymbolInfo.m_szSymbolName, Parent.TimeControlBaseParams.TimeControlColorTable.TitleFont, sb, rec, sf);

                    sz = g.MeasureString(TimeLineTitle, Parent.TimeControlBaseParams.TimeControlColorTable.TitleFont);
                    // Each label box starts at the previous box's right edge; a name measuring 60
                    // wide gives a 78-pixel box, so the first label starts 78 pixels right of the
                    // canvas X.
                    rec = new Rectangle(rec.X + rec.Width, rec.Y, (int)Math.Ceiling(sz.Width * 1.2), (int)Math.Ceiling(sz.Height));
                    sb.Color = Parent.TimeControlBaseParams.TimeControlColorTable.TimeLineColor;
                    g.DrawString(TimeLineTitle, Parent.TimeControlBaseParams.TimeControlColorTable.TitleFont, sb, rec, sf);

                    sz = g.MeasureString(AvgLineTitle, Parent.TimeControlBaseParams.TimeControlColorTable.TitleFont);
                    rec = new Rectangle(rec.X + rec.Width, rec.Y, (int)Math.Ceiling(sz.Width * 1.2), (int)Math.Ceiling(sz.Height));
                    sb.Color = Parent.TimeControlBaseParams.TimeControlColorTable.TimeAvgLineColor;
                    g.DrawString(AvgLineTitle, Parent.TimeControlBaseParams.TimeControlColorTable.TitleFont, sb, rec, sf);

                    // The volume legend appears only when Render also draws the volume panel.
                    if (Parent.TimeControlBaseParams.IsShowVolumnChart)
                    {
                        sz = g.MeasureString(VolumnTitle, Parent.TimeControlBaseParams.TimeControlColorTable.TitleFont);
                        rec = new Rectangle(rec.X + rec.Width, rec.Y, (int)Math.Ceiling(sz.Width * 1.2), (int)Math.Ceiling(sz.Height));
                        sb.Color = Parent.TimeControlBaseParams.TimeControlColorTable.TimeVolumnLineColor;
                        g.DrawString(VolumnTitle, Parent.TimeControlBaseParams.TimeControlColorTable.TitleFont, sb, rec, sf);
                    }
                }
            }
        }

        private void RenderBorder(Graphics g, Rectangle canvasrec)
        {
            // The rectangle outlines the canvas, and the next call extends its bottom edge across
            // the whole control width, from x = 0 to RenderRec.Width, under both side margins.
            Pen borderpen = new Pen(Parent.TimeControlBaseParams.TimeControlColorTable.BorderColor, Parent.TimeControlBaseParams.TimeControlColorTable.BorderWidth);
            //上,左,右

                g.DrawRectangle(borderpen, canvasrec);

            //下
           
                g.DrawLine(borderpen,
                         new Point(0, canvasrec.Y + canvasrec.Height),
                          new Point(RenderRec.Width, canvasrec.Y + canvasrec.Height));

              // The canvas right edge is RenderRec.Width minus ChartPadding.Right, so this line
              // follows that edge but spans the full control height, through the title and scale
              // margins.
              g.DrawLine(borderpen,
                           new Point(RenderRec.Width - _Parent.TimeControlBaseParams.ChartPadding.Right, 0),
                           new Point(RenderRec.Width - _Parent.TimeControlBaseParams.ChartPadding.Right, RenderRec.Height));



            // Optional edge lines trace the control bounds; the top and left lines sit on the
            // RenderRec origin.
            if (_Parent.TimeControlBaseParams.ShowTopLine)
            {
                g.DrawLine(borderpen,
                        new Point(RenderRec.X, RenderRec.Y),
                         new Point(RenderRec.X + RenderRec.Width, RenderRec.Y));
            }

            if (_Parent.TimeControlBaseParams.ShowLeftLine)
            {
                g.DrawLine(borderpen,
                      new Point(RenderRec.X, RenderRec.Y),
                       new Point(RenderRec.X, RenderRec.Y + RenderRec.Height));
            }

            //底部线
            if (_Parent.TimeControlBaseParams.ShowBottomLine)
            {
                // Bottom and right edge lines are moved inward by BorderWidth, cast to int, so
                // they land inside the bitmap, whose last row and column are Height-1 and Width-1.
                g.DrawLine(borderpen,
                       new Point(RenderRec.X, RenderRec.Y + RenderRec.Height - (int)Parent.TimeControlBaseParams.TimeControlColorTable.BorderWidth),
                        new Point(RenderRec.X + RenderRec.Width, RenderRec.Y + RenderRec.Height - (int)Parent.TimeControlBaseParams.TimeControlColorTable.BorderWidth));
            }

            if (_Parent.TimeControlBaseParams.ShowRightLine)
            {
                g.DrawLine(borderpen,
                     new Point(RenderRec.X + RenderRec.Width - (int)Parent.TimeControlBaseParams.TimeControlColorTable.BorderWidth, RenderRec.Y),
                      new Point(RenderRec.X + RenderRec.Width - (int)Parent.TimeControlBaseParams.TimeControlColorTable.BorderWidth, RenderRec.Y + RenderRec.Height));
            }
        }


        /// <summary>
        /// 绘制时间轴刻度，以及虚线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="canvasrec"></param>
        private void RenderTimeSclae(Graphics g, Rectangle canvasrec)
        {
            using (SolidBrush sb = new SolidBrush(Color.Blue))
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.LineAlignment = StringAlignment.Far;
                    sf.FormatFlags = StringFormatFlags.NoWrap;
                    sf.Alignment = StringAlignment.Far;

                    // Number of equal slices each TimeSection is divided into for grid lines.
                    int timeslicecount = _Parent.TimeControlBaseParams.TimesLiceCount;
                    sb.Color = _Parent.TimeControlBaseParams.TimeControlColorTable.BorderColor;

                    using (Pen dashpen = new Pen(_Parent.TimeControlBaseParams.TimeControlColorTable.BorderColor, 0.5f))
                    {
                        dashpen.DashStyle = DashStyle.Custom;
                        // Dotted grid: 1 unit on and 3 off, measured in pen widths.
                        dashpen.DashPattern = new float[] { 1f, 3f };

                        TimeSections sections = _Parent.TimeControlBaseParams.TimeSections;
                        // With no time sections, neither grid lines nor time labels are drawn.
                        if (sections != null && sections.Count > 0)
                        {
                            double stotal = sections.GetTotalSecondTimeSpan();
                            // One pixels-per-second factor covers all sections, so each section's
                            // width is proportional to its duration. Sections of 7200 s and 5400 s
                            // on a 330-pixel canvas give about 0.0262 px/s, or roughly 189 and 141
                            // pixels.
                            double pixpersecond = canvasrec.Width / stotal;

                            // Seconds of all earlier sections, used as the current section's
                            // horizontal offset.
                            double stepsizentotal = 0;
                            for (int i = 0; i < sections.Count; i++)
                            {
                                double stepsize = sections.GetSecondTimeSpan(i);

                                for (int j = 0; j < timeslicecount; j++)
                                {
                                    // x is the section offset plus j/timeslicecount of the section
                                    // width, truncated to int; for the 7200-s section above with 8
                                    // slices, j=1 lands near x = 23.
                                    int scaleX = (int)(stepsizentotal * pixpersecond + stepsize * pixpersecond * j / timeslicecount);

                                    Point pt1 = new Point(canvasrec.X + scaleX, canvasrec.Y),
                                        pt2 = new Point(canvasrec.X + scaleX, canvasrec.Y + canvasrec.Height);

                                    // The very first line is skipped because it lies on the canvas
                                    // left border. Section boundaries (i > 0, j = 0) get the
                                    // single-value dash pattern, and interior slice lines get the
                                    // dotted one.
                                    if (!(i == 0 && j == 0))
                                    {
                                        if (i != 0 && j == 0)
                                        {
                                            dashpen.DashPattern = new float[] { 1f };
                                        }
                                        else
                                        {
                                            dashpen.DashPattern = new float[] { 1f, 3f };
                                        }

                                        g.DrawLine(dashpen, pt1, pt2);
                                    }

                                    // Only even slices are labeled. A section starting 09:30 and
                                    // lasting 7200 s with 8 slices of 900 s reads 09:30, 10:00,
                                    // 10:30, 11:00; this loop never labels a section's end time.
                                    if (j % 2 == 0)
                                    {
                                        DateTime drawdt = sections[i].StartTime.AddSeconds(j * stepsize / timeslicecount);

                                        // The label box sits just below the canvas bottom (pt2),
                                        // next to its grid line, with the text right-aligned by
                                        // sf.
                                        Rectangle scalerec = GetSclaeTextRec(drawdt.ToString("HH:mm"),
                                            g,
                                            _Parent.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                                            pt2,
                                            3);

                                        g.DrawString(drawdt.ToString("HH:mm"),
                                                   _Parent.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                                                   sb,
                                                    scalerec,
                                                   sf);
                                    }
                                }

                                stepsizentotal += stepsize;
                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// The box's right edge lies 0.2 times the text width minus the padding to the right of
        /// pt.X. For pt.X = 100, text 30 wide and padding 3: X = 67, width 36, right edge 103, top
        /// at pt.Y + 3.
        /// </summary>
        private Rectangle GetSclaeTextRec(string text, Graphics g, Font font, Point pt, int padding)
        {
            SizeF stringSize = g.MeasureString(text, font);
            Rectangle rec = new Rectangle((int)Math.Ceiling(pt.X - stringSize.Width - padding),
                pt.Y + padding,
                (int)(stringSize.Width * 1.2),
                (int)stringSize.Height);

            return rec;
        }


        /// <summary>
        /// 获取绘图DC画布矩形
        /// </summary>
        /// <returns></returns>
        private Rectangle GetCanvasRenderRec()
        {
            // The canvas is the render size minus the padding on each side: 440x342 with left 50,
            // top 20, right 60, bottom 30 gives (50, 20, 330, 292). Padding larger than the size
            // gives a negative width or height.
            Padding padding = _Parent.TimeControlBaseParams.ChartPadding;
            Rectangle rec = new Rectangle(padding.Left,
                _Parent.TimeControlBaseParams.ChartPadding.Top,
                RenderRec.Width - _Parent.TimeControlBaseParams.ChartPadding.Left - _Parent.TimeControlBaseParams.ChartPadding.Right,
                RenderRec.Height - _Parent.TimeControlBaseParams.ChartPadding.Top - _Parent.TimeControlBaseParams.ChartPadding.Bottom);

            return rec;
        }


        /// <summary>
        /// 获取分时线绘图矩形
        /// </summary>
        /// <param name="canvasrec"></param>
        /// <returns></returns>
        private Rectangle GetTimeLineRenderRec(Rectangle canvasrec)
        {
            // With the volume chart on, the price area takes the top two thirds by integer
            // division: 292 * 2 / 3 = 194.
            if (Parent.TimeControlBaseParams.IsShowVolumnChart)
            {
                return new Rectangle(canvasrec.X, canvasrec.Y, canvasrec.Width, canvasrec.Height * 2 / 3);
            }
            return canvasrec;
        }

        /// <summary>
        /// 获取均线绘图矩形
        /// </summary>
        /// <param name="canvasrec"></param>
        /// <returns></returns>
        private Rectangle GetAvgLineRenderRec(Rectangle canvasrec)
        {
            // The average line shares the time line's rectangle.
            return GetTimeLineRenderRec(canvasrec);
        }

        /// <summary>
        /// 获取成交量线绘图矩形
        /// </summary>
        /// <param name="canvasrec"></param>
        /// <returns></returns>
        private Rectangle GetVolumnRenderRec(Rectangle canvasrec,Rectangle timelinerec)
        {
            Rectangle rec=Rectangle.Empty;
            if (Parent.TimeControlBaseParams.IsShowVolumnChart)
            {
                // The volume area starts right under the price area and takes the remainder, so
                // both heights add up to the canvas height; with 292 and 194 it starts at Y 214
                // and is 98 high.
                rec = new Rectangle(timelinerec.X, timelinerec.Y + timelinerec.Height, timelinerec.Width, canvasrec.Height - timelinerec.Height);
            }
            return rec;
        }
    }
}
