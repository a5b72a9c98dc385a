/*
 * Walks a form or control tree recursively and captures each child's bounds, size limits, dock,
 * anchor and font into ControlLayout entries. Each container gets a Layout object whose kind
 * depends on the container type. Every entry's nested layout comes from calling
 * BuildLayoutForControl again on that child. The BuildLayoutBy overloads wrap the resulting tree
 * in a RootLayout that carries the top-level size limits and client size. The builder keeps no
 * fields, so one instance can be reused for any number of trees.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.ImmediateSplitContainerControl;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Gui.Resizing;
using ElleRen.Forms;

using System.Linq;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Controls.Base;

namespace GarreTix.Controls.Base.FormLayout
{
    public class LayoutBuilder
    {
        public LayoutBuilder()
        {

        }

        /// <summary>
        /// Takes size limits and client size from the form, then builds its tree. isRoot stays
        /// false here, so a form that implements IIndependentZoomable gets no child entries.
        /// </summary>
        public RootLayout BuildLayoutBy(Form form)
        {
            RootLayout rootLayout = new RootLayout();
            rootLayout.MaximumSize = form.MaximumSize;
            rootLayout.MinimumSize = form.MinimumSize;
            rootLayout.InitialClientSize = form.ClientSize;

            var control = BuildLayoutForControl(form);
            rootLayout.Root = control;

            // A DialogForm's OriginalClientSize replaces the current client size. Its window
            // limits replace the form's limits only when they are non-empty, so an empty size
            // means "keep the form's value". These overrides change only RootLayout fields and
            // never the captured tree.
            var dialogForm = form as DialogForm;
            if (dialogForm != null)
            {
                rootLayout.InitialClientSize = dialogForm.OriginalClientSize;
                if (!dialogForm.WindowMinimumSize.IsEmpty)
                {
                    rootLayout.MinimumSize = dialogForm.WindowMinimumSize;
                }
                if (!dialogForm.WindowMaximumSize.IsEmpty)
                {
                    rootLayout.MaximumSize = dialogForm.WindowMaximumSize;
                }
            }

            return rootLayout;
        }

        /// <summary>
        /// Same steps as the Form overload, for a main-form child that may also be a DialogForm.
        /// </summary>
        public RootLayout BuildLayoutBy(IMainFormChild form)
        {
            RootLayout rootLayout = new RootLayout();
            rootLayout.MaximumSize = form.MaximumSize;
            rootLayout.MinimumSize = form.MinimumSize;
            rootLayout.InitialClientSize = form.ClientSize;

            var control = BuildLayoutForControl(form);
            rootLayout.Root = control;

            var dialogForm = form as DialogForm;
            if (dialogForm != null)
            {
                rootLayout.InitialClientSize = dialogForm.OriginalClientSize;
                if (!dialogForm.WindowMinimumSize.IsEmpty)
                {
                    rootLayout.MinimumSize = dialogForm.WindowMinimumSize;
                }
                if (!dialogForm.WindowMaximumSize.IsEmpty)
                {
                    rootLayout.MaximumSize = dialogForm.WindowMaximumSize;
                }
            }

            return rootLayout;
        }

        /// <summary>
        /// Passes isRoot as true, so the top control's children are captured even if it is
        /// IIndependentZoomable. This overload has no DialogForm handling.
        /// </summary>
        public RootLayout BuildLayoutBy(Control topControl)
        {
            RootLayout rootLayout = new RootLayout();
            rootLayout.MaximumSize = topControl.MaximumSize;
            rootLayout.MinimumSize = topControl.MinimumSize;
            rootLayout.InitialClientSize = topControl.ClientSize;

            var control = BuildLayoutForControl(topControl, true);
            rootLayout.Root = control;

            return rootLayout;
        }

        /// <summary>
        /// Returns a WrapLayout for a wrapping FlowLayoutPanel, a StackLayout for a non-wrapping
        /// one, and a FreeLayout otherwise. Tab pages are added to it first, then direct children,
        /// in their collection order.
        /// </summary>
        private Layout BuildLayoutForControl(object control, bool isRoot = false)
        {
            Layout layout;

            if (control is FlowLayoutPanel panel)
            {
                if(panel.WrapContents)
                {
                    layout = new WrapLayout();
                }
                else
                {
                    layout = new StackLayout();
                }
            }
            else
            {
                layout = new FreeLayout();
            }

            // Each TabPage is measured against the tab control's client size, and its own children
            // become its nested layout.
            if (control is TabControl tabControl)
            {
                foreach (TabPage page in tabControl.TabPages)
                {
                    var controlLayout = new ControlLayout();
                    controlLayout.TargetControl = page;
                    controlLayout.InitialBounds = page.Bounds;
                    controlLayout.InitialParentSize = tabControl.ClientSize;
                    controlLayout.MinimumSize = page.MinimumSize;
                    controlLayout.MaximumSize = page.MaximumSize;
                    controlLayout.Dock = page.Dock;
                    controlLayout.Anchor = page.Anchor;

                    var layoutForControl = BuildLayoutForControl(page);
                    controlLayout.NestedLayout = layoutForControl;

                    layout.ControlLayouts.Add(controlLayout);
                }
            }

            // BetterTabPage entries use LastContainerBounds for both bounds and parent size. Size
            // limits, dock and anchor are not copied, so they keep their default values.
            if (control is BetterTabControl betterTabControl)
            {
                foreach (BetterTabPage page in betterTabControl.TabPages)
                {
                    var controlLayout = new ControlLayout();
                    controlLayout.TargetControl = page;
                    controlLayout.InitialBounds = page.LastContainerBounds;
                    controlLayout.InitialParentSize = page.LastContainerBounds.Size;

                    var layoutForControl = BuildLayoutForControl(page);
                    controlLayout.NestedLayout = layoutForControl;

                    layout.ControlLayouts.Add(controlLayout);
                }
            }

            var childControls = new List<Control>();
            Size actualClientSize = new Size();

            // A plain Control has its Controls read, unless it is an IIndependentZoomable below
            // the root. In that case, and for any non-Control object, only a BetterTabPage
            // contributes children, sized from its LastContainerBounds. Any other case leaves the
            // list empty and actualClientSize at 0x0.
            if (control is Control c && (!(c is IIndependentZoomable) || isRoot))
            {
                childControls.AddRange(c.Controls.OfType<Control>());
                actualClientSize = c.ClientSize;
            }
            else
            {
                switch(control)
                {
                    case BetterTabPage tabPage:
                        childControls.AddRange(tabPage.Controls);
                        actualClientSize = tabPage.LastContainerBounds.Size;
                        break;
                }
            }

            //Iterate and grab all the originals for any controls that are within controls
            foreach (Control childControl in childControls)
            {
                // Every child is measured against the parent's client size and recursed into
                // through BuildControlLayout.
                var newControlLayout = BuildControlLayout(childControl, actualClientSize);

                layout.ControlLayouts.Add(newControlLayout);
            }

            return layout;
        }

        /// <summary>
        /// Captures one child against the given parent size. Its nested layout is built before the
        /// ToolStrip adjustment, so the adjustment affects only this entry's bounds.
        /// </summary>
        public ControlLayout BuildControlLayout(Control childControl, Size parentSize)
        {
            //Now do the same thing with all the control inside each control
            //This is for children of the panels
            var newControlLayout = new ControlLayout();
            newControlLayout.TargetControl = childControl;
            newControlLayout.InitialBounds = childControl.Bounds;
            newControlLayout.LastCalculatedBounds = childControl.Bounds;
            newControlLayout.InitialParentSize = parentSize;
            newControlLayout.MinimumSize = childControl.MinimumSize;
            newControlLayout.MaximumSize = childControl.MaximumSize;
            newControlLayout.Dock = childControl.Dock;
            newControlLayout.Anchor = childControl.Anchor;
            newControlLayout.NestedLayout = BuildLayoutForControl(childControl);
            newControlLayout.FontSize = childControl.Font.Size;

            if (childControl is ToolStrip ts)
            {
                // Runs only when the owning Form's DPI is not 96; a ToolStrip with no Form parent
                // counts as 96. Width and height are divided by the ToolStrip's own DeviceDpi/96,
                // while X and Y stay unchanged. At 144 DPI the scale is 1.5, so 300x30 becomes
                // 200x20, and a width of 301 truncates from 200.67 to 200. LastCalculatedBounds is
                // reset to match.
                if ((childControl.FindParent<Form>()?.DeviceDpi ?? 96) != 96)
                {
                    float scale = (float)childControl.DeviceDpi / 96;
                    newControlLayout.InitialBounds = new Rectangle(newControlLayout.InitialBounds.X, newControlLayout.InitialBounds.Y, (int)(newControlLayout.InitialBounds.Width / scale), (int)(newControlLayout.InitialBounds.Height / scale));
                    newControlLayout.LastCalculatedBounds = newControlLayout.InitialBounds;
                }
            }
            else
            {
                // Only split containers record SplitterDistance; every other entry keeps 0.
                if (childControl is ImmediateSplitContainer splitter)
                {
                    newControlLayout.SplitterDistance = splitter.SplitterDistance;
                }
            }

            return newControlLayout;
        }

        /// <summary>
        /// Always returns a FreeLayout, whatever the controls are. Entries built here lack
        /// LastCalculatedBounds, FontSize, the ToolStrip DPI adjustment and SplitterDistance,
        /// unlike entries from BuildControlLayout.
        /// </summary>
        private Layout BuildLayoutForControls(List<Control> controls, Size parentClientSize)
        {
            FreeLayout layout = new FreeLayout();
            layout.ControlLayouts = new List<ControlLayout>();

            //Iterate and grab all the originals for any controls that are within controls
            foreach (Control childControl in controls)
            {
                var newControlLayout = new ControlLayout();
                newControlLayout.TargetControl = childControl;
                newControlLayout.InitialBounds = childControl.Bounds;
                newControlLayout.InitialParentSize = parentClientSize;
                newControlLayout.MinimumSize = childControl.MinimumSize;
                newControlLayout.MaximumSize = childControl.MaximumSize;
                newControlLayout.Dock = childControl.Dock;
                newControlLayout.Anchor = childControl.Anchor;

                //Now do the same thing with all the control inside each control
                //This is for children of the panels
                var layoutForControl = BuildLayoutForControl(childControl);
                newControlLayout.NestedLayout = layoutForControl;

                layout.ControlLayouts.Add(newControlLayout);
            }

            return layout;
        }
    }

    /// <summary>
    /// InitialDpi is left at 0 by every BuildLayoutBy overload in the builder.
    /// </summary>
    public class RootLayout
    {
        public Size MaximumSize { get; set; }
        public Size MinimumSize { get; set; }
        public Size InitialClientSize { get; set; }
        public int InitialDpi { get; set; }

        public Layout Root { get; set; }
    }
}
