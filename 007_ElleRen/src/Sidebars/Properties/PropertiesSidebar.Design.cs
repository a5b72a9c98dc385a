/*
 * Implements a sidebar that shows and edits the current element. A summary panel with name, ID and
 * position/size boxes sits above one of three views: the element property page, the stereotypes
 * control or the tagged values control. Toolbar buttons switch between the views. Layout is done
 * by hand: LayoutSummary sizes the summary panel and the active view, decides whether the custom
 * vertical scrollbar is needed, and UpdateScrollPositions shifts the content under the toolbar by
 * the scroll value. EditProperties and BindProperties fill the controls from the stored element,
 * deferring the work while there is no parent form. Edits are committed on Validated by executing
 * commands through the main form's application processor against its current context selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Dialogs.Properties;
using ElleRen.Dialogs.Properties.ModelPart;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;

namespace ElleRen.Sidebars.Properties
{
    /// <summary>
    /// Sidebar control that keeps its own scroll offset instead of using AutoScroll, which
    /// InitializeComponent turns off.
    /// </summary>
    public class PropertiesSidebar : BaseSidebar, ILocalizable, IThemable, IGlobalScrollable
    {
        /// <summary>
        /// Element being shown. It is stored even while there is no parent form, so BindProperties
        /// or OnVisibleChanged can apply it later.
        /// </summary>
        private ElleRen.Core.Projecting.IConcreteDiagramElement? propertiesDiagramElement;
        /// <summary>
        /// Model element being shown. It is null whenever the sidebar is cleared, and the tagged
        /// value and stereotype change handlers then do nothing.
        /// </summary>
        private ElleRen.Core.Projecting.IModelElement? propertiesModelElement;
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;

        private GarreTix.Controls.BetterToolbars.Model.Item showPropertiesDialogButton;
        private GarreTix.Controls.BetterToolbars.Model.Item propertiesButton;
        private GarreTix.Controls.BetterToolbars.Model.Item taggedValuesButton;
        private GarreTix.Controls.BetterToolbars.Model.Item stereotypesButton;
        /// <summary>
        /// Re-entrancy guard for LayoutSummary. Setting panel and page widths can raise
        /// SizeChanged, which calls LayoutSummary again.
        /// </summary>
        private bool arrangingSummary;

        private Label heightLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox heightTextBox;
        private Label widthLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox widthTextBox;
        private Label yLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox yTextBox;
        private Label xLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox xTextBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox customIdTextBox;
        private Label idLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameText;
        private Label nameLabel;
        private ElleRen.Dialogs.Properties.ModelPart.ElementPropertyPage elementPropertyPage;
        private Panel panel;
        private ElleRen.Dialogs.Properties.TaggedValuesControl taggedValuesControl;
        private ElleRen.Dialogs.Properties.StereotypesControl stereotypesControl;
        /// <summary>
        /// Parallel to tabs: the button at index i selects the control at the same index. Both
        /// lists are filled together in InitializeTabs.
        /// </summary>
        private System.Collections.Generic.List<GarreTix.Controls.BetterToolbars.Model.Item> switchButtons = new System.Collections.Generic.List<GarreTix.Controls.BetterToolbars.Model.Item>();
        private List<Control> tabs = new List<Control>();
        /// <summary>
        /// Single scrollbar shared by the summary panel and the property page. It scrolls both by
        /// moving their Location rather than by scrolling a container.
        /// </summary>
        private readonly ThemedVScrollBar verticalScrollBar = new ThemedVScrollBar { Visible = false, TabStop = false };
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// Construction order matters: controls are created first, then rewired for manual layout,
        /// then themed, localized, and finally given the toolbar and tab lists.
        /// </summary>
        public PropertiesSidebar()
        {
            InitializeComponent();
            panel.Paint += PaintSummary;
            // InitializeComponent docks these controls Top or Fill. Setting Dock to None hands
            // their bounds to LayoutSummary and UpdateScrollPositions.
            panel.Dock = DockStyle.None;
            elementPropertyPage.Dock = DockStyle.None;
            elementPropertyPage.AutoScroll = false;
            taggedValuesControl.Dock = DockStyle.None;
            stereotypesControl.Dock = DockStyle.None;
            verticalScrollBar.ValueChanged += (_, _) => UpdateScrollPositions();
            Controls.Add(verticalScrollBar);
            // The page changes height when UpdateHeight runs after binding, and the scroll range
            // depends on that height.
            elementPropertyPage.SizeChanged += (_, _) => LayoutSummary();
            // The page reports a row's bounds in its own coordinates, and
            // ScrollElementPropertyIntoView converts them to content coordinates.
            elementPropertyPage.ScrollBoundsIntoView = ScrollElementPropertyIntoView;
            elementPropertyPage.MouseWheelScrolled += (_, e) => ProcessMouseWheel(e);
            RegisterScrollHover(panel);
            RegisterScrollHover(elementPropertyPage);
            // Only focusable summary children get the handler, so tabbing into a box scrolls it
            // back into view above the toolbar.
            foreach (Control child in panel.Controls)
            {
                if (child.CanSelect)
                    child.Enter += (_, _) => ScrollSummaryControlIntoView(child);
            }
            elementPropertyPage.UseInspectorSurface = true;
            elementPropertyPage.InspectorCustomEditorRequested += (_, _) => ShowProperties();
            elementPropertyPage.RowOffset = 8;
            elementPropertyPage.Padding = new Padding(10, 8, 10, 8);
            ((IThemable)elementPropertyPage).ApplyTheme();
            ApplyInspectorTheme();
            ApplyLocalization();
            // InitializeToolbar creates the button items that InitializeTabs then adds to
            // switchButtons. Calling them in the other order would put null items into the list.
            InitializeToolbar();
            InitializeTabs();
        }

        /// <summary>
        /// The index pairing built here is what SwitchToTab relies on, so the two Add calls for
        /// each tab must stay together and in the same order.
        /// </summary>
        private void InitializeTabs()
        {
            switchButtons.Add(propertiesButton);
            tabs.Add(elementPropertyPage);
            switchButtons.Add(stereotypesButton);
            tabs.Add(stereotypesControl);
            switchButtons.Add(taggedValuesButton);
            tabs.Add(taggedValuesControl);
        }

        private void InitializeToolbar()
        {
            mainToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            mainToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            // Uses the same form name and section as ApplyLocalization, so toolbar captions and
            // field labels come from one localizer section.
            mainToolbar.Localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Properties");
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            Controls.Add(mainToolbar);

            // Text-only button that opens the modal properties dialog through ShowProperties.
            showPropertiesDialogButton = mainToolbar.AddButton("ShowDialog",
                null,
                ShowPropertiesDialogButton_Click,
                true);
            showPropertiesDialogButton.ShowIcon = false;

            mainToolbar.AddSeparator();

            bool outline = ElleRen.Properties.Settings.Default.UseOutlineRibbonIcons;

            // When the outline-icon setting is on, the icon comes from WorkspaceCommandIcons by
            // key. If that lookup returns null, or the setting is off, the embedded SVG bytes are
            // used instead.
            AnyImage? ResolveIcon(string key, byte[] fallback)
            {
                AnyImage? icon = outline ? WorkspaceCommandIcons.Get(key) : null;
                if (icon == null)
                    icon = SvgIcon.FromBytes(fallback);
                return icon;
            }

            propertiesButton = mainToolbar.AddButton("Properties",
                ResolveIcon("Properties", ElleRen.Resources.Properties.Resources.ElementProperties),
                PropertiesButton_Click,
                false);
            // Only the properties view starts checked, which matches InitializeComponent creating
            // the stereotypes and tagged values controls with Visible false.
            propertiesButton.Checked = true;

            stereotypesButton = mainToolbar.AddButton("Stereotypes",
                ResolveIcon("Stereotypes", ElleRen.Resources.Properties.Resources.Stereotype),
                StereotypesButton_Click,
                false);
            stereotypesButton.Checked = false;

            taggedValuesButton = mainToolbar.AddButton("TaggedValues",
                ResolveIcon("TaggedValues", ElleRen.Resources.Properties.Resources.TaggedValuesList),
                TaggedValuesButton_Click,
                false);
            taggedValuesButton.Checked = false;

            // The toolbar is brought to front last so the summary panel, which gets a negative Y
            // when scrolled, slides underneath it instead of covering it.
            verticalScrollBar.BringToFront();
            mainToolbar.BringToFront();
        }

        private void StereotypesButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            SwitchToTab(stereotypesButton);
        }

        /// <summary>
        /// Checks the matching button and shows its control while hiding all others. A button not
        /// in switchButtons leaves every view hidden. Layout is redone because only the properties
        /// view uses the scrollbar and the coordinate rows.
        /// </summary>
        private void SwitchToTab(GarreTix.Controls.BetterToolbars.Model.Item button)
        {
            for (int i = 0; i < switchButtons.Count; i++)
            {
                bool active = button == switchButtons[i];
                switchButtons[i].Checked = active;
                tabs[i].Visible = active;
            }

            LayoutSummary();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutSummary();
        }

        /// <summary>
        /// Returning the current display location stops the base class from shifting the view when
        /// the property page gets focus. Scrolling to rows is handled by
        /// ScrollElementPropertyIntoView instead.
        /// </summary>
        protected override Point ScrollToControl(Control? activeControl)
        {
            if (activeControl == elementPropertyPage)
                return DisplayRectangle.Location;
            return base.ScrollToControl(activeControl);
        }

        /// <summary>
        /// Sizes the summary and the active view to the client area and sets up or hides the
        /// scrollbar. It ends with UpdateScrollPositions so child locations match the new scroll
        /// value.
        /// </summary>
        private void LayoutSummary()
        {
            if (panel == null || arrangingSummary) return;
            arrangingSummary = true;
            try
            {
                int toolbarHeight = mainToolbar?.Visible == true ? mainToolbar.Height : 0;
                int availableHeight = Math.Max(0, ClientSize.Height - toolbarHeight);
                int scrollbarWidth = ApplicationRenderer.Scale(14, this);
                // A missing button is treated as the properties view, which covers layouts that
                // run before InitializeToolbar has created it.
                bool isPropertiesTabActive = propertiesButton == null
                    || propertiesButton.Checked.GetValueOrDefault();
                // The first guess at content width uses whether the scrollbar is visible now,
                // reserving 14 scaled pixels for it if so.
                int panelWidth = Math.Max(1, ClientSize.Width - (isPropertiesTabActive && verticalScrollBar.Visible ? scrollbarWidth : 0));

                LayoutSummaryFields(panelWidth);
                if (isPropertiesTabActive)
                {
                    if (elementPropertyPage.Width != panelWidth)
                        elementPropertyPage.Width = panelWidth;

                    // Second pass: if scroll need changed after sizing, fields are laid out again
                    // at the corrected width. For example, with width 300, scrollbar hidden and
                    // content 500 tall in 400 available, the content is redone at 286 wide and
                    // heights are recomputed. There is one correction, not a loop.
                    int totalContentHeight = panel.Height + elementPropertyPage.Height;
                    bool needsScroll = availableHeight > 0 && totalContentHeight > availableHeight;
                    int contentWidth = Math.Max(1, ClientSize.Width - (needsScroll ? scrollbarWidth : 0));
                    if (contentWidth != panelWidth)
                    {
                        panelWidth = contentWidth;
                        LayoutSummaryFields(panelWidth);
                        if (elementPropertyPage.Width != panelWidth)
                            elementPropertyPage.Width = panelWidth;
                        totalContentHeight = panel.Height + elementPropertyPage.Height;
                        needsScroll = availableHeight > 0 && totalContentHeight > availableHeight;
                    }

                    if (needsScroll)
                    {
                        // The value is clamped to the hidden overflow. For example, content 500
                        // and available 400 keep the value in 0..100, so a shrinking page cannot
                        // leave the view past its end.
                        int maximum = Math.Max(0, totalContentHeight - availableHeight);
                        int currentValue = Math.Max(0, Math.Min(verticalScrollBar.Value, maximum));
                        verticalScrollBar.Bounds = new Rectangle(
                            ClientSize.Width - scrollbarWidth,
                            toolbarHeight,
                            scrollbarWidth,
                            availableHeight);
                        verticalScrollBar.Minimum = 0;
                        // Maximum is the full content height and LargeChange the visible height,
                        // so the thumb size reflects the visible fraction. Programmatic scrolling
                        // elsewhere clamps to Maximum minus LargeChange.
                        verticalScrollBar.Maximum = totalContentHeight;
                        verticalScrollBar.LargeChange = Math.Max(1, availableHeight);
                        verticalScrollBar.SmallChange = ApplicationRenderer.Scale(24, this);
                        verticalScrollBar.Value = currentValue;
                        verticalScrollBar.Visible = true;
                        verticalScrollBar.BringToFront();
                    }
                    else
                    {
                        // Resetting Value to 0 makes UpdateScrollPositions place the content
                        // unshifted. LeaveControl pairs with the EnterControl call from
                        // RegisterScrollHover.
                        verticalScrollBar.Visible = false;
                        verticalScrollBar.Value = 0;
                        verticalScrollBar.Maximum = 0;
                        GarreTix.Common.Gui.Scrollable.ScrollMessageFilter.Instance.LeaveControl(this);
                    }
                }
                else
                {
                    // The stereotypes and tagged values views never scroll with this scrollbar, so
                    // it is always hidden while one of them is active.
                    verticalScrollBar.Visible = false;
                    verticalScrollBar.Value = 0;
                    verticalScrollBar.Maximum = 0;
                    GarreTix.Common.Gui.Scrollable.ScrollMessageFilter.Instance.LeaveControl(this);
                    // These views fill the space below the summary panel, which is shorter here
                    // because LayoutSummaryFields hides the coordinate rows.
                    int contentTop = toolbarHeight + panel.Height;
                    Rectangle contentBounds = new Rectangle(0, contentTop, panelWidth, Math.Max(0, ClientSize.Height - contentTop));
                    stereotypesControl.Bounds = contentBounds;
                    taggedValuesControl.Bounds = contentBounds;
                }
                UpdateScrollPositions();
                mainToolbar?.BringToFront();
            }
            finally
            {
                arrangingSummary = false;
            }
        }

        /// <summary>
        /// Stacks name and ID rows, then the X/Y and width/height rows, and sets the panel height
        /// to fit. All spacing is DPI-scaled from 10 and 6 pixels.
        /// </summary>
        private void LayoutSummaryFields(int panelWidth)
        {
            if (panel.Width != panelWidth)
                panel.Width = panelWidth;

            int margin = ApplicationRenderer.Scale(10, this);
            int rowSpacing = ApplicationRenderer.Scale(6, this);
            // The label column is as wide as the widest label in the group plus one row gap, so
            // every editor in the group starts at the same X.
            int generalLabelWidth = Math.Max(nameLabel.PreferredWidth, idLabel.PreferredWidth) + rowSpacing;
            int coordinateLabelWidth = Math.Max(
                Math.Max(xLabel.PreferredWidth, yLabel.PreferredWidth),
                Math.Max(widthLabel.PreferredWidth, heightLabel.PreferredWidth)) + rowSpacing;
            int fieldWidth = Math.Max(1, panel.ClientSize.Width - margin * 2);
            int y = margin;

            LayoutSummaryField(nameLabel, nameText, margin, y, fieldWidth, generalLabelWidth);
            y += nameText.Height + rowSpacing;
            LayoutSummaryField(idLabel, customIdTextBox, margin, y, fieldWidth, generalLabelWidth);
            y += customIdTextBox.Height + rowSpacing;

            // Coordinates are shown only with the properties view. Elsewhere the panel shrinks to
            // the name and ID rows.
            bool showCoordinates = propertiesButton == null || propertiesButton.Checked.GetValueOrDefault();
            Control[] coordinateControls = [xLabel, xTextBox, yLabel, yTextBox, widthLabel, widthTextBox, heightLabel, heightTextBox];
            foreach (Control control in coordinateControls)
                control.Visible = showCoordinates;

            if (showCoordinates)
            {
                // Adds an extra gap between the name and ID rows and the coordinate rows.
                y += rowSpacing;
                int halfFieldWidth = (fieldWidth - rowSpacing) / 2;
                // Pairs go side by side only if each half leaves at least 48 scaled pixels for the
                // editor. At 100% scale with a 300-wide panel, fieldWidth is 280 and half is 137;
                // with a 52-pixel label column that leaves 85, so the pairs go side by side and
                // the second column starts at 153. At a width of 200, half is 87, only 35 is left,
                // and the pairs are stacked.
                bool sideBySide = halfFieldWidth - coordinateLabelWidth >= ApplicationRenderer.Scale(48, this);
                int columnWidth = sideBySide ? halfFieldWidth : fieldWidth;
                int secondColumnX = sideBySide ? margin + halfFieldWidth + rowSpacing : margin;

                LayoutSummaryField(xLabel, xTextBox, margin, y, columnWidth, coordinateLabelWidth);
                // When stacked, Y moves down between the two fields of a pair. Side by side, both
                // share a row and Y advances once by the taller box.
                if (!sideBySide) y += xTextBox.Height + rowSpacing;
                LayoutSummaryField(yLabel, yTextBox, secondColumnX, y, columnWidth, coordinateLabelWidth);
                y += Math.Max(xTextBox.Height, yTextBox.Height) + rowSpacing;

                LayoutSummaryField(widthLabel, widthTextBox, margin, y, columnWidth, coordinateLabelWidth);
                if (!sideBySide) y += widthTextBox.Height + rowSpacing;
                LayoutSummaryField(heightLabel, heightTextBox, secondColumnX, y, columnWidth, coordinateLabelWidth);
                y += Math.Max(widthTextBox.Height, heightTextBox.Height) + rowSpacing;
            }

            // The last row added a trailing rowSpacing, which is swapped for the bottom margin.
            panel.Height = y + margin - rowSpacing;
        }

        /// <summary>
        /// Centers the label vertically against its editor. If the label is taller, it is
        /// top-aligned through the Max(0, …) term. The editor fills the rest of the width, with at
        /// least 1 pixel.
        /// </summary>
        private static void LayoutSummaryField(Label label, Control editor, int x, int y, int width, int labelWidth)
        {
            label.Location = new Point(x, y + Math.Max(0, (editor.Height - label.Height) / 2));
            editor.SetBounds(x + labelWidth, y, Math.Max(1, width - labelWidth), editor.Height);
        }

        /// <summary>
        /// Draws a one-pixel separator along the bottom edge of the summary panel in the theme's
        /// border color.
        /// </summary>
        private void PaintSummary(object? sender, PaintEventArgs e)
        {
            ApplicationStyle style = ApplicationRenderer.BasicStyle;
            using Pen borderPen = new Pen(style.PanelBorderColor);
            e.Graphics.DrawLine(borderPen, 0, panel.Height - 1, panel.Width, panel.Height - 1);
        }

        void GarreTix.Common.Gui.Rendering.IThemable.ApplyTheme()
        {
            ApplyInspectorTheme();
        }

        /// <summary>
        /// Colors the summary panel and scrollbar from the current basic style and repaints them.
        /// Both the constructor and IThemable.ApplyTheme call it.
        /// </summary>
        private void ApplyInspectorTheme()
        {
            ApplicationStyle style = ApplicationRenderer.BasicStyle;
            panel.BackColor = style.PanelTitleColor1;
            panel.ForeColor = style.PanelTitleForeColor;
            verticalScrollBar.BackColor = style.ScrollbarBackgroundColor;
            verticalScrollBar.Invalidate();
            panel.Invalidate();
        }

        /// <summary>
        /// Applies the scroll value by moving the children. With a 30-pixel toolbar, a 120-pixel
        /// panel and value 50, the panel goes to Y -20 and the page to Y 100.
        /// </summary>
        private void UpdateScrollPositions()
        {
            if (panel == null) return;
            int toolbarHeight = mainToolbar?.Visible == true ? mainToolbar.Height : 0;
            bool isPropertiesTabActive = propertiesButton == null
                || propertiesButton.Checked.GetValueOrDefault();
            // The offset is ignored on the other views, so they are never shifted even if a stale
            // value remains.
            int scrollOffset = isPropertiesTabActive && verticalScrollBar.Visible ? verticalScrollBar.Value : 0;
            panel.Location = new Point(0, toolbarHeight - scrollOffset);
            if (elementPropertyPage != null)
                elementPropertyPage.Location = new Point(0, toolbarHeight + panel.Height - scrollOffset);
            mainToolbar?.BringToFront();
        }

        /// <summary>
        /// Scrolls just enough to show a page row. Bounds are page-relative, and adding the panel
        /// height makes them content-relative. For example, with panel 120 and a row at 300 that is
        /// 21 tall, the row spans 420–441. With 250 visible and value 0, the value becomes 191,
        /// clamped to the scroll maximum.
        /// </summary>
        private void ScrollElementPropertyIntoView(Rectangle bounds)
        {
            if (!verticalScrollBar.Visible) return;
            int toolbarHeight = mainToolbar?.Visible == true ? mainToolbar.Height : 0;
            int availableHeight = Math.Max(1, ClientSize.Height - toolbarHeight);
            int childTop = panel.Height + bounds.Top;
            int childBottom = childTop + bounds.Height;
            int viewTop = verticalScrollBar.Value;
            int maximum = Math.Max(0, verticalScrollBar.Maximum - verticalScrollBar.LargeChange);
            if (childTop < viewTop)
                verticalScrollBar.Value = Math.Max(0, Math.Min(maximum, childTop));
            else if (childBottom > viewTop + availableHeight)
                verticalScrollBar.Value = Math.Max(0, Math.Min(maximum, childBottom - availableHeight));
        }

        /// <summary>
        /// Only scrolls upward, down to 8 scaled pixels above the control's top inside the panel.
        /// Summary controls sit at the top of the content, so they are reached by reducing the
        /// scroll value.
        /// </summary>
        private void ScrollSummaryControlIntoView(Control control)
        {
            if (!verticalScrollBar.Visible || control == null) return;
            int reveal = ApplicationRenderer.Scale(8, this);
            int scrollTop = Math.Max(0, control.Top - reveal);
            if (scrollTop < verticalScrollBar.Value)
                verticalScrollBar.Value = scrollTop;
        }

        /// <summary>
        /// Registers this sidebar with the shared scroll filter while the mouse is over a
        /// scrollable child and the scrollbar is shown.
        /// </summary>
        private void RegisterScrollHover(Control control)
        {
            control.MouseEnter += (_, _) =>
            {
                if (verticalScrollBar.Visible)
                    GarreTix.Common.Gui.Scrollable.ScrollMessageFilter.Instance.EnterControl(this);
            };
            control.MouseLeave += (_, _) =>
            {
                // MouseLeave also fires when the pointer moves onto a child, so the sidebar is
                // released only if the cursor has left its client area or its handle does not
                // exist.
                if (!IsHandleCreated || !ClientRectangle.Contains(PointToClient(Cursor.Position)))
                    GarreTix.Common.Gui.Scrollable.ScrollMessageFilter.Instance.LeaveControl(this);
            };
        }

        /// <summary>
        /// Public so the property page can forward its wheel events through MouseWheelScrolled.
        /// Each event moves one fixed step whatever the delta size: SmallChange times 3, at least
        /// 16, which is 72 pixels at 100% scale. A negative delta scrolls down.
        /// </summary>
        public void ProcessMouseWheel(MouseEventArgs e)
        {
            if (!verticalScrollBar.Visible || e.Delta == 0) return;
            int maximum = Math.Max(0, verticalScrollBar.Maximum - verticalScrollBar.LargeChange);
            int smallChange = Math.Max(16, verticalScrollBar.SmallChange * 3);
            int delta = e.Delta < 0 ? smallChange : -smallChange;
            verticalScrollBar.Value = Math.Max(0, Math.Min(maximum, verticalScrollBar.Value + delta));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (verticalScrollBar.Visible)
                ProcessMouseWheel(e);
            else
                base.OnMouseWheel(e);
        }


        private void TaggedValuesButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            SwitchToTab(taggedValuesButton);
        }

        private void PropertiesButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            SwitchToTab(propertiesButton);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
        }


        private void ShowPropertiesDialogButton_Click(object? sender, EventArgs e)
        {
            ShowProperties();
        }

        /// <summary>
        /// Opens the modal properties dialog for the model element of the processor's context
        /// selection, not the stored propertiesModelElement. The active window is repainted only
        /// when the dialog closes with OK.
        /// </summary>
        private void ShowProperties()
        {
            if (MainForm == null || MainForm.ApplicationProcessor == null)
                return;
            if (MainForm.ApplicationProcessor.ContextSelection == null)
                return;

            elementPropertyPage.AutoScroll = false;

            IModelElement modelElement = MainForm.ApplicationProcessor.ContextSelection.ModelElement;
            if (modelElement != null)
            {
                using (ItemPropertiesForm propertiesForm = new ItemPropertiesForm(Project, modelElement))
                {
                    propertiesForm.Owner = ParentForm;
                    propertiesForm.ShowDialog();
                    if (propertiesForm.DialogResult == DialogResult.OK)
                    {
                        MainForm.InvalidateActiveWindow(true);
                    }
                }
            }
        }


        /// <summary>
        /// Creates the child controls with initial sizes and positions that LayoutSummary later
        /// replaces. It wires each text box's KeyDown to Enter-key navigation and its Validated
        /// event to the matching setter, and connects the change events of the page, tagged values
        /// and stereotypes controls.
        /// </summary>
        private void InitializeComponent()
        {
            heightLabel = new Label();
            heightTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            widthLabel = new Label();
            widthTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            yLabel = new Label();
            yTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            xLabel = new Label();
            xTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            customIdTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            idLabel = new Label();
            nameText = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            nameLabel = new Label();
            elementPropertyPage = new ElleRen.Dialogs.Properties.ModelPart.ElementPropertyPage();
            panel = new Panel();
            taggedValuesControl = new ElleRen.Dialogs.Properties.TaggedValuesControl();
            stereotypesControl = new ElleRen.Dialogs.Properties.StereotypesControl();
            panel.SuspendLayout();
            SuspendLayout();
            //
            // heightLabel
            //
            heightLabel.AutoSize = true;
            heightLabel.Location = new Point(185, 82);
            heightLabel.Name = "heightLabel";
            heightLabel.Size = new Size(46, 15);
            heightLabel.TabIndex = 10;
            heightLabel.Text = "Height:";
            //
            // heightTextBox
            //
            heightTextBox.AcceptsReturn = true;
            heightTextBox.AcceptsTab = false;
            heightTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            heightTextBox.AutoCompleteMode = AutoCompleteMode.None;
            heightTextBox.AutoCompleteSource = AutoCompleteSource.None;
            heightTextBox.AutoHeight = true;
            heightTextBox.BackColor = SystemColors.Window;
            heightTextBox.BorderColor = SystemColors.WindowFrame;
            heightTextBox.CharacterCasing = CharacterCasing.Normal;
            heightTextBox.Location = new Point(245, 79);
            heightTextBox.Margin = new Padding(3, 1, 3, 1);
            heightTextBox.MaximumSize = new Size(92, 1000);
            heightTextBox.MaxLength = 32767;
            heightTextBox.MinimumSize = new Size(40, 0);
            heightTextBox.Modified = false;
            heightTextBox.Multiline = false;
            heightTextBox.Name = "heightTextBox";
            heightTextBox.PasswordChar = '\0';
            heightTextBox.ReadOnly = false;
            heightTextBox.ScrollBars = ScrollBars.None;
            heightTextBox.SelectedText = "";
            heightTextBox.SelectionLength = 0;
            heightTextBox.SelectionStart = 0;
            heightTextBox.ShowBorder = true;
            heightTextBox.Size = new Size(90, 22);
            heightTextBox.TabIndex = 11;
            heightTextBox.TextAlign = HorizontalAlignment.Left;
            heightTextBox.UseDefaultTheme = true;
            heightTextBox.UseSystemPasswordChar = false;
            heightTextBox.UseSystemTheme = true;
            heightTextBox.WaterMarkText = "";
            heightTextBox.WordWrap = true;
            heightTextBox.KeyDown += HeightTextBox_KeyDown;
            heightTextBox.Validated += HeightTextBox_Validated;
            //
            // widthLabel
            //
            widthLabel.AutoSize = true;
            widthLabel.Location = new Point(5, 82);
            widthLabel.Name = "widthLabel";
            widthLabel.Size = new Size(42, 15);
            widthLabel.TabIndex = 8;
            widthLabel.Text = "Width:";
            //
            // widthTextBox
            //
            widthTextBox.AcceptsReturn = true;
            widthTextBox.AcceptsTab = false;
            widthTextBox.AutoCompleteMode = AutoCompleteMode.None;
            widthTextBox.AutoCompleteSource = AutoCompleteSource.None;
            widthTextBox.AutoHeight = true;
            widthTextBox.BackColor = SystemColors.Window;
            widthTextBox.BorderColor = SystemColors.WindowFrame;
            widthTextBox.CharacterCasing = CharacterCasing.Normal;
            widthTextBox.Location = new Point(67, 79);
            widthTextBox.Margin = new Padding(3, 1, 3, 1);
            widthTextBox.MaxLength = 32767;
            widthTextBox.Modified = false;
            widthTextBox.Multiline = false;
            widthTextBox.Name = "widthTextBox";
            widthTextBox.PasswordChar = '\0';
            widthTextBox.ReadOnly = false;
            widthTextBox.ScrollBars = ScrollBars.None;
            widthTextBox.SelectedText = "";
            widthTextBox.SelectionLength = 0;
            widthTextBox.SelectionStart = 0;
            widthTextBox.ShowBorder = true;
            widthTextBox.Size = new Size(95, 22);
            widthTextBox.TabIndex = 9;
            widthTextBox.TextAlign = HorizontalAlignment.Left;
            widthTextBox.UseDefaultTheme = true;
            widthTextBox.UseSystemPasswordChar = false;
            widthTextBox.UseSystemTheme = true;
            widthTextBox.WaterMarkText = "";
            widthTextBox.WordWrap = true;
            widthTextBox.KeyDown += WidthTextBox_KeyDown;
            widthTextBox.Validated += WidthTextBox_Validated;
            //
            // yLabel
            //
            yLabel.AutoSize = true;
            yLabel.Location = new Point(185, 58);
            yLabel.Name = "yLabel";
            yLabel.Size = new Size(17, 15);
            yLabel.TabIndex = 6;
            yLabel.Text = "Y:";
            //
            // yTextBox
            //
            yTextBox.AcceptsReturn = true;
            yTextBox.AcceptsTab = false;
            yTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            yTextBox.AutoCompleteMode = AutoCompleteMode.None;
            yTextBox.AutoCompleteSource = AutoCompleteSource.None;
            yTextBox.AutoHeight = true;
            yTextBox.BackColor = SystemColors.Window;
            yTextBox.BorderColor = SystemColors.WindowFrame;
            yTextBox.CharacterCasing = CharacterCasing.Normal;
            yTextBox.Location = new Point(245, 55);
            yTextBox.Margin = new Padding(3, 1, 3, 1);
            yTextBox.MaximumSize = new Size(92, 1000);
            yTextBox.MaxLength = 32767;
            yTextBox.MinimumSize = new Size(40, 0);
            yTextBox.Modified = false;
            yTextBox.Multiline = false;
            yTextBox.Name = "yTextBox";
            yTextBox.PasswordChar = '\0';
            yTextBox.ReadOnly = false;
            yTextBox.ScrollBars = ScrollBars.None;
            yTextBox.SelectedText = "";
            yTextBox.SelectionLength = 0;
            yTextBox.SelectionStart = 0;
            yTextBox.ShowBorder = true;
            yTextBox.Size = new Size(90, 22);
            yTextBox.TabIndex = 7;
            yTextBox.TextAlign = HorizontalAlignment.Left;
            yTextBox.UseDefaultTheme = true;
            yTextBox.UseSystemPasswordChar = false;
            yTextBox.UseSystemTheme = true;
            yTextBox.WaterMarkText = "";
            yTextBox.WordWrap = true;
            yTextBox.KeyDown += YTextBox_KeyDown;
            yTextBox.Validated += YTextBox_Validated;
            //
            // xLabel
            //
            xLabel.AutoSize = true;
            xLabel.Location = new Point(5, 58);
            xLabel.Name = "xLabel";
            xLabel.Size = new Size(17, 15);
            xLabel.TabIndex = 4;
            xLabel.Text = "X:";
            //
            // xTextBox
            //
            xTextBox.AcceptsReturn = true;
            xTextBox.AcceptsTab = false;
            xTextBox.AutoCompleteMode = AutoCompleteMode.None;
            xTextBox.AutoCompleteSource = AutoCompleteSource.None;
            xTextBox.AutoHeight = true;
            xTextBox.BackColor = SystemColors.Window;
            xTextBox.BorderColor = SystemColors.WindowFrame;
            xTextBox.CharacterCasing = CharacterCasing.Normal;
            xTextBox.Location = new Point(67, 55);
            xTextBox.Margin = new Padding(3, 1, 3, 1);
            xTextBox.MaxLength = 32767;
            xTextBox.Modified = false;
            xTextBox.Multiline = false;
            xTextBox.Name = "xTextBox";
            xTextBox.PasswordChar = '\0';
            xTextBox.ReadOnly = false;
            xTextBox.ScrollBars = ScrollBars.None;
            xTextBox.SelectedText = "";
            xTextBox.SelectionLength = 0;
            xTextBox.SelectionStart = 0;
            xTextBox.ShowBorder = true;
            xTextBox.Size = new Size(95, 22);
            xTextBox.TabIndex = 5;
            xTextBox.TextAlign = HorizontalAlignment.Left;
            xTextBox.UseDefaultTheme = true;
            xTextBox.UseSystemPasswordChar = false;
            xTextBox.UseSystemTheme = true;
            xTextBox.WaterMarkText = "";
            xTextBox.WordWrap = true;
            xTextBox.KeyDown += XTextBox_KeyDown;
            xTextBox.Validated += XTextBox_Validated;
            //
            // customIdTextBox
            //
            customIdTextBox.AcceptsReturn = true;
            customIdTextBox.AcceptsTab = false;
            customIdTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            customIdTextBox.AutoCompleteMode = AutoCompleteMode.None;
            customIdTextBox.AutoCompleteSource = AutoCompleteSource.None;
            customIdTextBox.AutoHeight = true;
            customIdTextBox.BackColor = SystemColors.Window;
            customIdTextBox.BorderColor = SystemColors.WindowFrame;
            customIdTextBox.CharacterCasing = CharacterCasing.Normal;
            customIdTextBox.Location = new Point(67, 27);
            customIdTextBox.Margin = new Padding(3, 1, 3, 1);
            customIdTextBox.MaxLength = 32767;
            customIdTextBox.Modified = false;
            customIdTextBox.Multiline = false;
            customIdTextBox.Name = "customIdTextBox";
            customIdTextBox.PasswordChar = '\0';
            customIdTextBox.ReadOnly = false;
            customIdTextBox.ScrollBars = ScrollBars.None;
            customIdTextBox.SelectedText = "";
            customIdTextBox.SelectionLength = 0;
            customIdTextBox.SelectionStart = 0;
            customIdTextBox.ShowBorder = true;
            customIdTextBox.Size = new Size(268, 22);
            customIdTextBox.TabIndex = 3;
            customIdTextBox.TextAlign = HorizontalAlignment.Left;
            customIdTextBox.UseDefaultTheme = true;
            customIdTextBox.UseSystemPasswordChar = false;
            customIdTextBox.UseSystemTheme = true;
            customIdTextBox.WaterMarkText = "";
            customIdTextBox.WordWrap = true;
            customIdTextBox.KeyDown += CustomIdTextBox_KeyDown;
            customIdTextBox.Validated += CustomIdTextBox_Validated;
            //
            // idLabel
            //
            idLabel.AutoSize = true;
            idLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            idLabel.Location = new Point(5, 30);
            idLabel.Name = "idLabel";
            idLabel.Size = new Size(24, 13);
            idLabel.TabIndex = 2;
            idLabel.Text = "ID:";
            //
            // nameText
            //
            nameText.AcceptsReturn = true;
            nameText.AcceptsTab = false;
            nameText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            nameText.AutoCompleteMode = AutoCompleteMode.None;
            nameText.AutoCompleteSource = AutoCompleteSource.None;
            nameText.AutoHeight = true;
            nameText.BackColor = SystemColors.Window;
            nameText.BorderColor = SystemColors.WindowFrame;
            nameText.CharacterCasing = CharacterCasing.Normal;
            nameText.Location = new Point(67, 3);
            nameText.Margin = new Padding(3, 1, 3, 1);
            nameText.MaxLength = 32767;
            nameText.Modified = false;
            nameText.Multiline = false;
            nameText.Name = "nameText";
            nameText.PasswordChar = '\0';
            nameText.ReadOnly = false;
            nameText.ScrollBars = ScrollBars.None;
            nameText.SelectedText = "";
            nameText.SelectionLength = 0;
            nameText.SelectionStart = 0;
            nameText.ShowBorder = true;
            nameText.Size = new Size(268, 22);
            nameText.TabIndex = 1;
            nameText.TextAlign = HorizontalAlignment.Left;
            nameText.UseDefaultTheme = true;
            nameText.UseSystemPasswordChar = false;
            nameText.UseSystemTheme = true;
            nameText.WaterMarkText = "";
            nameText.WordWrap = true;
            nameText.KeyDown += NameText_KeyDown;
            nameText.Validated += NameText_Validated;
            //
            // nameLabel
            //
            nameLabel.AutoSize = true;
            nameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            nameLabel.Location = new Point(5, 6);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new Size(43, 13);
            nameLabel.TabIndex = 0;
            nameLabel.Text = "Name:";
            //
            // elementPropertyPage
            //
            elementPropertyPage.AutoHeight = false;
            elementPropertyPage.AutoScroll = false;
            elementPropertyPage.Dock = DockStyle.Top;
            elementPropertyPage.FieldHeight = 21;
            elementPropertyPage.IncludeFieldsWithCustomEditor = true;
            elementPropertyPage.LevelOffset = 20;
            elementPropertyPage.Location = new Point(0, 111);
            elementPropertyPage.MinimumLabelWidth = 0;
            elementPropertyPage.ModelElement = null;
            elementPropertyPage.Name = "elementPropertyPage";
            elementPropertyPage.Padding = new Padding(4);
            elementPropertyPage.RowOffset = 4;
            elementPropertyPage.Size = new Size(338, 18);
            elementPropertyPage.SuppressLayoutUpdate = true;
            elementPropertyPage.TabIndex = 1;
            elementPropertyPage.ValueChanged += ElementPropertyPage_ValueChanged;
            //
            // panel (summary: Name, ID, X, Y, W, H)
            //
            panel.Controls.Add(customIdTextBox);
            panel.Controls.Add(nameText);
            panel.Controls.Add(idLabel);
            panel.Controls.Add(heightLabel);
            panel.Controls.Add(xTextBox);
            panel.Controls.Add(heightTextBox);
            panel.Controls.Add(xLabel);
            panel.Controls.Add(widthLabel);
            panel.Controls.Add(yTextBox);
            panel.Controls.Add(widthTextBox);
            panel.Controls.Add(yLabel);
            panel.Controls.Add(nameLabel);
            panel.Dock = DockStyle.Top;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Size = new Size(338, 111);
            panel.TabIndex = 0;
            //
            // taggedValuesControl
            //
            taggedValuesControl.Dock = DockStyle.Fill;
            taggedValuesControl.Location = new Point(0, 129);
            taggedValuesControl.Name = "taggedValuesControl";
            taggedValuesControl.Project = null;
            taggedValuesControl.Size = new Size(338, 171);
            taggedValuesControl.TabIndex = 2;
            taggedValuesControl.Visible = false;
            taggedValuesControl.TaggedValuesChanged += TaggedValuesControl_TaggedValuesChanged;
            //
            // stereotypesControl
            //
            stereotypesControl.Dock = DockStyle.Fill;
            stereotypesControl.EditedItem = null;
            stereotypesControl.Location = new Point(0, 129);
            stereotypesControl.Name = "stereotypesControl";
            stereotypesControl.Padding = new Padding(4);
            stereotypesControl.Size = new Size(338, 171);
            stereotypesControl.TabIndex = 3;
            stereotypesControl.Visible = false;
            stereotypesControl.StereotypesChanged += StereotypesControl_StereotypesChanged;
            //
            // PropertiesSidebar
            //
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = false;
            Controls.Add(stereotypesControl);
            Controls.Add(taggedValuesControl);
            Controls.Add(elementPropertyPage);
            Controls.Add(panel);
            Name = "PropertiesSidebar";
            Size = new Size(338, 300);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void GarreTix.Common.Gui.Rendering.IThemable.Invalidate()
        {
            Invalidate();
        }


        /// <summary>
        /// Applies localized label texts from the "Properties" section and returns the localizer so
        /// a caller can localize more with it.
        /// </summary>
        public GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
        {
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Properties");
            localizer.Localize("ID", idLabel);
            localizer.Localize("Name", nameLabel);
            localizer.Localize("X", xLabel);
            localizer.Localize("Y", yLabel);
            localizer.Localize("Width", widthLabel);
            localizer.Localize("Height", heightLabel);
            return localizer;
        }

        /// <summary>
        /// Form name under which the localizer looks up this sidebar's strings. The toolbar
        /// localizer uses the same name.
        /// </summary>
        public string LocalizedFormName
        {
            get
            {
                return "MainForm";
            }
        }


        /// <summary>
        /// Binds a diagram element and its model element. Without a parent form it only stores them
        /// for a later BindProperties. A null element, or one without a model element, clears the
        /// sidebar.
        /// </summary>
        public void EditProperties(IConcreteDiagramElement diagramElement)
        {
            try
            {
                if (ParentForm == null)
                {
                    propertiesDiagramElement = diagramElement;
                    propertiesModelElement = diagramElement?.ModelElement;
                    return;
                }

                if (diagramElement?.ModelElement != default)
                {
                    propertiesDiagramElement = diagramElement;
                    propertiesModelElement = diagramElement.ModelElement;
                    // Name comes from the diagram element here, while BindProperties takes it from
                    // the model element.
                    customIdTextBox.Text = diagramElement.ModelElement.CustomID;
                    nameText.Text = diagramElement.Name;
                    xTextBox.Text = diagramElement.Bounds.X.ToString();
                    yTextBox.Text = diagramElement.Bounds.Y.ToString();
                    widthTextBox.Text = diagramElement.Bounds.Width.ToString();
                    heightTextBox.Text = diagramElement.Bounds.Height.ToString();
                    xTextBox.Enabled = true;
                    yTextBox.Enabled = true;
                    widthTextBox.Enabled = true;
                    heightTextBox.Enabled = true;
                    elementPropertyPage.AutoHeight = true;
                    elementPropertyPage.DiagramElement = diagramElement;
                    // Layout updates stay suppressed until an element is bound, so the page can
                    // grow to its rows when UpdateHeight runs.
                    elementPropertyPage.SuppressLayoutUpdate = false;
                    elementPropertyPage.UpdateHeight();
                    taggedValuesControl.Enabled = true;
                    taggedValuesControl.TaggedValues = propertiesModelElement.TaggedValues.ToList();
                    stereotypesControl.Enabled = true;
                    // The stereotypes view edits the diagram element on this path, while
                    // BindProperties passes the model element.
                    stereotypesControl.EditedItem = diagramElement;
                    LayoutSummary();
                    Invalidate();
                }
                else
                {
                    ClearProperties();
                }
            }
            finally
            {
                // Runs on every path, including the deferred and cleared ones. The stereotypes
                // button is shown only when the stored model element has stereotypes. If that view
                // was selected, the sidebar falls back to the properties view.
                stereotypesButton.Available = propertiesModelElement?.HasStereotypes ?? false;
                if (stereotypesButton.IsChecked)
                    SwitchToTab(propertiesButton);
            }
        }

        public void EditProperties(IModelElement modelElement)
        {
            // Store deferred data when form is not yet valid
            if (ParentForm == null)
            {
                propertiesDiagramElement = null;
                propertiesModelElement = modelElement;
                return;
            }
            // No diagram element goes with a bare model element, so BindProperties disables and
            // blanks the coordinate boxes.
            propertiesDiagramElement = null;
            propertiesModelElement = modelElement;
            BindProperties();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (ParentForm != null && elementPropertyPage.ModelElement != propertiesModelElement)
            {
                // Properties edited while hidden; refresh the page when the panel becomes visible
                BindProperties();
            }
        }

        /// <summary>
        /// Fills every control from the stored elements, or clears them when no model element is
        /// stored. The coordinate boxes are enabled only when a diagram element is stored as well.
        /// </summary>
        private void BindProperties()
        {
            if (propertiesModelElement != null)
            {
                customIdTextBox.Text = propertiesModelElement.CustomID;
                nameText.Text = propertiesModelElement.Name;

                bool hasDiagramElement = propertiesDiagramElement != null;
                xTextBox.Enabled = hasDiagramElement;
                yTextBox.Enabled = hasDiagramElement;
                widthTextBox.Enabled = hasDiagramElement;
                heightTextBox.Enabled = hasDiagramElement;

                if (hasDiagramElement)
                {
                    xTextBox.Text = propertiesDiagramElement.Bounds.X.ToString();
                    yTextBox.Text = propertiesDiagramElement.Bounds.Y.ToString();
                    widthTextBox.Text = propertiesDiagramElement.Bounds.Width.ToString();
                    heightTextBox.Text = propertiesDiagramElement.Bounds.Height.ToString();
                }
                else
                {
                    xTextBox.Text = "";
                    yTextBox.Text = "";
                    widthTextBox.Text = "";
                    heightTextBox.Text = "";
                }

                elementPropertyPage.AutoHeight = true;
                elementPropertyPage.DiagramElement = propertiesDiagramElement;
                elementPropertyPage.SuppressLayoutUpdate = false;
                elementPropertyPage.UpdateHeight();
                taggedValuesControl.Enabled = true;
                taggedValuesControl.TaggedValues = propertiesModelElement.TaggedValues.ToList();
                stereotypesControl.Enabled = true;
                stereotypesControl.EditedItem = propertiesModelElement;
                LayoutSummary();
                Invalidate();
            }
            else
            {
                ClearProperties();
            }
        }

        /// <summary>
        /// Turns the tagged value list in the control into one command and executes it on the
        /// context project.
        /// </summary>
        private void TaggedValuesControl_TaggedValuesChanged(object? sender, EventArgs e)
        {
            if (propertiesModelElement == null) return;

            GarreTix.Common.Commands.Command command = taggedValuesControl.GetTaggedValuesCommand(propertiesModelElement);
            MainForm.ApplicationProcessor.ContextProject.Execute(command);
        }

        private void CustomIdTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            EvaluateEditBoxKeys(sender, e);
        }

        /// <summary>
        /// Return moves focus to the next tab stop, wrapping at the end. Leaving the box raises
        /// Validated, which commits its value.
        /// </summary>
        private void EvaluateEditBoxKeys(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SelectNextControl((Control)sender, true, true, true, true);
        }

        private void CustomIdTextBox_Validated(object sender, EventArgs e)
        {
            SetCustomID();
        }

        /// <summary>
        /// The ID command acts on the processor's current context selection, and runs only when
        /// that selection has a model element.
        /// </summary>
        private void SetCustomID()
        {
            if (MainForm == null || MainForm.ApplicationProcessor == null)
                return;
            if (MainForm.ApplicationProcessor.ContextSelection == null)
                return;

            IModelElement modelElement = MainForm.ApplicationProcessor.ContextSelection.ModelElement;
            if (modelElement != null)
            {
                MainForm.ApplicationProcessor.Execute(
                    CommandCatalog.SetID,
                    new CommandArgument(customIdTextBox.Text));
                MainForm.InvalidateActiveWindow(false);
            }

        }

        private void NameText_KeyDown(object sender, KeyEventArgs e)
        {
            EvaluateEditBoxKeys(sender, e);
        }

        private void NameText_Validated(object sender, EventArgs e)
        {
            SetName();
        }

        private void SetName()
        {

            if (MainForm == null || MainForm.ApplicationProcessor == null)
                return;
            if (MainForm.ApplicationProcessor.ContextSelection == null)
                return;

            IModelElement modelElement = MainForm.ApplicationProcessor.ContextSelection.ModelElement;
            if (modelElement != null)
            {
                MainForm.ApplicationProcessor.Execute(
                    CommandCatalog.SetName,
                    new CommandArgument(nameText.Text));
                MainForm.InvalidateActiveWindow(false);
            }
        }


        private void VisibilityComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            EvaluateEditBoxKeys(sender, e);
        }

        private void XTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            EvaluateEditBoxKeys(sender, e);
        }

        private void XTextBox_Validated(object sender, EventArgs e)
        {
            SetX();
        }

        /// <summary>
        /// Converts the X box to a command for the selected diagram element, passing the current X
        /// as ParseFloat's second argument and clamping the result with FixCoordinateNumber. Bounds
        /// are read back afterwards, so the box shows the value actually stored.
        /// </summary>
        private void SetX()
        {
            if (MainForm == null || MainForm.ApplicationProcessor == null)
                return;
            if (MainForm.ApplicationProcessor.ContextSelection == null)
                return;

            IConcreteDiagramElement diagramElement = MainForm.ApplicationProcessor.ContextSelection.Element;
            if (diagramElement != null)
            {
                System.Drawing.RectangleF bounds = diagramElement.Bounds;
                MainForm.ApplicationProcessor.Execute(
                    CommandCatalog.SetX,
                    new CommandArgument(FixCoordinateNumber(Parsers.ParseFloat(xTextBox.Text, bounds.X))));
                xTextBox.Text = diagramElement.Bounds.X.ToString();
            }
        }

        private void YTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            EvaluateEditBoxKeys(sender, e);
        }

        private void YTextBox_Validated(object sender, EventArgs e)
        {
            SetY();
        }

        /// <summary>
        /// Same flow as SetX for the Y coordinate.
        /// </summary>
        private void SetY()
        {
            if (MainForm == null || MainForm.ApplicationProcessor == null)
                return;
            if (MainForm.ApplicationProcessor.ContextSelection == null)
                return;

            IConcreteDiagramElement diagramElement = MainForm.ApplicationProcessor.ContextSelection.Element;
            if (diagramElement != null)
            {
                System.Drawing.RectangleF bounds = diagramElement.Bounds;
                MainForm.ApplicationProcessor.Execute(
                    CommandCatalog.SetY,
                    new CommandArgument(FixCoordinateNumber(Parsers.ParseFloat(yTextBox.Text, bounds.Y))));
                yTextBox.Text = diagramElement.Bounds.Y.ToString();
            }
        }

        private void WidthTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            EvaluateEditBoxKeys(sender, e);
        }

        private void WidthTextBox_Validated(object sender, EventArgs e)
        {
            SetWidth();
        }

        /// <summary>
        /// Same flow as SetX, but the width is limited by FixDimensionNumber.
        /// </summary>
        private void SetWidth()
        {
            if (MainForm == null || MainForm.ApplicationProcessor == null)
                return;
            if (MainForm.ApplicationProcessor.ContextSelection == null)
                return;

            IConcreteDiagramElement diagramElement = MainForm.ApplicationProcessor.ContextSelection.Element;
            if (diagramElement != null)
            {
                System.Drawing.RectangleF bounds = diagramElement.Bounds;
                MainForm.ApplicationProcessor.Execute(
                    CommandCatalog.SetWidth,
                    new CommandArgument(FixDimensionNumber(Parsers.ParseFloat(widthTextBox.Text, bounds.Width))));
                widthTextBox.Text = diagramElement.Bounds.Width.ToString();
            }
        }

        private void HeightTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            EvaluateEditBoxKeys(sender, e);
        }

        private void HeightTextBox_Validated(object sender, EventArgs e)
        {
            SetHeight();
        }

        /// <summary>
        /// Same flow as SetWidth for the height.
        /// </summary>
        private void SetHeight()
        {
            if (MainForm == null || MainForm.ApplicationProcessor == null)
                return;
            if (MainForm.ApplicationProcessor.ContextSelection == null)
                return;

            IConcreteDiagramElement diagramElement = MainForm.ApplicationProcessor.ContextSelection.Element;
            if (diagramElement != null)
            {
                System.Drawing.RectangleF bounds = diagramElement.Bounds;
                MainForm.ApplicationProcessor.Execute(
                    CommandCatalog.SetHeight,
                    new CommandArgument(FixDimensionNumber(Parsers.ParseFloat(heightTextBox.Text, bounds.Height))));
                heightTextBox.Text = diagramElement.Bounds.Height.ToString();
            }
        }

        /// <summary>
        /// Caps a coordinate to ±1,000,000. For example, 2.5e6 becomes 1,000,000 and -3e6 becomes
        /// -1,000,000.
        /// </summary>
        private float FixCoordinateNumber(float v)
        {
            if (v > 1000000f)
                return 1000000f;
            else if (v < -1000000f)
                return -1000000f;
            else
                return v;
        }

        /// <summary>
        /// Negative sizes become positive and are capped at 10,000. For example, -50 becomes 50,
        /// 25,000 becomes 10,000, and 0 stays 0.
        /// </summary>
        private float FixDimensionNumber(float v)
        {
            v = Math.Abs(v);
            if (v > 10000f)
                return 10000f;
            else
                return v;
        }


        /// <summary>
        /// Resets the stored elements and all fields, and disables the stereotypes and tagged
        /// values views. The coordinate boxes keep their enabled state, and relayout shrinks the
        /// page to its unbound size.
        /// </summary>
        internal void ClearProperties()
        {
            propertiesDiagramElement = null;
            propertiesModelElement = null;
            customIdTextBox.Text = "";
            nameText.Text = "";
            xTextBox.Text = "";
            yTextBox.Text = "";
            widthTextBox.Text = "";
            heightTextBox.Text = "";

            elementPropertyPage.DiagramElement = null;
            taggedValuesControl.TaggedValues = new List<TaggedValue>();
            stereotypesControl.Enabled = false;
            taggedValuesControl.Enabled = false;
            LayoutSummary();
        }

        /// <summary>
        /// Turns one property page change into commands for every selected element: model
        /// properties, diagram element properties and each stereotype instance's properties. All of
        /// them run in a single unit of work committed under "SetProperties".
        /// </summary>
        private void ElementPropertyPage_ValueChanged(object sender, EventArgs e)
        {
            if (MainForm == null || MainForm.ApplicationProcessor == null)
                return;
            if (MainForm.ApplicationProcessor.ContextSelection == null)
                return;

            ISelectionController selection = MainForm.ApplicationProcessor.ContextSelection;
            if (selection != null)
            {
                UnitOfWork unitOfWork = MainForm.ApplicationProcessor.StartUnitOfWork(false);
                foreach (IConcreteDiagramElement diagramElement in selection.Elements)
                {
                    PropertiesEditorResult modelProperties = elementPropertyPage.GetEditorResults(diagramElement.ModelElement, true, false);
                    PropertiesEditorResult diagramProperties = elementPropertyPage.GetEditorResults(diagramElement, true, true);
                    // Tracked changes are reset right after both results for this element have
                    // been read.
                    elementPropertyPage.ResetTrackedChanges();
                    if (modelProperties.IsAnyChange)
                    {
                        unitOfWork.Execute(CommandCatalog.SetProperties, new CommandArgument(modelProperties));
                    }
                    if (diagramProperties.IsAnyChange)
                    {
                        unitOfWork.Execute(CommandCatalog.SetDiagramElementProperties, new CommandArgument(diagramProperties));
                    }
                    foreach (StereotypeInstance stereotypeInstance in diagramElement.StereotypeInstances)
                    {
                        PropertiesEditorResult stereotypeInstanceProperties = elementPropertyPage.GetEditorResults(stereotypeInstance, false, false);
                        if (stereotypeInstanceProperties.IsAnyChange)
                            unitOfWork.Execute(CommandCatalog.SetStereotypeProperties, new CommandArgument(stereotypeInstance), new CommandArgument(stereotypeInstanceProperties));
                    }
                }
                unitOfWork.Commit("SetProperties");
            }
        }

        /// <summary>
        /// Sends the applied stereotype list to the context project as one command. The cast throws
        /// InvalidCastException if the stored model element does not implement
        /// IStereotypableElement.
        /// </summary>
        private void StereotypesControl_StereotypesChanged(object? sender, EventArgs e)
        {
            if (propertiesModelElement == null) return;

            List<Stereotype> stereotypes = stereotypesControl.GetAppliedStereotypes();
            MainForm.ApplicationProcessor.ContextProject.Execute(new ChangeStereotypesCommand((IStereotypableElement)propertiesModelElement, stereotypes));
        }
    }
}
