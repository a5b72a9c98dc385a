using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Controls.NewDiagramMenu;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;
using DiagramType = ElleRen.Core.MetaModel.DiagramType;
using ElleRen.Core.Icons;
using ElleRen.Svg;

namespace ElleRen.Controls.SpecialComboBoxes
{
    public class DiagramTypePicker : Control
    {
        private const int DefaultButtonSize = 20;
        private const int DefaultIconSize = 18;

        private EnhancedDropDownControl? dropDown;
        private DiagramTypeMenuPopup? popup;
        private readonly Dictionary<Type, DiagramMenuItem> menuItemByType = new Dictionary<Type, DiagramMenuItem>();

        private bool dropDownCloseOnFocusChange;
        private DateTime dropDownCloseDate;
        private int lastScrollY;

        private bool isHover;
        private string autoText = "Auto";
        private string autoHintText = "Let AI choose the best diagram type";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project? Project { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DiagramType? SelectedDiagramType { get; private set; }

        public bool IsAutomatic => SelectedDiagramType == null;
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string AutoText
        {
            get => autoText;
            set
            {
                // A null value falls back to the default label so the control never paints empty
                // text.
                autoText = value ?? "Auto";
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string AutoHintText
        {
            get => autoHintText;
            set
            {
                autoHintText = value ?? "";
            }
        }

        public event EventHandler? SelectedDiagramTypeChanged;

        public DiagramTypePicker()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = true;
            UpdatePreferredHeight();
        }

        public void SelectAutomatic()
        {
            // Returning early when already automatic prevents a redundant change event.
            if (SelectedDiagramType == null)
                return;

            SelectedDiagramType = null;
            Invalidate();
            SelectedDiagramTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SelectDiagramType(string? diagramTypeId)
        {
            // Blank or unknown ids fall back to automatic selection instead of leaving a stale
            // type selected.
            if (string.IsNullOrWhiteSpace(diagramTypeId))
            {
                SelectAutomatic();
                return;
            }

            var diagramType = MetaModel.Instance.GetDiagramType(diagramTypeId);
            if (diagramType == null)
            {
                SelectAutomatic();
                return;
            }

            if (SelectedDiagramType == diagramType)
                return;

            SelectedDiagramType = diagramType;
            EnsureMenuLookup();
            Invalidate();
            SelectedDiagramTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ApplyLocalization()
        {
            // Clearing the cache makes the next paint rebuild it, so names come back in the new
            // language.
            menuItemByType.Clear();
            Invalidate();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int preferredHeight = GetPreferredHeight();
            int preferredWidth = proposedSize.Width > 0 ? proposedSize.Width : Width;
            return new Size(preferredWidth, preferredHeight);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Height is always forced to the preferred height whenever the caller specifies it or
            // passes zero or less, so layout and the designer cannot stretch the control
            // vertically.
            if ((specified & BoundsSpecified.Height) != 0 || height <= 0)
                height = GetPreferredHeight();

            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdatePreferredHeight();
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            UpdatePreferredHeight();
        }
#endif

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            isHover = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            isHover = false;
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button != MouseButtons.Left || !Enabled)
                return;

            Focus();
            ShowDropDown();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Up and Down are claimed as input keys so the form does not use them to move focus
            // before OnKeyDown sees them.
            return keyData == Keys.Down || keyData == Keys.Up || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (!Enabled)
                return;

            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.F4 || e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                ShowDropDown();
                e.Handled = true;
            }
        }

        public void ShowDropDown()
        {
            // A click on the control while the menu is open first closes the menu through focus
            // loss, then arrives here; the 100 ms window after such a close treats that click as a
            // toggle-off instead of reopening, and an already visible menu is hidden the same way.
            double msSinceClose = DateTime.Now.Subtract(dropDownCloseDate).TotalMilliseconds;
            if (dropDown != null && ((msSinceClose < 100 && dropDownCloseOnFocusChange) || dropDown.Visible))
            {
                dropDown.Visible = false;
                return;
            }

            // Each opening builds a fresh popup from the current project, so the previous popup
            // and drop-down are unhooked and disposed first to avoid stacked handlers and leaked
            // windows.
            CloseDropDown();

            var groups = DiagramTypeMenuPopup.BuildSupportedGroups(Project);
            // Filling the lookup from the same groups the menu shows keeps the painted name and
            // icon identical to the menu entry for the selected type.
            CacheMenuItems(groups);

            popup = new DiagramTypeMenuPopup(groups)
            {
                IsAutomaticSelected = IsAutomatic,
                AutoTitle = autoText,
                AutoDescription = autoHintText,
                ScrollBarY = lastScrollY
            };
            popup.DiagramSelected += Popup_DiagramSelected;

            var screen = Screen.FromControl(this).WorkingArea;
            Size preferredPopupSize = ApplicationRenderer.Scale(new Size(480, 460), this);
            // The popup keeps its scaled preferred size but shrinks to fit the working area less a
            // scaled margin, never below 260 pixels; at 100% scaling on a 1366x768 screen with a
            // 40-pixel taskbar this gives 480x460, on a 400-pixel-tall area it gives 376 tall.
            Size popupSize = new Size(
                Math.Min(preferredPopupSize.Width, Math.Max(260, screen.Width - ApplicationRenderer.Scale(24, this))),
                Math.Min(preferredPopupSize.Height, Math.Max(260, screen.Height - ApplicationRenderer.Scale(24, this))));

            dropDown = new EnhancedDropDownControl(popup, true, true, null);
            dropDown.Closed += DropDown_Closed;
            dropDown.DropDownSize = popupSize;
            popup.DropDownPanelSize = popupSize;
            dropDown.Show(this, ClientRectangle, false);
        }

        private void Popup_DiagramSelected(object? sender, DiagramTypeEventArgs e)
        {
            // The scroll position is kept so the next opening shows the menu where the user left
            // it.
            if (popup != null)
                lastScrollY = popup.ScrollBarY;

            // A menu item without a main type is the automatic entry.
            if (e.DiagramType?.MainType == null)
            {
                SelectAutomatic();
            }
            else
            {
                // The menu item carries only a runtime type, so the matching meta-model entry is
                // looked up and selected by id, which raises the change event only when the
                // selection actually differs.
                var diagramType = MetaModel.Instance.DiagramTypes.Values.FirstOrDefault(x => x.Type == e.DiagramType.MainType);
                if (diagramType != null)
                    SelectDiagramType(diagramType.Id);
            }

            dropDown?.Close(ToolStripDropDownCloseReason.ItemClicked);
            Focus();
        }

        private void DropDown_Closed(object? sender, ToolStripDropDownClosedEventArgs e)
        {
            // Only closes caused by focus leaving or a click outside are remembered as toggle
            // candidates, so ShowDropDown can tell a dismissing click from a deliberate reopen
            // after an item was chosen.
            dropDownCloseOnFocusChange = e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked;
            dropDownCloseDate = DateTime.Now;
        }

        private void CloseDropDown()
        {
            if (dropDown != null)
            {
                dropDown.Closed -= DropDown_Closed;
            }

            if (popup != null)
            {
                popup.DiagramSelected -= Popup_DiagramSelected;
                if (!popup.IsDisposed)
                    popup.Dispose();
                popup = null;
            }

            if (dropDown != null)
            {
                if (!dropDown.IsDisposed)
                    dropDown.Dispose();
                dropDown = null;
            }
        }

        private void UpdatePreferredHeight()
        {
            int preferredHeight = GetPreferredHeight();
            if (Height != preferredHeight)
                Height = preferredHeight;
        }

        private int GetPreferredHeight()
        {
            var baseButtonSize = ApplicationRenderer.Scale(DefaultButtonSize, this);
            var fontLineHeight = Font.Height;
            // The height fits the larger of the scaled button and the font line plus a scaled
            // 8-pixel padding; at 100% scaling with a 15-pixel font this is max(20, 15) + 8 = 28.
            return Math.Max(baseButtonSize, fontLineHeight) + ApplicationRenderer.Scale(8, this);
        }

        private void EnsureMenuLookup()
        {
            // The lookup is filled lazily once, and never in the designer, where the meta model
            // may not be usable; it uses the unfiltered groups because no project filter is needed
            // just to resolve names and icons.
            if (menuItemByType.Count > 0 || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            CacheMenuItems(DiagramTypeMenuPopup.BuildSupportedGroups(null));
        }

        private void CacheMenuItems(IEnumerable<DiagramMenuGroup> groups)
        {
            foreach (var item in groups.SelectMany(x => x.Items))
            {
                if (item.DiagramType?.MainType != null)
                    menuItemByType[item.DiagramType.MainType] = item;
            }
        }

        private (string Text, AnyImage? Icon) ResolveDisplay()
        {
            if (SelectedDiagramType == null)
            {
                // The outline ribbon icon is used when that setting is on; otherwise, or if it is
                // not found, the embedded SVG icon is used.
                AnyImage? autoIcon = Properties.Settings.Default.UseOutlineRibbonIcons ? Actions.WorkspaceCommandIcons.Get("GenerateDiagramByAI") : null;
                autoIcon ??= SvgIcon.FromBytes(Resources.Properties.Resources.GenerateDiagramByAI);
                return (autoText, autoIcon);
            }

            EnsureMenuLookup();

            // Types missing from the menu lookup still get a name from the meta model and an icon
            // from the project tree, falling back to the generic diagram icon.
            if (SelectedDiagramType.Type != null && menuItemByType.TryGetValue(SelectedDiagramType.Type, out var item))
                return (item.Name, item.Icon);

            string? diagramClassName = DiagramClassToTypeMapping.GetDiagramClassName(SelectedDiagramType.Id);
            AnyImage? icon = ProjectTreeIcons.ImageList.GetOriginalImage(diagramClassName ?? "Diagram", null)
                ?? SvgIcon.FromBytes(Resources.Properties.Resources.Diagram);
            return (SelectedDiagramType.Name, icon);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            var style = ApplicationRenderer.BasicStyle;
            int buttonWidth = ApplicationRenderer.Scale(DefaultButtonSize, this);
            var buttonRect = new Rectangle(ClientRectangle.Right - buttonWidth, 0, buttonWidth, ClientRectangle.Height);
            g.Clear(GetBackgroundColor(style));

            // Native combo box visuals are used only when the theme asks for the system look and
            // visual styles are available outside Mono; otherwise the border, arrow and focus cue
            // are drawn by hand in theme colors.
            if (style.TextBoxUseSystemTheme && !Framework.IsRunningOnMono() && Application.RenderWithVisualStyles)
            {
                // Visual style state 4 is used for disabled, 3 for hover and 1 for normal.
                int borderState = !Enabled ? 4 : isHover ? 3 : 1;
                var borderRenderer = new VisualStyleRenderer("COMBOBOX", 5, borderState);
                var buttonRenderer = new VisualStyleRenderer("COMBOBOX", 6, !Enabled ? 4 : isHover ? 3 : 1);
                borderRenderer.DrawBackground(g, ClientRectangle);
                buttonRenderer.DrawBackground(g, buttonRect);

                if (Focused)
                {
                    var focusRect = new Rectangle(0, 0, Math.Max(1, ClientSize.Width - buttonWidth + ApplicationRenderer.Scale(4, this)), ClientSize.Height);
                    ControlPaint.DrawFocusRectangle(g, DrawingUtils.InflateRectangle(focusRect, -ApplicationRenderer.Scale(4, this)));
                }
            }
            else
            {
                var borderColor = GetBorderColor(style);
                var arrowRect = DrawingUtils.InflateRectangle(buttonRect, ApplicationRenderer.Scale(-6, this));
                var arrowPoints = ShapeLibrary.GetDownTrianglePoints(DrawingUtils.GetBoundsWithinBounds(new Size(2, 1), arrowRect, true, System.Drawing.ContentAlignment.MiddleCenter));

                using (var arrowBrush = new SolidBrush(Enabled ? borderColor : SystemColors.GrayText))
                    g.FillPolygon(arrowBrush, arrowPoints);

                var outerRect = new Rectangle(0, 0, Math.Max(0, ClientSize.Width - 1), Math.Max(0, ClientSize.Height - 1));
                using (var border = new Pen(borderColor))
                    g.DrawRectangle(border, outerRect);

                if (Focused)
                {
                    using (var focusPen = new Pen(ForeColor, 1f) { DashStyle = DashStyle.Dash })
                        g.DrawRectangle(focusPen, DrawingUtils.InflateRectangle(outerRect, -ApplicationRenderer.Scale(3, this)));
                }
            }

            var (text, icon) = ResolveDisplay();

            int paddingX = ApplicationRenderer.Scale(6, this);
            // The icon is capped at the scaled default size and shrinks with a short control, and
            // it is skipped entirely once it would be 4 pixels or smaller.
            int iconSize = Math.Min(ClientSize.Height - ApplicationRenderer.Scale(6, this), ApplicationRenderer.Scale(DefaultIconSize, this));
            int textLeft = paddingX;

            if (icon != null && iconSize > 4)
            {
                var iconRect = new Rectangle(paddingX, (ClientSize.Height - iconSize) / 2, iconSize, iconSize);
                icon.Draw(g, iconRect, this.DeviceDpi, null, null, style.IsDarkMode, !Enabled, null);
                textLeft = iconRect.Right + ApplicationRenderer.Scale(5, this);
            }

            // Text width is kept at least 1 so that a very narrow control still yields a valid
            // rectangle, with the text trimmed by an ellipsis instead of wrapping.
            int textWidth = Math.Max(1, buttonRect.Left - textLeft - ApplicationRenderer.Scale(2, this));
            var textBounds = new Rectangle(textLeft, 0, textWidth, ClientSize.Height);

            var textColor = Enabled ? style.TextBoxForeColor : SystemColors.GrayText;
            using (var textBrush = new SolidBrush(textColor))
            using (var format = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near,
                Trimming = StringTrimming.EllipsisCharacter,
                FormatFlags = StringFormatFlags.NoWrap
            })
            {
                g.DrawString(text, Font, textBrush, textBounds, format);
            }
        }

        private Color GetBackgroundColor(ApplicationStyle style)
        {
            return !Enabled ? SystemColors.Control : (isHover ? style.TextBoxHoverBackgroundColor : style.TextBoxBackgroundColor);
        }

        private Color GetBorderColor(ApplicationStyle style)
        {
            return isHover ? style.TextBoxHoverBorderColor : (Focused ? style.TextBoxFocusedBorderColor : style.TextBoxBorderColor);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the control also tears down any open popup and drop-down and detaches
            // their handlers.
            if (disposing)
                CloseDropDown();

            base.Dispose(disposing);
        }
    }
}
