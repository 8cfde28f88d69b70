/*
 * Holds the colours, line widths and fonts used to paint the intraday chart and its crosshair
 * overlay. Each Font is built lazily from the shared family and its own size. Setting the family
 * clears all four cached fonts; setting a size clears only the font that uses it, so the next read
 * rebuilds it.
 */
using System.Drawing;

namespace TorlaNia
{
    /// <summary>
    /// 分时颜色表
    /// </summary>
    public class TimeControlColorTable
    {
        #region 背景标题线条边框颜色
        /// <summary>
        /// FromArgb with three arguments gives fully opaque colours; only the background uses a
        /// named colour.
        /// </summary>
        private Color _BackColor = Color.Black;
        private Color _TitleColor = Color.FromArgb(192, 192, 192);
        private Color _TimeLineColor = Color.FromArgb(255, 255, 255);
        private Color _TimeAvgLineColor = Color.FromArgb(255, 255, 0);
        private Color _TimeVolumnLineColor = Color.FromArgb(192, 192, 0);
        private Color _BorderColor = Color.FromArgb(176, 0, 0);
        /// <summary>
        /// TipAndCrossPanel casts this to int and subtracts it from the left padding to size the
        /// tip background.
        /// </summary>
        private float _BorderWidth = 1.0f;
        /// <summary>
        /// The tip panel paints prices above yesterday's close with this colour and prices below it
        /// with DownColor.
        /// </summary>
        private Color _UpColor = Color.FromArgb(255, 50, 50);
        private Color _DownColor = Color.FromArgb(0, 230, 0);

        public Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; }
        }
        public Color TitleColor
        {
            get { return _TitleColor; }
            set { _TitleColor = value; }
        }
        public Color TimeLineColor
        {
            get { return _TimeLineColor; }
            set { _TimeLineColor = value; }
        }
        public Color TimeAvgLineColor
        {
            get { return _TimeAvgLineColor; }
            set { _TimeAvgLineColor = value; }
        }
        public Color TimeVolumnLineColor
        {
            get { return _TimeVolumnLineColor; }
            set { _TimeVolumnLineColor = value; }
        }
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }
        public float BorderWidth
        {
            get { return _BorderWidth; }
            set { _BorderWidth = value; }
        }
        public Color UpColor
        {
            get { return _UpColor; }
            set { _UpColor = value; }
        }
        public Color DownColor
        {
            get { return _DownColor; }
            set { _DownColor = value; }
        }
        #endregion

        #region 标题提示字体
        /// <summary>
        /// The family object is created when the field is initialised and is shared by every font
        /// this table builds.
        /// </summary>
        private FontFamily _FontFamily = new FontFamily("verdana");
        private float _Title_FontSize = 9.0f;
        private float _ScaleTextFontSize = 8.0f;
        private Font _TitleFont, _ScaleTextFont;

        /// <summary>
        /// 字体系列
        /// </summary>
        public FontFamily FontFamily
        {
            get { return _FontFamily; }
            // All four cached fonts depend on the family, so all of them are cleared.
            set { _FontFamily = value; _TitleFont = _ScaleTextFont = _TipTitleFont = _TipTextFont = null; }
        }
        /// <summary>
        /// 标题字体大小
        /// </summary>
        public float Title_FontSize
        {
            get { return _Title_FontSize; }
            // Only the title font depends on this size, so only that cache is cleared.
            set { _Title_FontSize = value; _TitleFont = null; }
        }
        /// <summary>
        /// Scale文本字体大小
        /// </summary>
        public float ScaleTextFontSize
        {
            get { return _ScaleTextFontSize; }
            set { _ScaleTextFontSize = value; _ScaleTextFont = null; }
        }

        /// <summary>
        /// 标题字体
        /// </summary>
        public Font TitleFont
        {
            get
            {
                // Made on the first read after a change of family or size and then kept, so
                // every repaint shares one Font instead of leaking a new one per access.
                return _TitleFont ?? (_TitleFont = new Font(_FontFamily, _Title_FontSize));
            }
        }
        /// <summary>
        /// Scale文本字体
        /// </summary>
        public Font ScaleTextFont
        {
            get
            {
                // Same lazy pattern as TitleFont, using the scale-text size; the tip panel draws
                // its price and time labels with it.
                return _ScaleTextFont ?? (_ScaleTextFont = new Font(_FontFamily, _ScaleTextFontSize));
            }
        }
        #endregion

        #region 见鬼线与见鬼提示串
        /// <summary>
        /// Line width of the crosshair pen.
        /// </summary>
        private float _CrossLineWidth = 1.0f;
        private Color _CrossLineColor = Color.FromArgb(192, 192, 192);
        private float _TipTitleFontSize = 10.0f;
        private float _TipTextFontSize = 8.0f;
        private Font _TipTitleFont, _TipTextFont;
        /// <summary>
        /// Fill colour for the price and time label boxes drawn in the chart padding.
        /// </summary>
        private Color _CrossTipBackColor = Color.FromArgb(0, 0, 128);

        /// <summary>
        /// 见鬼线线宽
        /// </summary>
        public float CrossLineWidth
        {
            get { return _CrossLineWidth; }
            set { _CrossLineWidth = value; }
        }
        /// <summary>
        /// 见鬼线颜色
        /// </summary>
        public Color CrossLineColor
        {
            get { return _CrossLineColor; }
            set { _CrossLineColor = value; }
        }
        /// <summary>
        /// 值提示字体大小
        /// </summary>
        public float TipTitleFontSize
        {
            get { return _TipTitleFontSize; }
            set { _TipTitleFontSize = value; _TipTitleFont = null; }
        }
        /// <summary>
        /// 值提示字体
        /// </summary>
        public Font TipTitleFont
        {
            get
            {
                // Rebuilt after TipTitleFontSize or FontFamily changes, otherwise reused.
                return _TipTitleFont ?? (_TipTitleFont = new Font(_FontFamily, _TipTitleFontSize));
            }
        }
        /// <summary>
        /// 提示值提示字体大小
        /// </summary>
        public float TipTextFontSize
        {
            get { return _TipTextFontSize; }
            set { _TipTextFontSize = value; _TipTextFont = null; }
        }
        /// <summary>
        /// 提示值提示字体
        /// </summary>
        public Font TipTextFont
        {
            get
            {
                // Used for the value rows and for measuring their height and width.
                return _TipTextFont ?? (_TipTextFont = new Font(_FontFamily, _TipTextFontSize));
            }
        }
        /// <summary>
        /// 见鬼Tip背景颜色
        /// </summary>
        public Color CrossTipBackColor
        {
            get { return _CrossTipBackColor; }
            set { _CrossTipBackColor = value; }
        }
        #endregion
    }
}
