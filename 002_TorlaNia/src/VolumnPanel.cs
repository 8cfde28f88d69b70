/*
 * Draws the volume pane of the intraday chart. Its axis runs from zero to the provider's padded
 * MaxVolumn. RenderSclae draws horizontal grid lines labelled with volumes on both sides.
 * RenderVolumnLines then draws one vertical bar per packet from its volume level down to the
 * bottom of the pane. The tip and crosshair overlay, built with this panel as its owner, is drawn
 * last. The packets come from the same shared table that the price pane reads.
 */
using System;
using System.Drawing;
using System.Collections;

namespace TorlaNia
{
    /// <summary>
    /// 包含成交量的PANEL
    /// </summary>
    public class VolumnPanel:BasePanel 
    {
         #region Consts
        
        #endregion

        #region Private Fields

        private TipAndCrossPanel _TipAndCrossPanel;
       
        #endregion
        #region Private Propertys
        #endregion

        #region Public Propertys

        public override decimal IntervalValue
        {
            get
            {

                // Because the minimum is zero, the full span equals the maximum.
                return  DataSourceProvider.MaxVolumn ;
            }
        }

        public override decimal MaxValue
        {
            get
            {
                return DataSourceProvider.MaxVolumn ;
            }
        }
        public override decimal MinValue
        {
            get
            {
                return 0;
            }
        }
        #endregion

        #region  Constructers
        public VolumnPanel(TimeChartCanvas canvas, TimeChartControl timechartcontrol)
            : base(canvas, timechartcontrol)
        {

            this._TipAndCrossPanel = new TipAndCrossPanel(canvas, timechartcontrol,this);
        }
        #endregion
        #region Methods
        #region  Public Methods
        public override void Render(Graphics g, Rectangle panelrec)
        {

            RenderSclae(g, panelrec);
            this.RenderVolumnLines(g, panelrec, DataSourceProvider.DataSouce);
            _TipAndCrossPanel.Render(g, panelrec);
        }
        #endregion
        #region  Protected Methods
        protected override void  RenderSclae(System.Drawing.Graphics g, System.Drawing.Rectangle panelerec)
        {
            using (System.Drawing.SolidBrush  brsh = new SolidBrush(Color.Blue))
            using (StringFormat sfmt = new StringFormat())
            {

                Pen borderPen = new Pen(this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderColor, this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderWidth);

                // One row per RowMinHeight, capped by RowMaxCount. For example, height 100 with
                // RowMinHeight 25 gives 4 rows of 25. A height below one row gives 0 rows, and no
                // grid is drawn.
                int rowcount = (int)Math.Truncate((double)panelerec.Height / (double)this.TimeChartControl.TimeControlBaseParams.RowMinHeight);
                rowcount = Math.Min(TimeChartControl.TimeControlBaseParams.RowMaxCount, rowcount);
                //没个裙的高度
                float rowheight = (float)panelerec.Height / (float)rowcount;
                // Lines are drawn from the top down, starting at n = 0, with the top edge drawn at
                // double width. The bottom edge, which would be n = rowcount, is neither drawn nor
                // labelled. For example, MaxValue 220 with 4 rows gives the labels 220, 165, 110
                // and 55.
                for (int n = 0; n < rowcount; n++)
	            {
                    if (n == 0)
                    {
                        borderPen.Width = this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderWidth * 2;
                    }
                    else
                    {
                        borderPen.Width = this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderWidth;
                    }
                    //Y周坐标
                    decimal intervalvalue = MaxValue * n / rowcount;
                    decimal yaxisvalue = MaxValue- intervalvalue;
                    //Y轴线
                    g.DrawLine(borderPen, panelerec.X , panelerec.Y  + n * rowheight, panelerec.X + panelerec.Width, panelerec.Y  + n * rowheight);                    
                    brsh.Color = this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TimeVolumnLineColor;

                    // "f0" rounds the label to a whole number.
                    DrawScaleText(g, yaxisvalue.ToString("f0"),
                        this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                         new Point(panelerec.X, (int)(panelerec.Y  + n * rowheight)),
                        brsh, sfmt, true);
                    DrawScaleText(g, yaxisvalue.ToString("f0"),
                        this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont,
                        new Point(panelerec.X + panelerec.Width, (int)(panelerec.Y  + n * rowheight)),
                        brsh, sfmt, false);

                }
            }

           

        }
        #endregion
        #region  Private Methods
        /// <summary>
        /// 渲染分时量线
        /// </summary>
        private void RenderVolumnLines(Graphics g, Rectangle panelerec, Hashtable ht)
        {
            if (null == ht || ht.Count == 0)
            {
                return;
            }
            Pen borderPen = new Pen(this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.TimeVolumnLineColor, 1);
           int length = ht.Count;

           // The keys are not sorted; each bar is drawn on its own, so the order does not change
           // the picture.
           ArrayList times = new ArrayList(ht.Keys);
          
            // Unlike the price pane's lines, the packets here are not filtered by TimeSections.
            for (int i = 0; i < length; i++)
            {
                DataPakcet dp=(DataPakcet)ht[times[i]];
                // A minute with zero volume gets no bar.
                if (dp.v==0)
                {
                    continue;
                }                    
                    Point pointcur = CalculatePoint(Convert.ToDecimal(dp.v), DateTime.FromOADate(dp.qt), panelerec);
                    // The bar's lower end sits BorderWidth pixels above the pane's bottom edge,
                    // directly below the volume point.
                    Point bottompoint = new Point(pointcur.X, panelerec.Y + panelerec.Height - (int)this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.BorderWidth);
                    g.DrawLine(borderPen, pointcur, bottompoint);

            }


        }  
        #endregion




        #endregion

    }
}
