/*
 * Base for chart panels that map between data values and pixels inside a panel rectangle.
 * Subclasses supply MinValue, MaxValue, IntervalValue and the drawing. CalculatePoint turns a
 * value and a time into a point: height is scaled by IntervalValue above MinValue, and width by
 * the time's offset within the control's TimeSections. CalculateDataPakcet runs the same mapping
 * backwards for a point on screen. The data source is reached through the parent canvas, and
 * GetScaleTextRec places scale labels beside a point.
 */
using System;
using System.Drawing;

namespace TorlaNia
{
    public abstract class BasePanel
    {
        private TimeChartCanvas _Parent;
        /// <summary>
        /// 所属容器
        /// </summary>
        protected TimeChartCanvas Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        private TimeChartControl _TimeChartControl;
        protected TimeChartControl TimeChartControl
        {
            get { return _TimeChartControl; }
            set { _TimeChartControl = value; }
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        protected DataSourceProvider DataSourceProvider
        {
            get
            {
                // With no parent canvas this yields null, and CalculateDataPakcet then cannot look
                // up a packet.
                if (_Parent!=null)
                {
                    return _Parent.DataSourceProvider;
                }
                return null;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BasePanel(TimeChartCanvas canvas, TimeChartControl timechartcontrol)
        {
            _Parent = canvas;
            _TimeChartControl = timechartcontrol;
        }
        #region Public Abstract Method

        /// <summary>
        /// 获取最大值
        /// </summary>
        public abstract decimal MaxValue { get;}
        /// <summary>
        /// 获取最小值
        /// </summary>
        public abstract decimal MinValue { get;}

        /// <summary>
        /// 绘制图形
        /// </summary>
        public abstract void Render(Graphics g, Rectangle panelrec);

        /// <summary>
        /// 获取差值
        /// </summary>
        public abstract decimal IntervalValue { get;}

        /// <summary>
        /// 绘制刻度
        /// </summary>
        protected abstract void RenderSclae(Graphics g, Rectangle panelerec);
        #endregion Public Abstract Method

        /// <summary>
        /// Example: MinValue 10, IntervalValue 20, value 15 and height 200 give fVal = 5 * 200 / 20
        /// = 50, so y sits 50 pixels above the bottom edge. An offset of 3600 out of a total of
        /// 14400 on a width of 400 gives x = X + 100.
        /// </summary>
        protected Point CalculatePoint(decimal value, DateTime time, Rectangle panelrec)
        {
            decimal fCurrent = value - MinValue;//当前价值
            decimal fVal = CalculateProportion(IntervalValue, fCurrent, panelrec.Height);
            double time_offset;
            // Only the out offset is used; it is scaled against GetTotalSecondTimeSpan to get the
            // horizontal position.
            this.TimeChartControl.TimeControlBaseParams.TimeSections.ValidateTimeInTimeSection(time, out time_offset);
            decimal icurrent =(decimal)time_offset;
            decimal ival = (decimal)(double)TimeChartControl.TimeControlBaseParams.TimeSections.GetTotalSecondTimeSpan();
            decimal num = CalculateProportion(ival, icurrent,panelrec.Width);
            // Y is subtracted from the bottom because screen coordinates grow downwards while
            // values grow upwards.
            return new Point(panelrec.X + (int)num, panelrec.Y + panelrec.Height - (int)fVal);
        }

        /// <summary>
        /// Returns input2 * input3 / input1. A zero divisor returns 0 instead of throwing
        /// DivideByZeroException. Example: (20, 5, 200) gives 50.
        /// </summary>
        protected decimal CalculateProportion(decimal input1, decimal input2, decimal input3)
        {
            decimal result = 0;
            if (input1 != 0)
            {
                result = input2 * input3 / input1;
            }
            return result;
        }

        /// <summary>
        /// Inverse of CalculatePoint. Example: height 200 and a point 150 pixels below the top give
        /// iPY 50; with IntervalValue 20 that is 50 * 20 / 200 = 5, so with MinValue 10 tip becomes
        /// 15.
        /// </summary>
        protected DataPakcet CalculateDataPakcet(Point pt, Rectangle panelrec)
        {
            DataPakcet pkt = null;
            int iOffset = pt.X - panelrec.X;
            DateTime dt;
            TimeChartControl.TimeControlBaseParams.TimeSections.CalculateDateTime((decimal)iOffset, (decimal)panelrec.Width, out dt);
            // Formatting and parsing back drops the seconds, so the lookup key is a whole minute.
            dt = DateTime.Parse(dt.ToString("yyyy-MM-dd HH:mm"));
            pkt = DataSourceProvider.GetDataPakcet(dt.ToOADate());
            if (pkt == null)
            {
                // When no packet exists for that minute, a blank one still carries the time and
                // value back to the caller.
                pkt = new DataPakcet();
            }
            int iPY = panelrec.Height - (pt.Y - panelrec.Y);
            decimal tipResult = CalculateProportion(panelrec.Height, iPY, IntervalValue);
            pkt.qt = dt.ToOADate();
            pkt.tip = (double)MinValue + (double)tipResult;
            return pkt;
        }

        /// <summary>
        /// The caller's StringFormat is changed here to left-aligned, vertically centred and
        /// unwrapped.
        /// </summary>
        protected void DrawScaleText(Graphics g, string text, Font font, Point pt, SolidBrush brush, StringFormat sf, bool ispre)
        {
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.NoWrap;
            // The box is sized with the colour table's ScaleTextFont, not the font argument, and
            // uses a fixed padding of 5.
            Rectangle rec = GetScaleTextRec(text, g, this.TimeChartControl.TimeControlBaseParams.TimeControlColorTable.ScaleTextFont, pt, 5, ispre);
            g.DrawString(text, font, brush, rec, sf);
        }

        /// <summary>
        /// The box is centred vertically on pt.Y. Example: text width 30, padding 5 and pt.X 100
        /// give x 65 and width 35 when ispre, so the box ends at pt.X; otherwise they give x 105.
        /// </summary>
        protected Rectangle GetScaleTextRec(string text, Graphics g, Font font, Point pt, int padding, bool ispre)
        {
            Rectangle textrec;
            SizeF textrecsize = g.MeasureString(text, font);
            if (ispre)
            {
                textrec = new Rectangle((int)Math.Ceiling((pt.X - textrecsize.Width - padding)), (int)Math.Ceiling(pt.Y - textrecsize.Height / 2),
                    (int)Math.Ceiling((textrecsize.Width + padding)), (int)Math.Ceiling(textrecsize.Height));
            }
            else
            {
                textrec = new Rectangle(pt.X + padding, (int)Math.Ceiling(pt.Y - textrecsize.Height / 2),
                    (int)Math.Ceiling(textrecsize.Width + padding), (int)Math.Ceiling(textrecsize.Height));
            }
            return textrec;
        }
    }
}
