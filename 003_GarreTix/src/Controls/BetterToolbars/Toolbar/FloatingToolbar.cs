/*
 * Pops up a floating toolbar holding the items that no longer fit inside a source toolbar's width.
 * ShowFor closes any earlier popup and creates a new one. It sets a starting size and a
 * DPI-adjusted font, then calls FillOverlappedItems, and only then places the popup below the
 * given screen bounds. FillOverlappedItems builds an inner wrapping toolbar from linked copies of
 * the overflowing items and shares the source toolbar's layout, renderer, localizer and style. The
 * inner toolbar grows in height on its own, and toolbar_Resize copies that height to the form.
 * Mouse moves and releases are passed on to the inner toolbar.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Resources;

namespace GarreTix.Controls.BetterToolbars.Toolbar
{
    public partial class FloatingToolbar : FloatingForm
    {
        /// <summary>
        /// The popup from the last ShowFor call; each new call closes and replaces it.
        /// </summary>
        private static FloatingToolbar instance;
        public static FloatingToolbar Instance => instance;

        private Form contextForm;
        public static bool IsFloatingToolbarShown => instance is { IsDisposed: false, Visible: true };

        /// <summary>
        /// No group is associated at construction; FillOverlappedItems assigns the inner toolbar's
        /// definition later.
        /// </summary>
        public FloatingToolbar() : base(null)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the extra items as dropdowns taking up whole height instead of one button deep dropdowns
        /// </summary>
        public void FillOverlappedItems(BetterToolbar toolbar)
        {
            contextForm = toolbar.ParentForm;

            // The inner toolbar borrows the source toolbar's layout processor, renderer, localizer
            // and style, so the copies are measured and drawn the same way.
            this.toolbar.OriginalToolbar = toolbar;
            this.toolbar.LayoutProcessor = toolbar.LayoutProcessor;
            this.toolbar.Renderer = toolbar.Renderer;
            this.toolbar.Localizer = toolbar.Localizer;
            this.toolbar.Style = toolbar.Style;

            // Wrapping with AutoHeight lets the copies flow onto more rows instead of overflowing
            // sideways. The height changes this causes reach the form through toolbar_Resize.
            this.toolbar.Wrap = true;
            this.toolbar.AutoHeight = true;
            this.toolbar.ShowBorders = true;

            // An item is copied only if its right edge passes the source toolbar's width. With a
            // 400-pixel toolbar, an item ending at 430 is copied and one ending at 390 is not.
            var newItems = toolbar.ToolbarDefinition.Items.Where(x => x.Bounds.Right > toolbar.Bounds.Width)
                                                          .Select(x => x.CreateLinkedCopy())
                                                          .ToList();

            // The copies are wrapped in an unnamed root Item, which also becomes this form's
            // associated group.
            this.toolbar.ToolbarDefinition = new Item("", newItems);
            AssociatedGroup = this.toolbar.ToolbarDefinition;

            // With no overflowing items the width is 0, so the form is only as wide as the right
            // panel padding.
            var width = newItems.Count == 0 ? 0 : newItems.Max(x => x.Bounds.Right);

            Width = width + toolbar.LayoutProcessor.ScaledDefaultPanelPadding.Right;
        }

        private void toolbar_Resize(object sender, EventArgs e)
        {
            // Keeps the form exactly as tall as the auto-sized inner toolbar.
            if (toolbar.Height != Height)
            {
                Height = toolbar.Height;
            }
        }

        private void toolbar_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the floating toolbar for the toolbar below the given bounds in screen coordinates.
        /// </summary>
        public static FloatingToolbar ShowFor(BetterToolbar toolbar, Rectangle bounds)
        {
            if (instance != null)
            {
                instance.Close();
                instance = null;
            }

            instance = new FloatingToolbar();
            var toolbarPopup = instance;
            var parentFormArea = Screen.GetWorkingArea(toolbar);

            // The starting width is the parent form's width, capped at half the screen's working
            // width. For example, a 1500-pixel form on a 1920-pixel area gives 960. The height of
            // 40 changes once the items are laid out.
            var width = Math.Min(toolbar.ParentForm.Width, parentFormArea.Width / 2);
            parentFormArea.Location.Offset(20, 20);
            toolbarPopup.Location = parentFormArea.Location;
            toolbarPopup.Size = new Size(width, 40);

            // Showing and hiding the form at once creates its window handle before the font is
            // adjusted and the items are filled in.
            toolbarPopup.Visible = true;
            toolbarPopup.Visible = false;
            toolbarPopup.Font = ScalingHelper.AdjustFontForDpi(toolbarPopup, toolbar, toolbar.Font);

            toolbarPopup.ContextParentForm = toolbar.ParentForm;
            toolbarPopup.FillOverlappedItems(toolbar);

            // Positioned after FillOverlappedItems, so the placement uses the final width and
            // height.
            toolbarPopup.Location = MenuForm.GetLocation(bounds, toolbarPopup.Size, MenuDirection.Below).Value;

            toolbarPopup.Show();

            return toolbarPopup;
        }

        public override void ProcessMouseMove(MouseEventArgs mouseEventArgs)
        {
            // The base form handles the event first, then the inner toolbar gets it for hover and
            // click handling on its items.
            base.ProcessMouseMove(mouseEventArgs);

            toolbar.ProcessMouseMove(mouseEventArgs);
        }

        public override void ProcessMouseUp(MouseEventArgs mouseEventArgs)
        {
            base.ProcessMouseUp(mouseEventArgs);

            toolbar.ProcessMouseUp(mouseEventArgs);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
        }
    }
}
