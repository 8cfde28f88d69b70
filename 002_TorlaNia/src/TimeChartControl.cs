/*
 * A WinForms user control that shows the time-sharing chart. Render draws into an off-screen
 * bitmap sized by RenderRec, either the wait message or the full chart through TimeChartCanvas,
 * and copies it to the screen with CreateGraphics. Redraws come from painting, from mouse movement
 * at most about every 20 ms, and from AddQuote/AddQuotes after new data enters DataSourceProvider.
 * The IsRender flag makes a Render call that arrives while another is running return without
 * drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TorlaNia
{
    public class TimeChartControl : UserControl
    {
        /// <summary>
        /// Environment.TickCount at the last mouse-triggered redraw, seeded in OnLoad.
        /// </summary>
        private int _Tick;
        private TimeControlBaseParam _TimeControlBaseParam = new TimeControlBaseParam();
        private DataSourceProvider _DataSourceProvider = new DataSourceProvider();
        private Rectangle _RenderRec = Rectangle.Empty;
        private TimeChartCanvas _TimeChartCanvas;
        private SymbolInfo _SymbolInfo;
        private bool _IsShowWaitInfo = true;
        /// <summary>
        /// Numeric format string for prices, replaced whenever a non-null SymbolInfo is assigned.
        /// </summary>
        private string _Format="f0";
        private IContainer components;

        private bool _IsRender=false;

        /// <summary>
        /// Static, so this lock, guarding both IsRender and drawing, is shared by every
        /// TimeChartControl in the process.
        /// </summary>
        private static readonly object lockobj = new object();
        public bool IsRender
        {
            get
            {
                lock (lockobj)
                {
                    return _IsRender;
                }
            }
            set
            {
                lock (lockobj)
                {
                    _IsRender = value;
                }
            }
        }

        /// <summary>
        /// 显示参数配置
        /// </summary>
        public TimeControlBaseParam TimeControlBaseParams
        {
            get { return _TimeControlBaseParam; }
            set { _TimeControlBaseParam = value; }
        }

        public DataSourceProvider DataSourceProvider
        {
            get { return _DataSourceProvider; }
            set { _DataSourceProvider = value; }
        }

        public Rectangle RenderRec
        {
            get
            {
                // The size never goes below 100x100, and the origin is (0,0); a client area of
                // 80x300 gives 100x300. A new rectangle is built on each read.
                int width=this.ClientRectangle.Width > 100 ? this.ClientRectangle.Width : 100;
                int height= this.ClientRectangle.Height > 100 ? this.ClientRectangle.Height : 100;
                _RenderRec=new Rectangle();
                _RenderRec.Width = width;
                _RenderRec.Height = height;

                return _RenderRec;
            }
        }

        public TimeChartCanvas TimeChartCanvas
        {
            get { return _TimeChartCanvas; }
            private set { _TimeChartCanvas = value; }
        }

        /// <summary>
        /// 是否初始化完毕
        /// </summary>
        public bool IsShowWaitInfo
        {
            get { return _IsShowWaitInfo; }
            set { _IsShowWaitInfo = value; }
        }

        public SymbolInfo SymbolInfo
        {
            get { return _SymbolInfo; }
            set 
            {
                // The format follows the symbol's price digits: 2 gives "f2". A null value leaves
                // the previous format in place.
                if (value != null)
                {
                    _Format = "f" + value.m_iPriceDigits;
                }
                _SymbolInfo = value; 
            }
        }

        /// <summary>
        /// 显示价格格式化
        /// </summary>
        public string Format
        {
            get { return _Format; }
            set { _Format = value; }
        }

        public TimeChartControl()
        {
            InitializeComponent();
            // Assigned to the field directly, so Format stays "f0"; RenderTitle can read a symbol
            // name before InitParam runs.
            _SymbolInfo = new SymbolInfo();

            // Created last because the canvas constructor takes this control and builds its panels
            // from it.
            _TimeChartCanvas = new TimeChartCanvas(this);
        }

        public void InitParam(SymbolInfo symbolinfo)
        {
            this.SymbolInfo = symbolinfo;
        }

        public void InitParam(SymbolInfo symbolinfo, Padding chartpadding, decimal yesterdayclose)
        {
            this.SymbolInfo = symbolinfo;
            TimeControlBaseParams.ChartPadding = chartpadding;
            this.DataSourceProvider.YesterdayClose = yesterdayclose;
            // Only a positive previous close hides the wait message and seeds the price range at
            // plus or minus 0.5 percent: 100 gives a high of 100.5 and a low of 99.5. Otherwise
            // the wait message stays until quotes are added.
            if (yesterdayclose > 0)
            {
                IsShowWaitInfo = false;
                this.DataSourceProvider.HighPrice = yesterdayclose * 1.005m;
                this.DataSourceProvider.LowPrice = yesterdayclose * 0.995m;
            }

        }

        public virtual void Render()
        {
            // Any exception during drawing is swallowed, and the finally block always clears
            // IsRender so later calls can draw.
            try
            {

                // A call made while another render is running returns immediately without drawing.
                if(IsRender)
                {
                    return;
                }
                IsRender = true;

                // The whole frame is built in the bitmap first and copied with one DrawImage, so
                // the screen never shows a half-drawn chart.
                using (Bitmap bitmap = new Bitmap(RenderRec.Width, RenderRec.Height))
                {
                    lock (lockobj)
                    {
                        using (Graphics infoG = Graphics.FromImage(bitmap))
                        {
                            infoG.Clear(_TimeControlBaseParam.TimeControlColorTable.BackColor);
                            infoG.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            if (_IsShowWaitInfo)
                            {
                                _TimeChartCanvas.RenderWaitInfo(infoG);
                            }
                            else
                            {
                                _TimeChartCanvas.Render(infoG);
                            }


                            infoG.Dispose();
                        }

                        using (Graphics renderG = this.CreateGraphics())
                        {
                            // AutoScrollPosition is zero or negative when scrolled, so the image
                            // is shifted by the scroll offset.
                            Point ptScoll = this.AutoScrollPosition;
                            renderG.TranslateTransform(ptScoll.X, ptScoll.Y);

                            renderG.DrawImage(bitmap, 0, 0);

                            renderG.Dispose();
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                IsRender = false;
            }
        }

        public void AddQuote(DataPakcet dp)
        {
            _DataSourceProvider.AddQuote(dp);
            // The wait flag is cleared before drawing so new data shows at once; Render runs on
            // the caller's thread.
            _IsShowWaitInfo = false;
            Render();
        }

        public void AddQuotes(List<DataPakcet> dp)
        {
            _DataSourceProvider.AddQuotes(dp);
            _IsShowWaitInfo = false;
            Render();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ResizeRedraw makes a resize repaint the control, which reaches Render through
            // OnPaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = TimeControlBaseParams.TimeControlColorTable.BackColor;

            _Tick = Environment.TickCount;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Render();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            //减少渲染频率
            if (Environment.TickCount - _Tick > 20)
            {
                // Redraws only when more than 20 ms have passed since the last mouse-triggered
                // one; the timestamp is updated before drawing.
                _Tick = Environment.TickCount;
                Render();
            }
        }

       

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
            this.SuspendLayout();
            // 
            // TimeChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeChartControl";
            this.Size = new System.Drawing.Size(440, 342);
            this.ResumeLayout(false);

        }

        



        #endregion
    }
}
