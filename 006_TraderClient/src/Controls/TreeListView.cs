/*
 * Keeps a tree of TreeListViewItem objects in m_items and mirrors only the visible rows into the
 * base ListView item list, in depth-first order, with each expanded item followed by its visible
 * descendants. Item collections call ShowAdded when an item is added, and ClearVisible or
 * HideChildren when they are cleared. Toggle inserts or removes a branch of rows and raises the
 * Before and After events around the change. The first column is owner-drawn from the rectangles
 * that GetBounds computes, and the mouse handlers hit-test those same rectangles, so what is drawn
 * and what is clicked stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TraderClient.Controls
{
    /// <summary>
    /// A details ListView that shows its items as a tree. The first column is drawn here: indent
    /// by level, the plus/minus glyph, the check box, the image and the text; the ListView itself
    /// holds only the rows that are visible.
    /// </summary>
    public class TreeListView : ListView
    {
        /// <summary>
        /// Width in pixels of one indent step, of the plus/minus glyph and of the check box column;
        /// GetBounds adds it once per level.
        /// </summary>
        private const int GlyphWidth = 16;
        /// <summary>
        /// Root items of the tree; base.Items holds only the visible rows, and InsertBranch puts
        /// these same TreeListViewItem objects into it.
        /// </summary>
        private TreeListViewItemCollection m_items;
        private CheckBoxesTypes m_checkBoxes = CheckBoxesTypes.None;
        private ITreeListViewItemComparer m_comparer;
        /// <summary>
        /// By default a double click toggles only when it lands on the icon rectangle.
        /// </summary>
        private TreeListViewExpandMethod m_expandMethod = TreeListViewExpandMethod.IconDbleClick;

        /// <summary>
        /// Raised by Toggle before the rows change; if a handler sets Cancel, the item keeps its
        /// state and no After event is raised.
        /// </summary>
        public event TreeListViewCancelEventHandler BeforeExpand;
        public event TreeListViewCancelEventHandler BeforeCollapse;
        public event TreeListViewEventHandler AfterExpand;
        public event TreeListViewEventHandler AfterCollapse;

        public TreeListView()
        {
            m_items = new TreeListViewItemCollection(this);
            // OwnerDraw lets OnDrawSubItem paint the tree column, and in Details view OnDrawItem
            // leaves all drawing to the subitem pass.
            this.View = View.Details;
            this.OwnerDraw = true;
        }

        /// <summary>
        /// 根节点
        /// </summary>
        public new TreeListViewItemCollection Items
        {
            get { return m_items; }
        }

        public new CheckBoxesTypes CheckBoxes
        {
            get { return m_checkBoxes; }
            // Repaints because check boxes shift the icon and label of every row by one GlyphWidth
            // in GetBounds.
            set { m_checkBoxes = value; Invalidate(); }
        }

        /// <summary>
        /// Every checked item of the tree, hidden ones included, parents before their children.
        /// </summary>
        public new TreeListViewItem[] CheckedItems
        {
            get
            {
                List<TreeListViewItem> list = new List<TreeListViewItem>();
                AddChecked(m_items, list);
                return list.ToArray();
            }
        }

        /// <summary>
        /// Sort order used when items are added.
        /// </summary>
        public ITreeListViewItemComparer Comparer
        {
            get { return m_comparer; }
            set { m_comparer = value; }
        }

        /// <summary>
        /// Which part of a row a double click must hit to expand or collapse it.
        /// </summary>
        public TreeListViewExpandMethod ExpandMethod
        {
            get { return m_expandMethod; }
            set { m_expandMethod = value; }
        }

        /// <summary>
        /// Walks the full tree rather than the visible rows, so checked items under collapsed
        /// parents are still found.
        /// </summary>
        private static void AddChecked(TreeListViewItemCollection items, List<TreeListViewItem> list)
        {
            foreach (TreeListViewItem item in items)
            {
                if (item.Checked)
                    list.Add(item);
                AddChecked(item.Items, list);
            }
        }

        #region 可见行
        /// <summary>
        /// Called by TreeListViewItemCollection.Add after the item sits at position index of col. A
        /// root item, or a child of an expanded parent that is itself a visible row, gets rows
        /// inserted; otherwise nothing is inserted.
        /// </summary>
        internal void ShowAdded(TreeListViewItemCollection col, int index, TreeListViewItem item)
        {
            TreeListViewItem parent = item.Parent;
            // parent.ListView != this means the parent has no visible row, because it is hidden
            // under a collapsed ancestor.
            if (parent != null && (parent.ListView != this || !parent.IsExpanded))
            {
                // A collapsed parent only needs its glyph redrawn.
                if (parent.ListView == this)
                    Invalidate(parent.Bounds);
                return;
            }
            // The new branch goes just before the row of the next sibling in col; a last root goes
            // at the end, and a last child goes after the parent's visible descendants. Example: A
            // is expanded with A1 and A2 at rows 1 and 2, and B is at row 3. Adding A3 at index 2
            // finds no next sibling, EndOfBranch(A) returns 3, so A3 takes row 3 and B moves to 4.
            int idx = index + 1 < col.Count ? col[index + 1].Index : (parent == null ? base.Items.Count : EndOfBranch(parent));
            InsertBranch(ref idx, item);
        }

        internal void ClearVisible()
        {
            base.Items.Clear();
        }

        /// <summary>
        /// Removes the rows right after item that are deeper than item's level, stopping at the
        /// first row at the same level or above; removing at i each time leaves i on the next
        /// candidate.
        /// </summary>
        internal void HideChildren(TreeListViewItem item)
        {
            int i = item.Index + 1;
            while (i < base.Items.Count && ((TreeListViewItem)base.Items[i]).Level > item.Level)
                base.Items.RemoveAt(i);
        }

        /// <summary>
        /// The same scan as HideChildren without removing anything: returns the row just past
        /// item's visible descendants, or the row count when the branch runs to the end.
        /// </summary>
        private int EndOfBranch(TreeListViewItem item)
        {
            int i = item.Index + 1;
            while (i < base.Items.Count && ((TreeListViewItem)base.Items[i]).Level > item.Level)
                i++;
            return i;
        }

        /// <summary>
        /// Inserts item, then only if it is expanded its children depth-first; index moves past
        /// every inserted row, so the caller can go on inserting siblings after the branch.
        /// </summary>
        private void InsertBranch(ref int index, TreeListViewItem item)
        {
            base.Items.Insert(index++, item);
            if (item.IsExpanded)
            {
                foreach (TreeListViewItem child in item.Items)
                    InsertBranch(ref index, child);
            }
        }

        /// <summary>
        /// The new state is the opposite of IsExpanded, read before the events; IsExpanded is
        /// stored only after the rows have changed, so Before handlers still see the old state.
        /// </summary>
        private void Toggle(TreeListViewItem item, TreeListViewAction action)
        {
            bool expand = !item.IsExpanded;
            TreeListViewCancelEventArgs ce = new TreeListViewCancelEventArgs(item, action);
            TreeListViewCancelEventHandler before = expand ? BeforeExpand : BeforeCollapse;
            if (before != null)
                before(this, ce);
            if (ce.Cancel)
                return;
            // BeginUpdate and EndUpdate hold back repaints while many rows move; the Invalidate
            // afterwards redraws the glyph, which depends on IsExpanded.
            BeginUpdate();
            if (expand)
            {
                // Children start at the row just after item; InsertBranch also restores each
                // child's own sub-branch if that child is expanded.
                int idx = item.Index + 1;
                foreach (TreeListViewItem child in item.Items)
                    InsertBranch(ref idx, child);
            }
            else
            {
                HideChildren(item);
            }
            item.IsExpanded = expand;
            EndUpdate();
            Invalidate();
            TreeListViewEventHandler after = expand ? AfterExpand : AfterCollapse;
            if (after != null)
                after(this, new TreeListViewEventArgs(item, action));
        }
        #endregion

        #region 布局与绘制
        /// <summary>
        /// Parts of the first column: indent, PlusMinus glyph, check box, Icon, then Label to the
        /// end of the column; ItemOnly is Icon and Label, Entire is the whole row.
        /// </summary>
        private Rectangle GetBounds(TreeListViewItem item, TreeListViewItemBoundsPortion portion)
        {
            Rectangle row = item.Bounds;
            // Entire is the whole row, and with no columns there is no first column to split.
            if (portion == TreeListViewItemBoundsPortion.Entire || Columns.Count == 0)
                return row;
            int x = row.X;
            // Adds the widths of columns displayed to the left of column 0, so the tree column is
            // still found after the user reorders columns.
            foreach (ColumnHeader ch in Columns)
            {
                if (ch.DisplayIndex < Columns[0].DisplayIndex)
                    x += ch.Width;
            }
            int right = x + Columns[0].Width;
            // Example: at level 2 with the tree column starting at x 0, the glyph spans 32 to 48;
            // with check boxes on, the icon starts at 64, and with 16-pixel images the label
            // starts at 82.
            x += item.Level * GlyphWidth;
            if (portion == TreeListViewItemBoundsPortion.PlusMinus)
                return new Rectangle(x, row.Y, GlyphWidth, row.Height);
            x += GlyphWidth + (m_checkBoxes != CheckBoxesTypes.None ? GlyphWidth : 0);
            // Two extra pixels separate the icon from the label; without an image list no icon
            // space is reserved.
            int iconWidth = SmallImageList != null ? SmallImageList.ImageSize.Width + 2 : 0;
            if (portion == TreeListViewItemBoundsPortion.Icon)
                return new Rectangle(x, row.Y, iconWidth, row.Height);
            // Label skips past the icon, while other portions that reach here, such as ItemOnly,
            // start at the icon; both end at the right edge of the tree column.
            if (portion == TreeListViewItemBoundsPortion.Label)
                x += iconWidth;
            // Math.Max keeps the width from going negative when deep indenting passes the edge of
            // the column.
            return new Rectangle(x, row.Y, Math.Max(0, right - x), row.Height);
        }

        /// <summary>
        /// The check box sits right after the glyph; with check boxes off its width is zero, so
        /// Contains never matches it.
        /// </summary>
        private Rectangle GetCheckBounds(TreeListViewItem item)
        {
            Rectangle pm = GetBounds(item, TreeListViewItemBoundsPortion.PlusMinus);
            return new Rectangle(pm.Right, pm.Y, m_checkBoxes != CheckBoxesTypes.None ? GlyphWidth : 0, pm.Height);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Outside Details view the default drawing is used.
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            TreeListViewItem item = e.Item as TreeListViewItem;
            // Only column 0 of a tree item is custom drawn; other cells, and items that are not
            // TreeListViewItem, use system drawing.
            if (e.ColumnIndex != 0 || item == null)
            {
                e.DrawDefault = true;
                base.OnDrawSubItem(e);
                return;
            }
            Graphics g = e.Graphics;
            Rectangle pm = GetBounds(item, TreeListViewItemBoundsPortion.PlusMinus);
            using (SolidBrush brush = new SolidBrush(item.BackColor))
            {
                // Clears the whole tree column with the item's back colour before the parts are
                // painted over it.
                g.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, Columns[0].Width, e.Bounds.Height);
            }
            if (item.Items.Count > 0)
            {
                // The glyph is an 8x8 box, 4 pixels into its slot and centred vertically, drawn
                // only for items with children. The horizontal bar makes a minus, and the vertical
                // bar turns it into a plus while collapsed.
                Rectangle box = new Rectangle(pm.X + 4, pm.Y + (pm.Height - 9) / 2, 8, 8);
                g.DrawRectangle(SystemPens.ControlDark, box);
                g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                if (!item.IsExpanded)
                    g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
            }
            if (m_checkBoxes != CheckBoxesTypes.None)
            {
                Rectangle cb = GetCheckBounds(item);
                // A flat 13x13 check box, centred vertically in its column.
                ControlPaint.DrawCheckBox(g, new Rectangle(cb.X + 1, cb.Y + (cb.Height - 13) / 2, 13, 13), ButtonState.Flat | (item.Checked ? ButtonState.Checked : ButtonState.Normal));
            }
            Rectangle icon = GetBounds(item, TreeListViewItemBoundsPortion.Icon);
            // ImageIndex is checked against the image count, so an index out of range draws no
            // icon.
            if (SmallImageList != null && item.ImageIndex >= 0 && item.ImageIndex < SmallImageList.Images.Count)
                SmallImageList.Draw(g, icon.X, icon.Y + (icon.Height - SmallImageList.ImageSize.Height) / 2, item.ImageIndex);
            Rectangle label = GetBounds(item, TreeListViewItemBoundsPortion.Label);
            // Selection is painted only behind the label: highlight colours while focused, and the
            // control colour when unfocused with HideSelection off.
            bool selected = item.Selected && (Focused || !HideSelection);
            if (selected)
                g.FillRectangle(Focused ? SystemBrushes.Highlight : SystemBrushes.Control, label);
            TextRenderer.DrawText(g, item.Text, item.Font, label, selected && Focused ? SystemColors.HighlightText : item.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
        #endregion

        #region 鼠标键盘
        /// <summary>
        /// Finds the visible row whose vertical span holds y, starting at the top visible row and
        /// stopping once rows begin below y; x is not tested.
        /// </summary>
        private TreeListViewItem GetRowAt(int y)
        {
            for (int i = TopItem != null ? TopItem.Index : 0; i < base.Items.Count; i++)
            {
                Rectangle r = base.Items[i].Bounds;
                if (y >= r.Top && y < r.Bottom)
                    return base.Items[i] as TreeListViewItem;
                if (r.Top > y)
                    break;
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TreeListViewItem item = GetRowAt(e.Y);
            if (item == null || e.Button != MouseButtons.Left)
                return;
            // A glyph hit wins over a check box hit, and the glyph responds only when the item has
            // children.
            if (item.Items.Count > 0 && GetBounds(item, TreeListViewItemBoundsPortion.PlusMinus).Contains(e.Location))
                Toggle(item, TreeListViewAction.ByMouse);
            else if (m_checkBoxes != CheckBoxesTypes.None && GetCheckBounds(item).Contains(e.Location))
                item.Checked = !item.Checked;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TreeListViewItem item = GetRowAt(e.Y);
            if (item == null || item.Items.Count == 0 || m_expandMethod == TreeListViewExpandMethod.None)
                return;
            // IconDbleClick tests the icon rectangle, ItemOnlyDbleClick the icon and label, and
            // any other method the whole row.
            TreeListViewItemBoundsPortion portion = m_expandMethod == TreeListViewExpandMethod.IconDbleClick ? TreeListViewItemBoundsPortion.Icon
                : (m_expandMethod == TreeListViewExpandMethod.ItemOnlyDbleClick ? TreeListViewItemBoundsPortion.ItemOnly : TreeListViewItemBoundsPortion.Entire);
            if (GetBounds(item, portion).Contains(e.Location))
                Toggle(item, TreeListViewAction.ByMouse);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            TreeListViewItem item = FocusedItem as TreeListViewItem;
            if (item != null)
            {
                // Right or numpad plus asks to expand, and Left or numpad minus asks to collapse;
                // the key is marked handled even when the item is already in that state.
                bool expand = e.KeyCode == Keys.Right || e.KeyCode == Keys.Add;
                if ((expand || e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract) && item.Items.Count > 0)
                {
                    if (item.IsExpanded != expand)
                        Toggle(item, TreeListViewAction.ByKeyboard);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Space && m_checkBoxes != CheckBoxesTypes.None)
                {
                    // Space flips the check box, following the Recursive rules of
                    // TreeListViewItem.Checked.
                    item.Checked = !item.Checked;
                    e.Handled = true;
                }
            }
            // The base runs last, so KeyDown handlers see the Handled flag set above.
            base.OnKeyDown(e);
        }
        #endregion
    }
}
