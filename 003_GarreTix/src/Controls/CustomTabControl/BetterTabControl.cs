using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.CustomTabControl
{
    /// <summary>
    /// A themed tab control: a strip of tab headers (on top, or on the left) over a body that shows
    /// the active page's controls. The controls of the other pages wait in a stash out of sight.
    /// ConvertTabControl builds one from a Windows Forms TabControl, taking over its pages.
    /// </summary>
    public class BetterTabControl : Control
    {
        private static readonly ConditionalWeakTable<TabControl, BetterTabControl> converted = new();
        private readonly Dictionary<BetterTabPage, ControlStash> stashes = new();
        private BetterTabPage activeTab;
        private TabsPosition tabsPosition = TabsPosition.Top;

        public event EventHandler SelectedIndexChanged;

        public BetterTabControl()
        {
            Body = new BodyPanel { Dock = DockStyle.Fill };
            Controls.Add(Body);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            UpdatePadding();
        }

        public BodyPanel Body { get; }

        public List<BetterTabPage> TabPages { get; } = new();

        public TabControl OriginalTabControl { get; set; }

        public int TabHeaderSize { get; set; } = 28;

        public TabsPosition TabsPosition
        {
            get => tabsPosition;
            set { tabsPosition = value; UpdatePadding(); UpdateLayout(); }
        }

        public BetterTabPage ActiveTab { get => activeTab; set => SwitchToTab(value); }

        public StringAlignment TabCaptionAlignment { get; set; } = StringAlignment.Center;
        public bool ShowIcons { get; set; }
        public bool UseAccentColorForActiveTabs { get; set; }
        public bool DrawTabBorders { get; set; }
        public bool DrawInactiveTabBackground { get; set; }
        public bool DrawBodyOutline { get; set; }
        public bool DrawTabUnderline { get; set; }
        /// <summary>The font of the active tab's caption; the control's font when null.</summary>
        public Font ActiveTabFont { get; set; }

        public int SelectedIndex
        {
            get => TabPages.IndexOf(activeTab);
            set
            {
                if (value >= 0 && value < TabPages.Count)
                    SwitchToTab(TabPages[value]);
            }
        }

        /// <summary>The control that replaced a converted TabControl, or null.</summary>
        public static BetterTabControl GetFor(TabControl tabControl) =>
            tabControl != null && converted.TryGetValue(tabControl, out var result) ? result : null;

        /// <summary>Builds a control that takes over the TabControl's pages, their controls and its selection.</summary>
        public static BetterTabControl ConvertTabControl(TabControl tabControl, Control parent)
        {
            var result = new BetterTabControl
            {
                Bounds = tabControl.Bounds,
                Dock = tabControl.Dock,
                Anchor = tabControl.Anchor,
                Name = tabControl.Name,
                TabIndex = tabControl.TabIndex,
                Font = tabControl.Font,
                TabsPosition = tabControl.Alignment == TabAlignment.Left ? TabsPosition.Left : TabsPosition.Top,
            };
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                var page = new BetterTabPage(tabPage.Name, tabPage.Text) { OriginalTabPage = tabPage };
                page.AddControls(tabPage.Controls);
                result.AddTab(page);
            }
            converted.Remove(tabControl);
            converted.Add(tabControl, result);
            if (tabControl.SelectedIndex >= 0 && tabControl.SelectedIndex < result.TabPages.Count)
                result.SwitchToTab(result.TabPages[tabControl.SelectedIndex]);
            return result;
        }

        public BetterTabPage GetTabPage(TabPage originalTabPage) => TabPages.FirstOrDefault(p => p.OriginalTabPage == originalTabPage);

        public void AddTabPage(BetterTabPage page) => AddTab(page);

        public void InsertTabPage(int index, BetterTabPage page) => AddTab(page, index);

        /// <summary>Adds a page; its controls wait in a stash until the page is shown.</summary>
        public void AddTab(BetterTabPage page, int index = -1)
        {
            page.Owner = this;
            TabPages.Insert(index < 0 || index > TabPages.Count ? TabPages.Count : index, page);
            stashes[page] = new ControlStash(page.Controls, new Rectangle(Point.Empty, Body.ClientSize));
            Controls.Add(stashes[page]);
            if (activeTab == null)
                SwitchToTab(page);
            UpdateLayout();
        }

        /// <summary>Shows the page's controls in the body and stashes those of the page shown before.</summary>
        public void SwitchToTab(BetterTabPage page)
        {
            if (page == null || page == activeTab || !page.Enabled)
                return;
            Body.SuspendLayout();
            if (activeTab != null)
            {
                var stash = stashes[activeTab];
                foreach (var control in activeTab.Controls)
                    stash.Controls.Add(control);
            }
            activeTab = page;
            foreach (var control in page.Controls)
                Body.Controls.Add(control);
            Body.ResumeLayout();
            if (page.OriginalTabPage?.Parent is TabControl original && original.TabPages.Contains(page.OriginalTabPage))
                original.SelectedTab = page.OriginalTabPage;
            Invalidate();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Places the tab headers one after the other along the strip.</summary>
        public void UpdateLayout()
        {
            using var g = CreateGraphics();
            int offset = 0;
            foreach (var page in TabPages.Where(p => p.Visible))
            {
                var size = TextRenderer.MeasureText(g, page.Text ?? "", page == activeTab && ActiveTabFont != null ? ActiveTabFont : Font);
                int iconSize = ShowIcons && page.Icon != null ? TabHeaderSize - 12 : 0;
                page.TabBounds = tabsPosition == TabsPosition.Top
                    ? new Rectangle(offset, 0, size.Width + 16 + (iconSize > 0 ? iconSize + 4 : 0), TabHeaderSize)
                    : new Rectangle(0, offset, Math.Max(TabHeaderSize, Padding.Left), TabHeaderSize);
                page.IconBounds = iconSize > 0 ? new Rectangle(page.TabBounds.X + 6, page.TabBounds.Y + 6, iconSize, iconSize) : Rectangle.Empty;
                page.CaptionBounds = iconSize > 0 ? Rectangle.FromLTRB(page.IconBounds.Right + 2, page.TabBounds.Top, page.TabBounds.Right, page.TabBounds.Bottom) : page.TabBounds;
                offset += tabsPosition == TabsPosition.Top ? page.TabBounds.Width : page.TabBounds.Height;
            }
            Invalidate();
        }

#if MONO
        /// <summary>Mono's Control lays its docked children out in the whole client area; the body leaves the tab strip (the padding) free.</summary>
        public override Rectangle DisplayRectangle => new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
#endif

        private void UpdatePadding() =>
            Padding = tabsPosition == TabsPosition.Top ? new Padding(0, TabHeaderSize, 0, 0) : new Padding(120, 0, 0, 0);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var style = ApplicationRenderer.BasicStyle;
            var accent = UseAccentColorForActiveTabs ? ApplicationRenderer.GetAccentColor() : SystemColors.Highlight;
            var alignment = TabCaptionAlignment switch
            {
                StringAlignment.Near => TextFormatFlags.Left,
                StringAlignment.Far => TextFormatFlags.Right,
                _ => TextFormatFlags.HorizontalCenter,
            };
            foreach (var page in TabPages.Where(p => p.Visible))
            {
                bool active = page == activeTab;
                if (active)
                {
                    using var activeBrush = new SolidBrush(UseAccentColorForActiveTabs ? accent : SystemColors.Window);
                    e.Graphics.FillRectangle(activeBrush, page.TabBounds);
                }
                else if (DrawInactiveTabBackground)
                    e.Graphics.FillRectangle(SystemBrushes.Control, page.TabBounds);
                if (DrawTabBorders)
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, page.TabBounds.X, page.TabBounds.Y, page.TabBounds.Width - 1, page.TabBounds.Height - 1);
                if (DrawTabUnderline && active)
                {
                    using var underline = new Pen(accent, 2);
                    e.Graphics.DrawLine(underline, page.TabBounds.Left, page.TabBounds.Bottom - 1, page.TabBounds.Right, page.TabBounds.Bottom - 1);
                }
                if (ShowIcons && page.Icon != null && !page.IconBounds.IsEmpty)
                    page.Icon.Draw(e.Graphics, page.IconBounds, (int)e.Graphics.DpiX);
                TextRenderer.DrawText(e.Graphics, page.Text, active && ActiveTabFont != null ? ActiveTabFont : Font, page.CaptionBounds,
                    page.Enabled ? style.WindowForeColor : SystemColors.GrayText, alignment | TextFormatFlags.VerticalCenter);
            }
            if (DrawBodyOutline)
                e.Graphics.DrawRectangle(SystemPens.ControlDark, Body.Bounds.X, Body.Bounds.Y, Body.Bounds.Width - 1, Body.Bounds.Height - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SwitchToTab(TabPages.FirstOrDefault(p => p.Visible && p.TabBounds.Contains(e.Location)));
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateLayout();
        }
    }
}
