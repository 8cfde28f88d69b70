// Stand-in for the drawn parts of a DockPanelSuite theme package: pane tab strip, pane caption, auto-hide strip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
    static class Glyph
    {
        // A cross (close) or a pin (auto-hide off when upright), drawn in a 16 x 16 box.
        public static void Draw(Graphics g, Rectangle r, bool pin, bool upright, Color color)
        {
            using (Pen p = new Pen(color, 2))
            {
                int x = r.X, y = r.Y;
                if (!pin) { g.DrawLine(p, x + 4, y + 4, x + 11, y + 11); g.DrawLine(p, x + 11, y + 4, x + 4, y + 11); }
                else if (upright) { g.DrawRectangle(p, x + 5, y + 3, 5, 7); g.DrawLine(p, x + 3, y + 10, x + 12, y + 10); g.DrawLine(p, x + 8, y + 10, x + 8, y + 14); }
                else { g.DrawRectangle(p, x + 6, y + 5, 7, 5); g.DrawLine(p, x + 5, y + 3, x + 5, y + 12); g.DrawLine(p, x + 1, y + 8, x + 5, y + 8); }
            }
        }
    }

    /// <summary>
    /// The captions of DockPanelSuite's own themes also carry an options button; this stub caption
    /// has only the close and pin buttons.
    /// </summary>
    class PaneCaption : DockPaneCaptionBase
    {
        public PaneCaption(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            pane.IsActivatedChanged += delegate { Invalidate(); };
        }

        protected override int MeasureHeight() { return Font.Height + 6; }

        protected override void OnRefreshChanges() { Invalidate(); }

        // The buttons follow the active content: close as it allows, the pin where its dock areas allow.
        bool ShowClose { get { return DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButtonVisible; } }
        bool ShowPin
        {
            get
            {
                IDockContent c = DockPane.ActiveContent;
                return c != null && !DockPane.IsFloat && DockHelper.IsDockStateValid(DockHelper.ToggleAutoHideState(DockPane.DockState), c.DockHandler.DockAreas);
            }
        }
        Rectangle CloseRect { get { return new Rectangle(Width - 18, (Height - 16) / 2, 16, 16); } }
        Rectangle PinRect { get { Rectangle r = CloseRect; if (ShowClose) r.X -= 16; return r; } }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            if (ShowClose && DockPane.ActiveContent.DockHandler.CloseButton && CloseRect.Contains(e.Location))
                DockPane.CloseActiveContent();
            else if (ShowPin && PinRect.Contains(e.Location))
            {
                DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState);
                if (DockHelper.IsDockStateAutoHide(DockPane.DockState)) DockPane.DockPanel.ActiveAutoHideContent = null;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool on = DockPane.IsActivated;
            Color fore = on ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
            using (Brush b = new SolidBrush(on ? SystemColors.ActiveCaption : SystemColors.InactiveCaption))
                e.Graphics.FillRectangle(b, ClientRectangle);
            Rectangle text = new Rectangle(4, 0, Width - 40, Height);
            TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, text, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            if (ShowClose) Glyph.Draw(e.Graphics, CloseRect, false, false, DockPane.ActiveContent.DockHandler.CloseButton ? fore : SystemColors.GrayText);
            if (ShowPin) Glyph.Draw(e.Graphics, PinRect, true, !DockPane.IsAutoHide, fore);
        }
    }

    class PaneStrip : DockPaneStripBase
    {
        public PaneStrip(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }
        bool ShowIcon { get { return IsDocument && DockPane.DockPanel.ShowDocumentIcon; } }

        // The tabs side by side from the left; when they don't fit, all are narrowed alike.
        Rectangle[] TabRects()
        {
            Rectangle[] r = new Rectangle[Tabs.Count];
            int room = IsDocument ? Width - 20 : Width, total = 0;
            for (int i = 0; i < r.Length; i++)
            {
                r[i].Width = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 12 + (ShowIcon ? 18 : 0);
                total += r[i].Width;
            }
            double k = total > room && total > 0 ? (double)room / total : 1;
            for (int i = 0, x = 0; i < r.Length; i++)
            {
                r[i] = new Rectangle(x, IsDocument ? 2 : 0, (int)(r[i].Width * k), Height - 2);
                x += r[i].Width;
            }
            return r;
        }

        protected override int MeasureHeight() { return Font.Height + (IsDocument ? 10 : 8); }

        /// <summary>
        /// In DockPanelSuite's own themes a hidden document tab is brought into view through an
        /// overflow list; here this only repaints, because TabRects narrows the tabs until all of
        /// them fit.
        /// </summary>
        protected override void EnsureTabVisible(IDockContent content) { Invalidate(); }

        protected override int HitTest(Point point)
        {
            Rectangle[] r = TabRects();
            for (int i = 0; i < r.Length; i++) if (r[i].Contains(point)) return i;
            return -1;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            int i = Tabs.IndexOf(tab);
            return i < 0 ? Rectangle.Empty : TabRects()[i];
        }

        public override GraphicsPath GetOutline(int index)
        {
            GraphicsPath path = new GraphicsPath();
            Rectangle[] r = TabRects();
            if (index >= 0 && index < r.Length) path.AddRectangle(RectangleToScreen(r[index]));
            path.AddRectangle(DockPane.RectangleToScreen(DockPane.ClientRectangle));
            return path;
        }

        protected override void OnRefreshChanges() { Invalidate(); }

        // A document pane has its close button at the right end of the strip.
        bool ShowClose { get { return IsDocument && DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButtonVisible; } }
        Rectangle CloseRect { get { return new Rectangle(Width - 18, (Height - 16) / 2, 16, 16); } }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && ShowClose && DockPane.ActiveContent.DockHandler.CloseButton && CloseRect.Contains(e.Location))
                DockPane.CloseActiveContent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            if (ShowClose) Glyph.Draw(g, CloseRect, false, false, DockPane.ActiveContent.DockHandler.CloseButton ? SystemColors.ControlText : SystemColors.GrayText);
            Rectangle[] r = TabRects();
            for (int i = 0; i < r.Length; i++)
            {
                IDockContent c = Tabs[i].Content;
                bool active = c == DockPane.ActiveContent;
                Rectangle t = r[i];
                if (active)
                {
                    g.FillRectangle(IsDocument && DockPane.IsActivated ? SystemBrushes.Window : SystemBrushes.ControlLightLight, t);
                    g.DrawRectangle(SystemPens.ControlDark, t.X, t.Y, t.Width - 1, t.Height - 1);
                }
                else if (i + 1 < r.Length && r[i + 1].X > t.X)
                    g.DrawLine(SystemPens.ControlDark, t.Right - 1, t.Y + 4, t.Right - 1, t.Bottom - 4);
                int x = t.X + 6;
                if (ShowIcon && c.DockHandler.Form.Icon != null)
                {
                    g.DrawIcon(c.DockHandler.Form.Icon, new Rectangle(x, t.Y + (t.Height - 16) / 2, 16, 16));
                    x += 18;
                }
                TextRenderer.DrawText(g, c.DockHandler.TabText, Font, new Rectangle(x, t.Y, t.Right - x - 2, t.Height), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
        }
    }

    class AutoHideStrip : AutoHideStripBase
    {
        static readonly DockState[] States = { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

        public AutoHideStrip(DockPanel panel) : base(panel)
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.ControlLight;
        }

        // Each side's tabs one after another along that side's strip, a gap between panes.
        List<KeyValuePair<Rectangle, IDockContent>> Items()
        {
            List<KeyValuePair<Rectangle, IDockContent>> items = new List<KeyValuePair<Rectangle, IDockContent>>();
            foreach (DockState s in States)
            {
                Rectangle r = GetTabStripRectangle(s);
                bool vertical = s == DockState.DockLeftAutoHide || s == DockState.DockRightAutoHide;
                int pos = vertical ? r.Y : r.X;
                foreach (Pane pane in GetPanes(s))
                {
                    foreach (Tab tab in pane.AutoHideTabs)
                    {
                        int len = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 12;
                        items.Add(new KeyValuePair<Rectangle, IDockContent>(vertical ? new Rectangle(r.X, pos, r.Width, len) : new Rectangle(pos, r.Y, len, r.Height), tab.Content));
                        pos += len + 2;
                    }
                    pos += 8;
                }
            }
            return items;
        }

        protected override int MeasureHeight() { return Font.Height + 8; }

        protected override void OnRefreshChanges() { Invalidate(); }

        protected override IDockContent HitTest(Point point)
        {
            foreach (var item in Items()) if (item.Key.Contains(point)) return item.Value;
            return null;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (var item in Items()) if (item.Value == tab.Content) return item.Key;
            return Rectangle.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                foreach (var item in Items())
                {
                    Rectangle t = item.Key;
                    Graphics g = e.Graphics;
                    g.FillRectangle(item.Value == DockPanel.ActiveAutoHideContent ? SystemBrushes.Window : SystemBrushes.Control, t);
                    g.DrawRectangle(SystemPens.ControlDark, t.X, t.Y, t.Width - 1, t.Height - 1);
                    if (t.Height <= t.Width) { g.DrawString(item.Value.DockHandler.TabText, Font, SystemBrushes.ControlText, t, format); continue; }
                    // The text of a side tab runs downwards: drawn across, then turned.
                    using (Bitmap text = new Bitmap(t.Height, t.Width))
                    {
                        using (Graphics tg = Graphics.FromImage(text))
                            tg.DrawString(item.Value.DockHandler.TabText, Font, SystemBrushes.ControlText, new Rectangle(0, 0, t.Height, t.Width), format);
                        text.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        g.DrawImage(text, t.X, t.Y);
                    }
                }
        }
    }
}
