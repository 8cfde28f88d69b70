/*
 * Draws the price pane of the intraday chart. Render first draws a scale centred on
 * YesterdayClose, then the price line, then a running volume-weighted average line, and last the
 * tip and crosshair overlay, so the overlay sits on top. The vertical range is symmetric: MaxValue
 * and MinValue are the close plus and minus the provider's MaxUpOrDownValue. Both lines walk the
 * packets sorted by time and use only those that fall inside the configured TimeSections. Drawing
 * the average line writes each average back into its packet's avg field.
 */
using System;
using System.Drawing;
using StockChart.Objects;
using System.Collections;

namespace  TorlaNia
{
    public class TimeLineAvglinePanel : BasePanel 
    {

        #region Consts
        
        #endregion

        #region Private Fields

        /// <summary>
        /// The overlay is built in the constructor with this panel as its owner, and Render draws
        /// it last.
        /// </summary>
        private TipAndCrossPanel _TipAndCrossPanel;
       
        #endregion
        #region Private Propertys
        /// <summary>
        /// Read from the provider on every access, so it follows the current high and low.
        /// </summary>
        protected decimal MaxUpOrDownValue
        {
            get
            {
                return DataSourceProvider.MaxUpOrDownValue();

            }
        }
        #endregion

        #region Public Propertys

        public override decimal IntervalValue
        {
            get
            {

                // The full span from MinValue to MaxValue is twice the one-sided range; for
                // example a range of 0.88 gives 1.76.
                return MaxUpOrDownValue * 2;
            }
        }

        public override decimal MaxValue
        {
            get
            {   
                 return DataSourceProvider.YesterdayClose + DataSourceProvider.MaxUpOrDownValue();
            }
        }
        public override decimal MinValue
        {
            get
            {

                return DataSourceProvider.YesterdayClose - DataSourceProvider.MaxUpOrDownValue();
            }
        }
        #endregion

        #region  Constructers
        public TimeLineAvglinePanel(TimeChartCanvas canvas, TimeChartControl timechartcontrol)
            : base(canvas, timechartcontrol)
        {

            this._TipAndCrossPanel = new TipAndCrossPanel(canvas, timechartcontrol, this);
        }
        #endregion
        #region Methods
        #region  Public Methods
        /// <summary>
        /// Order matters: the grid and labels go first so that the lines and the overlay paint over
        /// them.
        /// </summary>
        public override void Render(Graphics g, Rectangle panelrec)
        {
            RenderSclae(g, panelrec);
            this.RenderTimeLine(g, panelrec, DataSourceProvider.DataSouce);
            this.RenderAvgLine(g, panelrec, DataSourceProvider.DataSouce);
            _TipAndCrossPanel.Render(g, panelrec);

        }
        #endregion
        #region  Protected Methods
        /// <summary>
        /// Draws a thick centre line at the previous close, labelled with the close on the left and
        /// zero percent on the right. It then draws rowcount grid lines and labels above and below
        /// the centre.
        /// </summary>
        protected override void  RenderSclae(System.Drawing.Graphics g, System.Drawing.Rectangle panelerec)
        {
            using (System.Drawing.SolidBrush  brsh = new SolidBrush(Color.Blue))
            using (StringFormat sfmt = new StringFormat())
            {
                
                Pen borderPen = new Pen(this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderColor, this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderWidth);
                // The width is doubled for the centre line only and halved again after it, so the
                // later grid lines use the normal border width.
                borderPen.Width = borderPen.Width * 2;
                g.DrawLine(borderPen, panelerec.X, panelerec.Y + panelerec.Height / 2, panelerec.X + panelerec.Width, panelerec.Y + panelerec.Height / 2);
                borderPen.Width = borderPen.Width / 2;

                 brsh.Color = this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TimeLineColor;

                DrawScaleText(g, DataSourceProvider.YesterdayClose.ToString(TimeChartControl.Format), 
                    this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                    new Point(panelerec.X, panelerec.Y + panelerec.Height / 2),
                    brsh, sfmt, true);
                

                DrawScaleText(g, 0.ToString("p2"),
                    this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                    new Point(panelerec.X + panelerec.Width, panelerec.Y + panelerec.Height / 2),
                    brsh, sfmt, false);


                // rowcount is the number of rows in each half. For example, height 300 with
                // RowMinHeight 30 gives 300 / 60 = 5, capped at RowMaxCount, and rowheight is then
                // 300 / 10 = 30. If the pane is shorter than two minimum rows, rowcount is 0 and
                // the loop does not run.
                int rowcount = (int)Math.Truncate((double)panelerec.Height / (double)(this.TimeChartControl.TimeControlBaseParams.RowMinHeight * 2));
                //最小高度为2裙
                rowcount = Math.Min(TimeChartControl.TimeControlBaseParams.RowMaxCount, rowcount);
                //没个裙的高度
                float rowheight = (float)panelerec.Height / (float)(rowcount * 2);
                for (int n = 1; n <= rowcount; n++)
	            {
                    // The price offset for row n. For example, range 0.88 with rowcount 4 and n =
                    // 2 gives 0.44; with a close of 10 that makes up 10.44, down 9.56 and 4.40%.
                    decimal intervalvalue = MaxUpOrDownValue * n / rowcount;
                    decimal upvalue=intervalvalue + DataSourceProvider.YesterdayClose;
                    decimal downvalue=DataSourceProvider.YesterdayClose - intervalvalue;
                    decimal percent = intervalvalue / DataSourceProvider.YesterdayClose;

                    //第一条分割线跟区域的边界不需话了
                    if (n == rowcount)
                    {
                        // On the last row only the line at the bottom edge is drawn; the matching
                        // line at the top edge is skipped.
                        g.DrawLine(borderPen, panelerec.X, panelerec.Y + panelerec.Height / 2f + n * rowheight, panelerec.X + panelerec.Width, panelerec.Y + panelerec.Height / 2f + n * rowheight);
                    }
                    else
                    {
                         //Y轴线
                        g.DrawLine(borderPen, panelerec.X, panelerec.Y + panelerec.Height / 2f - n * rowheight, panelerec.X + panelerec.Width, panelerec.Y + panelerec.Height / 2f - n * rowheight);
                        g.DrawLine(borderPen, panelerec.X, panelerec.Y + panelerec.Height / 2f + n * rowheight, panelerec.X + panelerec.Width, panelerec.Y + panelerec.Height / 2f + n * rowheight);
                    }
        

                    // Up labels use UpColor and put the price on the left and the percent on the
                    // right; both halves show the same unsigned percent.
                    brsh.Color = this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.UpColor;

                    DrawScaleText(g, upvalue.ToString(TimeChartControl.Format),
                    this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                        new Point(panelerec.X, (int)(panelerec.Y + panelerec.Height / 2f - n * rowheight)),
                        brsh, sfmt, true);

                    DrawScaleText(g, percent.ToString("p2"),
                    this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                        new Point(panelerec.X + panelerec.Width, (int)(panelerec.Y + panelerec.Height / 2f - n * rowheight)),
                        brsh, sfmt, false);


                    // The down labels are skipped on the last row, so the bottom edge carries no
                    // price label while the top edge does.
                    if (n != rowcount)
                    {
                        brsh.Color = this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.DownColor;

                        DrawScaleText(g, downvalue.ToString(TimeChartControl.Format),
                        this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                            new Point(panelerec.X, (int)(panelerec.Y + panelerec.Height / 2 + n * rowheight)),
                            brsh, sfmt, true);



                        DrawScaleText(g, percent.ToString("p2"),
                        this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                            new Point(panelerec.X + panelerec.Width, (int)(panelerec.Y + panelerec.Height / 2 + n * rowheight)),
                            brsh, sfmt, false);

                    }

                }
            }

           

        }
        #endregion
        #region  Private Methods
        /// <summary>
        /// 渲染分时线
        /// </summary>
        private void RenderTimeLine(Graphics g, Rectangle panelerec, Hashtable ht)
        {
            // With no data, only the scale and the overlay are drawn.
            if (null == ht || ht.Count == 0)
            {
                return;
            }
            Pen borderPen = new Pen(this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TimeLineColor, 1);
            Point? prevpoint = null;
            int length = ht.Count;
            // Hashtable has no order; the keys are OADate doubles, so a numeric sort is
            // chronological.
            ArrayList times = new ArrayList(ht.Keys);
            times.Sort();
            for (int i = 0; i < length; i++)
            {
                DataPakcet dp=(DataPakcet)ht[times[i]];
                double n;
                //判读这个时间是否在交易区间内

                if (this.TimeChartControl.TimeControlBaseParams.TimeSections.ValidateTimeInTimeSection(DateTime.FromOADate(dp.qt),out n ))
                {
                    //这个节点的坐标
                    Point pointcur = CalculatePoint(Convert.ToDecimal(dp.c), DateTime.FromOADate(dp.qt), panelerec);

                    // The first point drawn only sets prevpoint; a line needs two points.
                    if (prevpoint != null)
                    {
                        g.DrawLine(borderPen, prevpoint.Value,pointcur);
                    }
                    prevpoint = pointcur;

                }
            }


        }
        /// <summary>
        /// 渲染Avg线
        /// </summary>
        private void RenderAvgLine(Graphics g, Rectangle panelerec, Hashtable ht)
        {
            // With no data, no average is computed and no avg field is changed.
            if (null == ht || ht.Count == 0)
            {
                return;
            }
            Pen borderpen = new Pen(this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TimeAvgLineColor, 1);
            Point? prevpoint = null;
            int length = ht.Count;
            //总金额
            double totalamount=0;
            //总股数
            double totalvolumn=0;
            ArrayList times = new ArrayList(ht.Keys);
            times.Sort();
            for (int i = 0; i < length; i++)
            {
                DataPakcet dp=(DataPakcet)ht[times[i]];
                // A volume of zero counts as 1, so such a minute still moves the average and the
                // first division is never by zero.
                double vol = dp.v == 0 ? 1 : dp.v;
               double s;
                //判读这个时间是否在交易区间内

               if (this.TimeChartControl.TimeControlBaseParams.TimeSections.ValidateTimeInTimeSection(DateTime.FromOADate(dp.qt), out s))
               {
                   // Only in-session packets add to the totals, and the totals restart on every
                   // render. For example, c = 10 with v = 100, then c = 11 with v = 300, gives
                   // (1000 + 3300) / 400 = 10.75.
                   totalamount += dp.c * vol;
                   totalvolumn += vol;

                   double avgprice = totalamount / totalvolumn;
                   // The average is stored back into the shared packet from the provider's table.
                   dp.avg = avgprice;   
                    
                    //这个节点的坐标
                    Point pointcur = CalculatePoint(Convert.ToDecimal(avgprice), DateTime.FromOADate(dp.qt), panelerec);
                    if (prevpoint != null)
                    {
                        g.DrawLine(borderpen, prevpoint.Value, pointcur);
                    }
                    prevpoint = pointcur;
                }
                
            }


        }  
        #endregion




        #endregion

    }
}
