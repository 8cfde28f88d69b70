/*
 * A user control that draws a strip of polygon tabs and reports which tab is clicked. The style
 * and layout properties here are read by each TabItem while it lays itself out and draws. Every
 * pointer move, click and leave updates tab state through the TabCollection and then repaints the
 * whole strip: Render paints into an off-screen bitmap and copies it onto the control. Clicks use
 * the location saved by the last mouse move, because the click event carries no position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace GarriRel.tool {
    public class TabItemsControl : UserControl {
        #region Var
        /// <summary>
        /// Gap in pixels passed to the tab layout as splitwidth; each tab shifts its first point by
        /// it.
        /// </summary>
        private int _Splitwidth = 3;
        /// <summary>
        /// 就是这么几个变量
        /// </summary>

        #region Style

        
        private Font _selectedFont = new Font(new FontFamily("宋体"), 11f, FontStyle.Bold);

        private Color _selectedForeColor = Color.Black;
        /// <summary>
        /// The selected colours and font also apply to hovered (Checked) tabs, since TabItem.Render
        /// uses the common style only for Common.
        /// </summary>
        private Color _selectedBackColor = Color.FromArgb(236, 237, 49);

        private Font _commonFont = new Font(new FontFamily("宋体"), 11f, FontStyle.Bold);
        private Color _CommonForeColor = Color.FromArgb(153, 153, 153);
        private Color _CommonBackColor = Color.FromArgb(51, 51, 51);
        public int Splitwidth {
            get { return _Splitwidth; }
            set {
                _Splitwidth = value;
            }
        }
        /// <summary>
        /// 高亮的字体
        /// </summary>
        public Font SelectedFont {
            get { return _selectedFont; }
            set {
                _selectedFont = value;
            }
        }

        public Color SelectedForeColor {
            get { return _selectedForeColor; }
            set {
                _selectedForeColor = value;
            }
        }

        public Color SelectedBackColor {
            get { return _selectedBackColor; }
            set {
                _selectedBackColor = value; 
            }
        }
        /// <summary>
        /// 普通状态字体
        /// </summary>
        public Font CommonFont {
            get { return _commonFont; }
            set {
                _commonFont = value;
            }
        }

        public Color CommonForeColor {
            get { return _CommonForeColor; }
            set {
                _CommonForeColor = value;
            }
        }


        public Color CommonBackColor {
            get { return _CommonBackColor; }
            set {
                _CommonBackColor = value; 
            }
        }

        #endregion


        /// <summary>
        /// Created in the constructor with this control as owner; the event handlers and Render
        /// call it directly, so it must not be set to null.
        /// </summary>
        TabCollection _tabItems = null;

        public TabCollection TabItems {
            get { return _tabItems; }
            set {
                _tabItems = value;
            }
        }
        private TabAlignLayout _TabAlignLayout = TabAlignLayout.Horizontal;

        /// <summary>
        /// Each TabItem reads this in CalculatePoints and Render to choose between the horizontal
        /// and vertical shapes; setting it does not repaint by itself.
        /// </summary>
        [DefaultValue(TabAlignLayout.Horizontal)]
        [Description("tab布局方式")]
        [Browsable(true)]
        public TabAlignLayout TabAlignLayout {
            get { return _TabAlignLayout; }
            set {
                _TabAlignLayout = value;
            }
        }
        #endregion

        #region UI

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Last pointer position from OnMouseMove; (0,0) until the first move.
        /// </summary>
        private Point _currentPoint;
        /// <summary>
        /// Raised through OnTabItemsClick, which TabItem.OnClick calls with this control as sender.
        /// </summary>
        public event EventHandler<TabItemsClickEventArgs> TabItemsClick;
        public TabItemsControl() {
            InitializeComponent();

            _tabItems = new TabCollection(this);
        }
        #endregion

        #region Control Members
        public void Render() {
            Rectangle client;
            client = new Rectangle();
            client.Width = this.ClientRectangle.Width;
            client.Height = this.ClientRectangle.Height;

            // A Bitmap cannot be created with zero width or height, so a collapsed control draws
            // nothing.
            if (client.Width > 0 && client.Height > 0) {
                using (Bitmap bm = new Bitmap(client.Width, client.Height)) {
                    // Drawing everything off-screen and copying it once keeps a half-drawn strip
                    // from showing.
                    using (Graphics g = Graphics.FromImage(bm)) {// 在该bitmap上面创建graphics，并以此命名Graphics对象 
                        g.Clear(this.BackColor);
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        // Horizontal tabs take the client height as their height and vertical tabs
                        // the client width; at the default 679x32 size a horizontal strip gets 32.
                        // Layout is recalculated on every repaint, so a resize takes effect on the
                        // next Render.
                        TabItems.CalculatePoints(TabAlignLayout == TabAlignLayout.Horizontal ? client.Height : client.Width, Splitwidth, Padding);
                        TabItems.Render(g);
                        g.Dispose();
                    }

                    using (Graphics g = this.CreateGraphics()) { //在控件自身创建graphics
                        // AutoScrollPosition is zero or negative when scrolled, so translating by
                        // it shifts the image up or left with the scroll.
                        Point pt = this.AutoScrollPosition;
                        g.TranslateTransform(pt.X, pt.Y);
                        g.DrawImage(bm, 0, 0);   //将bitmap图片画到控件自身上。 
                        g.Dispose();
                    }
                }
            }
        }
        #endregion

        #region Override Events
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // Render draws through its own Graphics from CreateGraphics rather than e.Graphics.
            Render();
        }

        /// <summary>
        /// Public so TabItem can raise this control's event right after its own Click.
        /// </summary>
        public virtual void OnTabItemsClick(object sender, TabItemsClickEventArgs e) {
            if (TabItemsClick != null) TabItemsClick(sender, e);
        }
        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            // OnClick gets no coordinates, so the point from the last mouse move is used, and the
            // statuses set by that move decide which tab becomes Selected.
            _tabItems.ClickHandle(_currentPoint);
            Render();
        }
        protected override void OnDoubleClick(EventArgs e) {
            base.OnDoubleClick(e);
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            _currentPoint = e.Location;
            // Status first, then cursor, then repaint, so the drawing matches the new hover state.
            _tabItems.CalculateStatus(e.Location);
            this.Cursor = _tabItems.CalculateCursor(e.Location);
            Render();
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            // No further mouse moves arrive once the pointer has left, so the collection is told
            // here before the repaint.
            _tabItems.MouseLeave();
            Render();
        }
        #endregion

        #region Cpntrol Auto generate code
        /// <summary> 
        /// 清理所有正在使用的资源。 
        /// </summary> 
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param> 
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改 
        /// 此方法的内容。 
        /// </summary> 
        private void InitializeComponent() {
            // 
            // TabControlExt 
            // 
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TabControlExt";
            this.Size = new System.Drawing.Size(679, 32);
            this.ResumeLayout(false);
        }

        #endregion


        #endregion



    }
}
