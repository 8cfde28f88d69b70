// Stand-in for a DockPanelSuite theme package (ThemeVS20xx): a plain theme whose extender gives every factory
// DockPanelSuite 3 needs before a DockPanel shows its panes.
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
    /// <summary>
    /// Unlike DockPanelSuite's own themes, which also set a colour palette and images, this stub
    /// sets only the extender's factories, and its parts paint with system colours.
    /// </summary>
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Extender.DockPaneFactory = new Factory();
            Extender.FloatWindowFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.DockPaneStripFactory = new Factory();
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
        }

        class Factory : DockPanelExtender.IDockPaneFactory, DockPanelExtender.IFloatWindowFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory
        {
            public DockPane CreateDockPane(IDockContent content, DockState visibleState, bool show) { return new PlainPane(content, visibleState, show); }
            public DockPane CreateDockPane(IDockContent content, FloatWindow floatWindow, bool show) { return new PlainPane(content, floatWindow, show); }
            public DockPane CreateDockPane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion, bool show) { return new PlainPane(content, previousPane, alignment, proportion, show); }
            public DockPane CreateDockPane(IDockContent content, Rectangle floatWindowBounds, bool show) { return new PlainPane(content, floatWindowBounds, show); }
            public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane) { return new Float(dockPanel, pane); }
            public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds) { return new Float(dockPanel, pane, bounds); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PaneCaption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PaneStrip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PaneIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PanelIndicator(style); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
        }

        class PlainPane : DockPane
        {
            public PlainPane(IDockContent content, DockState visibleState, bool show) : base(content, visibleState, show) { }
            public PlainPane(IDockContent content, FloatWindow floatWindow, bool show) : base(content, floatWindow, show) { }
            public PlainPane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion, bool show) : base(content, previousPane, alignment, proportion, show) { }
            public PlainPane(IDockContent content, Rectangle floatWindowBounds, bool show) : base(content, floatWindowBounds, show) { }
        }

        class Float : FloatWindow
        {
            public Float(DockPanel dockPanel, DockPane pane) : base(dockPanel, pane) { }
            public Float(DockPanel dockPanel, DockPane pane, Rectangle bounds) : base(dockPanel, pane, bounds) { }
        }

        class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
            // The auto-hide strip spans the whole panel, so it must stay behind the dock windows added after it.
            protected override void OnParentChanged(System.EventArgs e)
            {
                base.OnParentChanged(e);
                if (Parent != null) foreach (Control c in Parent.Controls) if (c is AutoHideStripBase) c.SendToBack();
            }
        }

        // The splitter of a dock window or of the auto-hide window: dragging it resizes that window.
        class WindowSplitter : SplitterBase
        {
            readonly ISplitterHost m_host;
            public WindowSplitter(ISplitterHost host) { m_host = host; BackColor = SystemColors.ControlDark; }
            protected override int SplitterSize
            {
                get { return m_host.IsDockWindow ? m_host.DockPanel.Theme.Measures.SplitterSize : m_host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
            }
            protected override void StartDrag() { m_host.DockPanel.BeginDrag(m_host, m_host.DragControl.RectangleToScreen(Bounds)); }
        }

        // The window that slides out of the auto-hide strip: the active pane fills it beside its splitter.
        class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel dockPanel) : base(dockPanel) { }
            protected override void OnLayout(LayoutEventArgs levent)
            {
                DockPadding.All = 0;
                switch (DockState)
                {
                    case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
                    case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
                    case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
                    case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
                }
                Rectangle shown = DisplayingRectangle, hidden = new Rectangle(-shown.Width, shown.Y, shown.Width, shown.Height);
                foreach (Control c in Controls)
                    if (c is DockPane) c.Bounds = c == ActivePane ? shown : hidden;
                base.OnLayout(levent);
            }
        }
    }
}
