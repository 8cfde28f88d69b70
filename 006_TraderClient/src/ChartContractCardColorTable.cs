/*
 * Holds the colors, border width, row height and fonts used to draw a contract information card,
 * each as a read/write property with a default. Colors and sizes are plain stored values. The two
 * fonts are derived from the family and the two sizes and cached. Setting the family clears both
 * cached fonts, and setting a size clears only its own, so the next read builds a new Font from
 * the current values.
 */
using System.Drawing;

namespace TraderClient
{
    /// <summary>
    /// 合约信息牌颜色表
    /// </summary>
    public class ChartContractCardColorTable
    {
        #region 颜色边框行高
        /// <summary>
        /// Default border is a dark red at 1.0 width; the setters accept any value without checks.
        /// </summary>
        private Color _BorderColor = Color.FromArgb(176, 0, 0);
        private float _BorderWidth = 1.0f;
        private Color _TitleColor = Color.FromArgb(240, 248, 136);
        private Color _CommonColor = Color.FromArgb(192, 192, 192);
        private Color _QquantityColor = Color.FromArgb(240, 248, 138);
        /// <summary>
        /// Rising values default to red and falling ones to green.
        /// </summary>
        private Color _UpColor = Color.FromArgb(255, 50, 50);
        private Color _DownColor = Color.FromArgb(0, 230, 0);
        /// <summary>
        /// Row height in pixels; the default is 22.
        /// </summary>
        private int _RowHeight = 22;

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
        public Color TitleColor
        {
            get { return _TitleColor; }
            set { _TitleColor = value; }
        }
        public Color CommonColor
        {
            get { return _CommonColor; }
            set { _CommonColor = value; }
        }
        /// <summary>
        /// 数量颜色
        /// </summary>
        public Color QquantityColor
        {
            get { return _QquantityColor; }
            set { _QquantityColor = value; }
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
        public int RowHeight
        {
            get { return _RowHeight; }
            set { _RowHeight = value; }
        }
        #endregion

        #region 字体
        /// <summary>
        /// The fonts are built once and rebuilt only when the family or a size changes, since the
        /// card reads them on every paint.
        /// </summary>
        private FontFamily _FontFamily = new FontFamily("verdana");
        private float _Title_FontSize = 11.0f;
        private float _CommonFontSize = 10.0f;
        private Font _TitleFont;
        private Font _CommonFont;

        public FontFamily FontFamily
        {
            get { return _FontFamily; }
            // Both fonts are built from the family, so both caches are cleared.
            set { _FontFamily = value; _TitleFont = null; _CommonFont = null; }
        }
        public float Title_FontSize
        {
            get { return _Title_FontSize; }
            // Only the title font depends on this size, so the common font stays cached.
            set { _Title_FontSize = value; _TitleFont = null; }
        }
        public float CommonFontSize
        {
            get { return _CommonFontSize; }
            set { _CommonFontSize = value; _CommonFont = null; }
        }
        public Font TitleFont
        {
            // For example, after Title_FontSize = 12 the next read builds Font("verdana", 12), and
            // later reads return that same instance.
            get { return _TitleFont ?? (_TitleFont = new Font(_FontFamily, _Title_FontSize)); }
        }
        public Font CommonFont
        {
            get { return _CommonFont ?? (_CommonFont = new Font(_FontFamily, _CommonFontSize)); }
        }
        #endregion
    }
}
