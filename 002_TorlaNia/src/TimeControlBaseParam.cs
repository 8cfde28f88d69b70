/*
 * Holds the display settings the chart reads on each render: colors and fonts, chart padding, the
 * volume toggle, the grid slice count per time section, optional edge lines and the trading time
 * sections. Most members are plain fields behind properties, with defaults set where they are
 * declared. StartTime and EndTime are the exception: they write to a private TimeSection and can
 * replace the whole TimeSections collection.
 */
using System;
using System.Windows.Forms;

namespace TorlaNia
{
    public class TimeControlBaseParam
    {
        private TimeControlColorTable _TimeControlColorTable=new TimeControlColorTable();
        private bool _IsShowVolumnChart = true;

        /// <summary>
        /// Zero by default; the canvas then fills the control and the title strip above it has no
        /// room.
        /// </summary>
        private Padding _Padding = new Padding(0);
        private int _RowMinHeight = 18;
        private int _RowMaxCount = 7;
        /// <summary>
        /// Each section is split into 8 slices, and every second slice gets a time label.
        /// </summary>
        private int _TimesLiceCount=8;
        private bool _ShowTopLine;
        private bool _ShowLeftLine;
        private bool _ShowBottomLine;
        private bool _ShowRightLine;
        private bool _IsShowTipAndCross = false;

        private TimeSections _TimeSections = new TimeSections();

        /// <summary>
        /// 显示参数配置
        /// </summary>
        public TimeControlColorTable TimeControlColorTable
        {
            get { return _TimeControlColorTable; }
            set { _TimeControlColorTable = value; }
        }

        /// <summary>
        /// 显示交易量表设置
        /// </summary>
        public bool IsShowVolumnChart
        {
            get { return _IsShowVolumnChart; }
            set { _IsShowVolumnChart = value; }
        }

       

        /// <summary>
        /// 绘图区域内边距，上下左右
        /// </summary>
        public Padding ChartPadding
        {
            get { return _Padding; }
            set { _Padding = value; }
        }

        /// <summary>
        /// 检测每行最小高度
        /// </summary>
        public int RowMinHeight
        {
            get { return _RowMinHeight; }
            set { _RowMinHeight = value; }
        }

        /// <summary>
        /// 最大行数
        /// </summary>
        public int RowMaxCount
        {
            get { return _RowMaxCount; }
            set { _RowMaxCount = value; }
        }

        /// <summary>
        /// 时间轴刻度分割
        /// </summary>
        public int TimesLiceCount
        {
            get { return _TimesLiceCount; }
            set { _TimesLiceCount = value; }
        }

        public bool ShowTopLine
        {
            get { return _ShowTopLine; }
            set { _ShowTopLine = value; }
        }

        public bool ShowLeftLine
        {
            get { return _ShowLeftLine; }
            set { _ShowLeftLine = value; }
        }

        public bool ShowBottomLine
        {
            get { return _ShowBottomLine; }
            set { _ShowBottomLine = value; }
        }

        public bool ShowRightLine
        {
            get { return _ShowRightLine; }
            set { _ShowRightLine = value; }
        }

        public bool IsShowTipAndCross
        {
            get { return _IsShowTipAndCross; }
            set { _IsShowTipAndCross = value; }
        }

        public TimeSections TimeSections
        {
            get { return _TimeSections; }
            set { _TimeSections = value; }
        }

        /// <summary>
        /// 起止时间：开始早于结束时，时段表换成这一个时段
        /// </summary>
        public DateTime StartTime
        {
            get { return _Window.StartTime; }
            // Each setter updates the private window and then calls ApplyWindow, which may replace
            // TimeSections.
            set { _Window.StartTime = value; ApplyWindow(); }
        }

        public DateTime EndTime
        {
            get { return _Window.EndTime; }
            set { _Window.EndTime = value; ApplyWindow(); }
        }

        /// <summary>
        /// Created with the object, so both getters always have a section to read.
        /// </summary>
        private TimeSection _Window = new TimeSection();

        private void ApplyWindow()
        {
            // When start is not before end, TimeSections is left unchanged. Otherwise any earlier
            // sections are discarded for a new single-section collection: setting StartTime to
            // 09:30 and then EndTime to 11:30 leaves one section from 09:30 to 11:30. A later
            // EndTime of 09:00 keeps that section, though EndTime then reads 09:00.
            if (_Window.StartTime < _Window.EndTime)
                _TimeSections = new TimeSections { new TimeSection { StartTime = _Window.StartTime, EndTime = _Window.EndTime } };
        }
    }
}
