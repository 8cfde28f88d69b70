using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarriRel.tool
{
    /// <summary>
    /// TabItemsControl 的 TabItem 集合：依次排列、绘制各 TabItem，并转发鼠标状态与点击
    /// </summary>
    public class TabCollection : Collection<TabItem>
    {
        TabItemsControl _owner;

        public TabCollection(TabItemsControl owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, TabItem item)
        {
            if (item.ParentControl == null) item.ParentControl = _owner;
            base.InsertItem(index, item);
            for (int i = index; i < Count; i++) this[i].Index = i;
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            for (int i = index; i < Count; i++) this[i].Index = i;
        }

        /// <summary>
        /// 从 padding 起依次计算每个 TabItem 的坐标点
        /// </summary>
        public void CalculatePoints(int heightorwidth, int splitwidth, Padding padding)
        {
            bool horizontal = _owner.TabAlignLayout == TabAlignLayout.Horizontal;
            int size = heightorwidth - (horizontal ? padding.Vertical : padding.Horizontal);
            Point spt = new Point(padding.Left, padding.Top);
            foreach (TabItem item in this)
            {
                Point[] pts = item.CalculatePoints(spt, size, splitwidth);
                spt = horizontal ? new Point(pts[1].X, spt.Y) : new Point(spt.X, pts[4].Y);
            }
        }

        public void Render(Graphics g)
        {
            foreach (TabItem item in this) item.Render(g);
        }

        public void ClickHandle(Point pt)
        {
            foreach (TabItem item in this) item.ClickHandle(pt);
        }

        public void CalculateStatus(Point pt)
        {
            foreach (TabItem item in this) item.CalculateStatus(pt);
        }

        public Cursor CalculateCursor(Point pt)
        {
            foreach (TabItem item in this)
                if (item.ValidateInControl(pt)) return Cursors.Hand;
            return Cursors.Default;
        }

        /// <summary>
        /// 鼠标离开控件：经过状态（Checked）恢复为 Common
        /// </summary>
        public void MouseLeave()
        {
            foreach (TabItem item in this)
                if (item.TabStatus == TabStatus.Checked) item.TabStatus = TabStatus.Common;
        }
    }
}
