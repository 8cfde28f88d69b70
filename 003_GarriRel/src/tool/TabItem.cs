/*
 * Models one tab of a custom-drawn strip as a six-point polygon whose corners depend on the
 * owner's orientation, and tracks whether the tab is Common, hovered (Checked) or Selected. The
 * owning TabItemsControl must be assigned to ParentControl first, since point calculation,
 * rendering and click raising all read it. CalculatePoints must run before hit-testing, status
 * updates or Render, because they all use the stored points, and Render also uses the height or
 * width saved there. Pointer movement goes through CalculateStatus and a click through
 * ClickHandle, which on a hovered tab raises this item's Click and then the owner's TabItemsClick.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace GarriRel.tool {
    public class TabItem {
        /// <summary>
        /// Raised from ClickHandle through OnClick; subscribers receive this item as sender.
        /// </summary>
        public event EventHandler Click;
        public event EventHandler MouseHover;
        public event EventHandler DoubleClick;



        #region Var
        /// <summary>
        /// 30 degrees in radians; it sets the slant of a horizontal tab's edges and, times 1.5, the
        /// 45-degree corner cut of a vertical tab.
        /// </summary>
        double Angle_fir = Math.PI / 6;
        /// <summary>
        /// 60 degrees in radians, used only by the horizontal shape for the offset of the third
        /// point.
        /// </summary>
        double Angle_sec = 2 * Math.PI / 6;
        string _name = string.Empty;
        object _tag;
        string _text;
        /// <summary>
        /// Extent of the tab along the strip in pixels: its width when horizontal, its height when
        /// vertical.
        /// </summary>
        int _TabLayoutLength = 50;
        

        /// <summary>
        /// Stays -1 until something assigns Index.
        /// </summary>
        private int _Index = -1; 
        
        
        
        /// <summary>
        /// CalculatePoints overwrites these slots in place and closes the shape by making the sixth
        /// point equal to the first.
        /// </summary>
        Point[] _Points = new Point[6]; //多边形六个点

        /// <summary>
        /// Common is idle, Checked means the pointer is over the tab, and Selected marks the
        /// clicked tab and survives pointer movement.
        /// </summary>
        TabStatus _TabStatus = TabStatus.Common;

        TabItemsControl _ParentControl;



        /// <summary>
        /// Height (horizontal) or width (vertical) passed to the last CalculatePoints; Render sizes
        /// the text box with it, so it is 0 until the first layout.
        /// </summary>
        int _heightorwidth = 0;

        #endregion

        #region 属性

        public string Name {
            get { return _name; }
            set { _name = value; }
        }
        public object Tag {
            get { return _tag; }
            set {
                _tag = value;
            }
        }
        public string Text {
            get { return _text; }
            set {
                _text = value;
            }
        }

        public int TabLayoutLength {
            get { return _TabLayoutLength; }
            set {
                _TabLayoutLength = value;
            }
        }




        /// <summary>
        /// 索引值
        /// </summary>
        public int Index {
            get { return _Index; }
            set {
                _Index = value;
            }
        }




        /// <summary>
        /// TabItem 的六个坐标点
        /// </summary>
        public Point[] Points {
            get { return _Points; }
            // A replacement array must hold at least six points, because CalculatePoints writes
            // indexes 0 to 5 into it.
            set {
                _Points = value;
            }
        }



        public TabStatus TabStatus {
            get { return _TabStatus; }
            set {
                _TabStatus = value;
            }
        }



        public TabItemsControl ParentControl {
            get { return _ParentControl; }
            set {
                _ParentControl = value;
            }
        }





        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public TabItem() {
        }


        #region Events

        /// <summary>
        /// Item subscribers run before the parent's TabItemsClick; ParentControl must not be null
        /// here.
        /// </summary>
        protected virtual void OnClick(object sender, EventArgs e) {
            if (Click != null) Click(sender, e);
            ParentControl.OnTabItemsClick(ParentControl, new TabItemsClickEventArgs(this));
        }
        protected virtual void OnMouseHover(object sender, EventArgs e) {
            if (MouseHover != null) MouseHover(sender, e);
        }
        protected virtual void OnDoubleClick(object sender, EventArgs e) {
            if (DoubleClick != null) DoubleClick(sender, e);
        }
        /// <summary>
        /// 判断坐标点是否在TabItem内
        /// </summary>
        /// <param name="pt">坐标点</param>
        /// <returns></returns>
        public bool ValidateInControl(Point pt) {
            // Only the rectangle from Points[4].X to Points[1].X and from Points[1].Y to
            // Points[4].Y counts, edges included, so slanted corners outside it miss. With the
            // horizontal example in CalculatePoints that box is x 20..70, y 0..30.
            if (pt.X >= _Points[4].X && pt.X <= Points[1].X
                && pt.Y >= _Points[1].Y && pt.Y <= Points[4].Y) {
                    return true;
            }
            return false;
        }

        public bool ValidateInControl(int x, int y) {

            return ValidateInControl(new Point(x, y));
        }

        #endregion

        #region Calculate

        /// <summary>
        /// 计算TabItem六个点的坐标
        /// </summary>
        /// <param name="spt">开始点</param>
        /// <param name="heightorwidth">最大的透视的高度</param>
        /// <param name="splitwidth">两个item的间隔</param>
        /// <returns></returns>
        public Point[] CalculatePoints(Point spt, int heightorwidth, int splitwidth) {
            // Kept for Render, which uses it as the text box's size across the strip.
            this._heightorwidth = heightorwidth;
            if (ParentControl.TabAlignLayout == TabAlignLayout.Horizontal) {

                // Horizontal trace with spt (0,0), heightorwidth 30, splitwidth 3, TabLayoutLength
                // 50: P0 (3,0); P1.X = 3 + (int)(30*tan30°+50) = 3+67 = 70; P2 = (70+7, 0+12) =
                // (77,12) after truncation; P3 (70,30); P4 (20,30); P5 = P0.
                _Points[0] = new Point(spt.X + splitwidth, spt.Y);
                _Points[1] = new Point((int)(heightorwidth * Math.Tan(Angle_fir) + TabLayoutLength) + _Points[0].X, _Points[0].Y);
                _Points[2] = new Point((int)((heightorwidth) * Math.Cos(Angle_sec) * Math.Sin(Angle_fir)) + _Points[1].X, (int)(heightorwidth * Math.Cos(Angle_sec) * Math.Cos(Angle_fir)) + _Points[1].Y);
                _Points[3] = new Point(_Points[1].X, _Points[1].Y + heightorwidth);
                _Points[4] = new Point(_Points[3].X - TabLayoutLength, _Points[3].Y);
                _Points[5] = _Points[0];
            }
            else {
                // Vertical trace with the same numbers: P0 (0,3), P1 (30,3), P2 (30, 53 minus a
                // cut near 15, since tan 45° is about 1 and the cast truncates), P3 (15,53), P4
                // (0,53). Integer division halves heightorwidth, so an odd value loses a pixel.
                _Points[0] = new Point(spt.X, spt.Y + splitwidth);
                _Points[1] = new Point(spt.X + heightorwidth, _Points[0].Y);
                _Points[2] = new Point(_Points[1].X, _Points[1].Y + TabLayoutLength - (int)((heightorwidth / 2) * Math.Tan(Angle_fir * 1.5)));
                _Points[3] = new Point(_Points[2].X - heightorwidth / 2, _Points[1].Y + TabLayoutLength);
                _Points[4] = new Point(_Points[0].X, _Points[0].Y + TabLayoutLength);
                _Points[5] = _Points[0];
            }
            // Returns the array the item keeps rather than a copy, so a caller that edits it
            // changes this tab's shape.
            return Points;
        }

        /// <summary>
        /// 计算鼠标所在位置的状态
        /// </summary>
        /// <param name="pt"></param>
        public void CalculateStatus(Point pt) {
            // Same box as ValidateInControl.
            if (pt.X >= _Points[4].X && pt.X <= Points[1].X
                && pt.Y >= _Points[1].Y
                && pt.Y <= Points[4].Y) {
                // This method never lowers a Selected tab; hover changes apply only to Common and
                // Checked.
                if (_TabStatus != TabStatus.Selected) {
                    _TabStatus = TabStatus.Checked;
                }
            }
            else {
                if (_TabStatus != TabStatus.Selected) {
                    _TabStatus = TabStatus.Common;
                }
                
            }
            
        }
        #endregion


        #region Render



        
        /// <summary>
        /// 画出来的tabitem
        /// </summary>
        /// <param name="g"></param>
        public virtual void Render(Graphics g) {
            // Only Common uses the common style; Checked and Selected both get the selected
            // colours and font, so a hovered tab is drawn like the selected one.
            Color color = TabStatus == TabStatus.Common ? ParentControl.CommonBackColor : ParentControl.SelectedBackColor;
            Color fontcolor = TabStatus == TabStatus.Common ? ParentControl.CommonForeColor : ParentControl.SelectedForeColor;
            Pen pen = new Pen(color);
            Font font = TabStatus == TabStatus.Common ? ParentControl.CommonFont : ParentControl.SelectedFont;;
           g.DrawPolygon(pen, _Points);
           g.FillPolygon(new SolidBrush(color), _Points, FillMode.Alternate);
           using (StringFormat drawFormat = new StringFormat()) {
               drawFormat.LineAlignment = StringAlignment.Center;
               drawFormat.Alignment = StringAlignment.Center;
               // Vertical text runs top to bottom in a box starting two pixels below P0,
               // heightorwidth wide and TabLayoutLength tall; horizontal text is centred in a box
               // from P4.X, TabLayoutLength wide and heightorwidth tall.
               if (ParentControl.TabAlignLayout == TabAlignLayout.Verticality) {
                   drawFormat.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap;
                   g.DrawString(Text, font, new SolidBrush(fontcolor), new Rectangle(_Points[0].X,_Points[0].Y+2,_heightorwidth, TabLayoutLength), drawFormat);
               }
               else{
                    drawFormat.FormatFlags = StringFormatFlags.NoWrap;
                    g.DrawString(Text, font, new SolidBrush(fontcolor), new Rectangle(_Points[4].X, _Points[1].Y + 2, TabLayoutLength, _heightorwidth), drawFormat);
               }
            }


        }
        #endregion

        #region 点击
        /// <summary>
        /// The state left by the last CalculateStatus decides, and pt keeps a Selected tab that is
        /// clicked again. A hovered tab becomes Selected and raises Click and then TabItemsClick.
        /// Any other tab, including a previously Selected one not under pt, returns to Common.
        /// </summary>
        public void ClickHandle(Point pt) {
            if (_TabStatus==TabStatus.Checked) {
                _TabStatus = TabStatus.Selected;
                OnClick(this, new EventArgs());
               
                
            } else if (_TabStatus != TabStatus.Selected || !ValidateInControl(pt)) {
                _TabStatus = TabStatus.Common;
            }
        }
        #endregion
    }
}
