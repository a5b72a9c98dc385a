/*
 * Rescales a form or control tree between DPI settings using a RootLayout recorded at 96 DPI, and
 * writes later changes back into that record. Scale computes a factor from the stored base to the
 * new DPI times AdditionalZoom. ScaleControl then walks the layout tree recursively and places
 * each child with CalculateScaledBounds from its recorded anchors, initial bounds and initial
 * parent size. UpdateSnapshot works in the other direction: it compares live bounds with what the
 * current factor predicts, maps moved or resized controls back to base coordinates, drops layouts
 * of disposed controls and adds layouts for new children. Both paths switch AutoScroll off on
 * scrollable descendants while they work and restore the saved values afterwards.
 */
namespace GarreTix.Controls.Base.FormLayout {
    using GarreTix.Common.Gui.Resizing;
    using GarreTix.Common.Gui.Utils;
    using GarreTix.Controls.ImmediateSplitContainerControl;
    using ElleRen.Forms;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class Scaler {
        /// <summary>
        /// Static, so it is shared by every Scaler. It is true only while a Scale call is running
        /// and is cleared in that call's finally block, even when the call returns early or throws.
        /// </summary>
        public static bool Scaling { get; private set; }

        public int PreviousDpi => this.previousDpi;
        public int CurrentDpi => this.currentDpi;

        public object TargetForm => targetForm;
        public RootLayout Layout => layout;

        private object targetForm;
        private RootLayout layout;
        /// <summary>
        /// Base DPI in which the layout's initial bounds, parent sizes and client size are
        /// recorded; each constructor sets it to 96.
        /// </summary>
        private float snapshotDpi = 96;
        private int previousDpi = 96;
        private int currentDpi = 96;
        /// <summary>
        /// Extra multiplier on top of the DPI ratio. It takes effect only at the next Scale with a
        /// changed DPI or the next UpdateSnapshot, because only those recompute
        /// snapshotScaleFactor.
        /// </summary>
        public float AdditionalZoom { get; set; } = 1;
        private float dpiScaleFactor = 1;
        private float totalScaleFactor = 1;
        /// <summary>
        /// Factor from the recorded base layout to screen pixels, computed as currentDpi /
        /// snapshotDpi * AdditionalZoom; for example 144 / 96 * 1 = 1.5.
        /// </summary>
        private float snapshotScaleFactor = 1;

        public Scaler(Form form) {
            targetForm = form;
            layout = new LayoutBuilder().BuildLayoutBy(form);
            snapshotDpi = 96;
        }

        public Scaler(IMainFormChild form) {
            targetForm = form;
            layout = new LayoutBuilder().BuildLayoutBy(form);
            snapshotDpi = 96;
        }

        public Scaler(Control control) {
            targetForm = control;
            layout = new LayoutBuilder().BuildLayoutBy(control);
            snapshotDpi = 96;
        }

        /// <summary>
        /// scaleSizeForNonFixedForms makes a Form's client size follow the layout even when its
        /// border is resizable; a non-Form control target always gets its client size set.
        /// </summary>
        public void Scale(int newDpi, bool scaleSizeForNonFixedForms = false) {
            try {
                DrawingControlHelper.SuspendDrawing(targetForm as Control);
                Scaler.Scaling = true;

                // Same DPI as the last call: no factor changes and the tree is not walked. Only
                // the target's size limits and client size are reapplied with the existing factor.
                if (newDpi == this.currentDpi) {
                    if (targetForm is Control targetControl) {
                        // Size limits are reapplied only when the control has lost a limit that
                        // the layout still records.
                        if ((targetControl.MinimumSize.IsEmpty && !this.Layout.MinimumSize.IsEmpty) || (targetControl.MaximumSize.IsEmpty && !this.Layout.MaximumSize.IsEmpty)) {
                            targetControl.MinimumSize = Size.Round(this.Layout.MinimumSize.Scale(this.snapshotScaleFactor));
                            targetControl.MaximumSize = Size.Round(this.Layout.MaximumSize.Scale(this.snapshotScaleFactor));
                        }

                        targetControl.ClientSize = Size.Round(this.Layout.InitialClientSize.Scale(this.snapshotScaleFactor));

                        if (targetControl is not Form) {
                            // For a non-Form control, the outer bounds are set to the client size
                            // just assigned, and the location is kept.
                            targetControl.SetBounds(targetControl.Left, targetControl.Top, targetControl.ClientSize.Width, targetControl.ClientSize.Height);
                        }
                    }
                    return;
                }

                this.previousDpi = this.currentDpi;
                this.currentDpi = newDpi;
                this.dpiScaleFactor = (float)this.currentDpi / this.previousDpi;
                this.totalScaleFactor = this.dpiScaleFactor * this.AdditionalZoom;
                // The factor is measured from the fixed base rather than from the previous DPI, so
                // successive changes do not compound rounding: going 96 to 120 to 144 ends at
                // factor 1.5 either way.
                this.snapshotScaleFactor = this.currentDpi / this.snapshotDpi * this.AdditionalZoom;

                if (targetForm is Form form) {
                    // ToolStrips are excluded. Every other scrollable descendant has its
                    // AutoScroll recorded and switched off until the tree has been rescaled.
                    var scrollableControls = ControlUtils.GetAllControls(form.Controls)
                        .OfType<ScrollableControl>()
                        .Where(x => x is not ToolStrip)
                        .ToDictionary(x => x, y => y.AutoScroll);

                    scrollableControls.Keys.ToList().ForEach(x => x.AutoScroll = false);

                    form.SuspendLayout();

                    // Only fixed-border forms, or calls passing scaleSizeForNonFixedForms, get a
                    // client size derived from the layout; a resizable form otherwise keeps its
                    // current size.
                    if (form.FormBorderStyle == FormBorderStyle.FixedSingle || form.FormBorderStyle == FormBorderStyle.FixedDialog || form.FormBorderStyle == FormBorderStyle.FixedToolWindow || scaleSizeForNonFixedForms) {
                        form.ClientSize = Size.Round(this.Layout.InitialClientSize.Scale(this.snapshotScaleFactor));
                    }

                    // The recursive walk starts at the root layout; it suspends and resumes each
                    // Control parent's layout itself.
                    ScaleControl(form, this.Layout.Root);

                    // Layout is resumed without running and then performed once, after every child
                    // has its new bounds.
                    form.ResumeLayout(performLayout: false);
                    form.PerformLayout();

                    foreach (var scrollValue in scrollableControls) {
                        scrollValue.Key.AutoScroll = scrollValue.Value;
                    }

                    // The form's minimum and maximum sizes follow the layout's recorded limits
                    // times the same factor.
                    form.MinimumSize = Size.Round(this.Layout.MinimumSize.Scale(this.snapshotScaleFactor));
                    form.MaximumSize = Size.Round(this.Layout.MaximumSize.Scale(this.snapshotScaleFactor));
                } else if (targetForm is Control targetFormControl) {
                    var scrollableControls = ControlUtils.GetAllControls(targetFormControl.Controls)
                        .OfType<ScrollableControl>()
                        .Where(x => x is not ToolStrip)
                        .ToDictionary(x => x, y => y.AutoScroll);

                    scrollableControls.Keys.ToList().ForEach(x => x.AutoScroll = false);

                    targetFormControl.SuspendLayout();
                    targetFormControl.ClientSize = Size.Round(this.Layout.InitialClientSize.Scale(this.snapshotScaleFactor));
                    ScaleControl(targetFormControl, this.Layout.Root);

                    targetFormControl.ResumeLayout(performLayout: false);
                    targetFormControl.PerformLayout();

                    foreach (var scrollValue in scrollableControls) {
                        scrollValue.Key.AutoScroll = scrollValue.Value;
                    }
                }
            } finally {
                Scaler.Scaling = false;
                DrawingControlHelper.ResumeDrawing(targetForm as Control);
            }
        }

        /// <summary>
        /// Places every child listed in layout inside parentControl, then recurses into each
        /// child's nested layout. The parent's client size drives right and bottom anchoring, so it
        /// is read before any child moves.
        /// </summary>
        private void ScaleControl(object parentControl, Layout layout) {
            Size parentClientSize = Size.Empty;

            if (parentControl is Control parentWinFormControl) {
                parentClientSize = parentWinFormControl.ClientSize;
                parentWinFormControl.SuspendLayout();
            } else if (parentControl is CustomTabControl.BetterTabPage parentTabPage) {
                parentClientSize = parentTabPage.LastContainerBounds.Size;
            }

            foreach (var controlLayout in layout.ControlLayouts) {
                var child = controlLayout.TargetControl;

                // A BetterTabPage gets no control bounds. Only its container rectangle is scaled
                // from the base, with each coordinate truncated, for its nested layout to use.
                if (child is CustomTabControl.BetterTabPage childCustomTabPage) {
                    var containerBounds = controlLayout.InitialBounds;

                    childCustomTabPage.LastContainerBounds = new Rectangle((int)(containerBounds.X * this.snapshotScaleFactor),
                                                                           (int)(containerBounds.Y * this.snapshotScaleFactor),
                                                                           (int)(containerBounds.Width * this.snapshotScaleFactor),
                                                                           (int)(containerBounds.Height * this.snapshotScaleFactor));
                } else if (child is not Form and Control childControl) {
                    if (child is ToolStrip toolStrip) {
                        // A ToolStrip whose font differs from its form's font is detached from and
                        // reattached to the same parent, and its own font is assigned again,
                        // before its bounds are computed.
                        if (toolStrip.Font != toolStrip.FindForm()?.Font) {
                            var parentForBackup = toolStrip.Parent;
                            toolStrip.Parent = null;
                            toolStrip.Parent = parentForBackup;
                            toolStrip.Font = toolStrip.Font;
                        }
                    }

                    // Bounds come from the recorded anchors and base geometry, not from the
                    // control's current size.
                    var calculatedBounds = CalculateScaledBounds(parentClientSize, controlLayout.InitialParentSize, controlLayout, childControl, controlLayout.InitialBounds, this.snapshotScaleFactor);

                    // Docked children take the whole calculated rectangle, whose location is their
                    // current one. Children of a ToolStrip only ever get a size.
                    if (childControl.Dock != DockStyle.None) {
                        if (parentControl is ToolStrip) {
                            childControl.Size = calculatedBounds.Size;
                        } else {
                            childControl.Bounds = calculatedBounds;
                        }
                    } else if (parentControl is ToolStrip) {
                        childControl.Size = calculatedBounds.Size;
                    } else {
                        var appliedAnchor = childControl.Anchor;
                        bool autoScrollValue = false;

                        if (childControl is ScrollableControl scrollableControlForRecalculation) {
                            autoScrollValue = scrollableControlForRecalculation.AutoScroll;
                            scrollableControlForRecalculation.AutoScroll = false;
                        }

                        // Anchor is cleared and AutoScroll switched off while Bounds is assigned,
                        // then both are put back. An exception from the assignment is swallowed,
                        // so the rest of the tree is still scaled.
                        childControl.Anchor = AnchorStyles.None;
                        try {
                            childControl.Bounds = calculatedBounds;
                        } catch { }
                        childControl.Anchor = appliedAnchor;

                        if (childControl is ScrollableControl _scrollableControlForRecalculation) {
                            _scrollableControlForRecalculation.AutoScroll = autoScrollValue;
                        }
                    }

                    if (child is ImmediateSplitContainer immediateSplitContainer) {
                        // The splitter distance is scaled from the base value stored in the layout
                        // and truncated.
                        immediateSplitContainer.SplitterDistance = (int)(controlLayout.SplitterDistance * this.snapshotScaleFactor);
                    }

                    //  Update last bounds data after scaling is finished
                    controlLayout.LastCalculatedBounds = childControl.Bounds;
                    controlLayout.LastDpi = this.CurrentDpi;
                }

                // Nested layouts are processed after the child itself is placed, so the nested
                // walk reads the child's new client size or container bounds.
                if (controlLayout.NestedLayout != null) {
                    ScaleControl(child, controlLayout.NestedLayout);
                }
            }

            // This matches the SuspendLayout at the start of the method; this time layout is
            // performed.
            if (parentControl is Control _parentControl) {
                _parentControl.ResumeLayout(performLayout: true);
            }
        }

        /// <summary>
        /// Derives a rectangle from base geometry by a factor. A left or top anchor scales that
        /// edge's distance from the parent's origin. A right or bottom anchor keeps the scaled
        /// distance to the current parent's far edge. For example, at factor 1.5 with Left and
        /// Right anchors, initial left 20, initial right 380, initial parent width 400 and a parent
        /// now 700 wide: left = 30 and right = 700 - 30 = 670. UpdateSnapshot also calls this in
        /// reverse, with the parent sizes swapped and an inverse factor.
        /// </summary>
        private Rectangle CalculateScaledBounds(Size parentClientSize, Size initialParentSize, ControlLayout controlLayout, Control targetControl, Rectangle initialBounds, float snapshotScaleFactor) {
            // Docked controls keep their current location; only their size is scaled from the
            // base.
            if (targetControl.Dock != DockStyle.None) {
                return new Rectangle(targetControl.Bounds.Left, targetControl.Bounds.Top, (int)(initialBounds.Width * snapshotScaleFactor), (int)(initialBounds.Height * snapshotScaleFactor));
            }

            int? left = null;
            int? right = null;
            int? top = null;
            int? bottom = null;

            // Anchors are read from the stored layout, not from the control's current Anchor
            // property.
            if (controlLayout.Anchor.HasFlag(AnchorStyles.Left)) {
                left = (int)(initialBounds.Left * snapshotScaleFactor);
            }

            if (controlLayout.Anchor.HasFlag(AnchorStyles.Right)) {
                right = parentClientSize.Width - (int)(((float)initialParentSize.Width - initialBounds.Right) * snapshotScaleFactor);
            }

            if (controlLayout.Anchor.HasFlag(AnchorStyles.Top)) {
                top = (int)(initialBounds.Top * snapshotScaleFactor);
            }

            if (controlLayout.Anchor.HasFlag(AnchorStyles.Bottom)) {
                bottom = parentClientSize.Height - (int)(((float)initialParentSize.Height - initialBounds.Bottom) * snapshotScaleFactor);
            }

            // Without a Left anchor, left is the scaled width subtracted from right, or from the
            // control's current left edge when Right is unanchored too.
            if (left == null) {
                left = (right ?? targetControl.Bounds.Left) - (int)(initialBounds.Width * snapshotScaleFactor);
            }

            if (right == null) {
                right = left + (int)(initialBounds.Width * snapshotScaleFactor);
            }

            // The vertical fallback uses the control's current bottom edge, and bottom then
            // follows from top plus the scaled height.
            if (top == null) {
                top = (bottom ?? targetControl.Bounds.Bottom) - (int)(initialBounds.Height * snapshotScaleFactor);
            }

            if (bottom == null) {
                bottom = top + (int)(initialBounds.Height * snapshotScaleFactor);
            }

            return Rectangle.FromLTRB(left.Value, top.Value, right.Value, bottom.Value);
        }

        /// <summary>
        /// Rewrites the base record from the live controls, so a later Scale starts from their
        /// present geometry. The factor is recomputed first because the walk compares live bounds
        /// with what that factor predicts.
        /// </summary>
        public void UpdateSnapshot() {
            snapshotScaleFactor = this.currentDpi / snapshotDpi * this.AdditionalZoom;

            if (targetForm is Form form) {
                // Only a Form target records its client size back, divided down to base units:
                // 900x600 at factor 1.5 is stored as 600x400.
                this.layout.InitialClientSize = new Size((int)(form.ClientSize.Width / snapshotScaleFactor), (int)(form.ClientSize.Height / snapshotScaleFactor));
            }

            if (targetForm is Control targetControl) {
                // As in Scale, AutoScroll is switched off on non-ToolStrip scrollable descendants
                // during the walk and restored afterwards.
                var scrollableControls = ControlUtils.GetAllControls(targetControl.Controls)
                        .OfType<ScrollableControl>()
                        .Where(x => x is not ToolStrip)
                        .ToDictionary(x => x, y => y.AutoScroll);

                scrollableControls.Keys.ToList().ForEach(x => x.AutoScroll = false);

                UpdateSnapshot(this.layout.Root, this.targetForm, snapshotDpi);

                foreach (var scrollValue in scrollableControls) {
                    scrollValue.Key.AutoScroll = scrollValue.Value;
                }
            } else {
                UpdateSnapshot(this.layout.Root, this.targetForm, snapshotDpi);
            }
        }

        /// <summary>
        /// Recursive half of UpdateSnapshot. childControls starts as every child of the parent and
        /// loses each one that has a layout entry, so whatever remains at the end was added since
        /// the layout was built.
        /// </summary>
        private void UpdateSnapshot(Layout layout, object parentControl, float initialDpi) {
            List<Control> childControls = new List<Control>();
            Size parentClientSize = Size.Empty;

            // An IIndependentZoomable parent contributes no children and no client size, so no new
            // layouts are created beneath it.
            if (parentControl is Control parentWinFormControl && parentControl is not IIndependentZoomable) {
                parentClientSize = parentWinFormControl.ClientSize;
                childControls.AddRange(parentWinFormControl.Controls.OfType<Control>());
            } else if (parentControl is CustomTabControl.BetterTabPage parentTabPage) {
                parentClientSize = parentTabPage.LastContainerBounds.Size;
            }

            var disposedControls = new List<ControlLayout>();

            //  Update the existing control layouts
            foreach (var controlLayout in layout.ControlLayouts) {
                if (controlLayout.TargetControl is CustomTabControl.BetterTabPage childCustomTabPage) {
                    var containerBounds = childCustomTabPage.LastContainerBounds;

                    // A tab page's container rectangle is divided back to base DPI, and both
                    // InitialBounds and InitialParentSize take it. For example, a 300x200
                    // container at 144 DPI becomes 200x133.
                    float scaleChange = this.snapshotDpi / currentDpi;

                    var newBounds = new Rectangle((int)(containerBounds.X * scaleChange),
                                                  (int)(containerBounds.Y * scaleChange),
                                                  (int)(containerBounds.Width * scaleChange),
                                                  (int)(containerBounds.Height * scaleChange));

                    controlLayout.InitialBounds = newBounds;
                    controlLayout.InitialParentSize = newBounds.Size;
                    controlLayout.LastDpi = currentDpi;
                } else if (controlLayout.TargetControl is Control childControl) {
                    // Layouts of disposed controls are collected and removed only after the loop
                    // has finished enumerating ControlLayouts. The continue also skips their
                    // nested layouts.
                    if (childControl.IsDisposed) {
                        disposedControls.Add(controlLayout);
                        continue;
                    }

                    var calculatedBounds = CalculateScaledBounds(parentClientSize, controlLayout.InitialParentSize, controlLayout, childControl, controlLayout.InitialBounds, this.snapshotScaleFactor);

                    // A control within one pixel of its predicted rectangle on every side is
                    // treated as unchanged, which absorbs truncation. Auto-sized buttons and
                    // labels are never rewritten, because their size follows their content.
                    if (!RoughlyEquals(calculatedBounds, childControl.Bounds) && !IsAutoSized(childControl)) {
                        //  It has been resized or moved since last scale

                        float scaleChange = initialDpi / currentDpi;

                        // The reverse mapping swaps the two parent sizes and uses initialDpi /
                        // currentDpi, so right and bottom anchors keep their distance to the
                        // parent's far edge, in base units.
                        var changedBounds = this.CalculateScaledBounds(controlLayout.InitialParentSize, parentClientSize, controlLayout, childControl, childControl.Bounds, scaleChange);

                        controlLayout.LastCalculatedBounds = childControl.Bounds;

                        // A ToolStrip keeps its recorded size; only its location is taken from the
                        // live control.
                        if (childControl is ToolStrip) {
                            controlLayout.InitialBounds = new Rectangle(changedBounds.Location, controlLayout.InitialBounds.Size);
                        } else {
                            controlLayout.InitialBounds = changedBounds;
                        }

                        controlLayout.LastDpi = currentDpi;
                    }

                    // The splitter distance is recorded back in base units on every pass, whether
                    // or not the control moved.
                    if (childControl is ImmediateSplitContainer immediateSplitContainer) {
                        float scaleChange = initialDpi / currentDpi;
                        controlLayout.SplitterDistance = (int)((float)immediateSplitContainer.SplitterDistance * scaleChange);
                    }

                    childControls.Remove(childControl);
                }

                this.UpdateSnapshot(controlLayout.NestedLayout, controlLayout.TargetControl, initialDpi);
            }

            foreach (var deletableControlLayout in disposedControls) {
                layout.ControlLayouts.Remove(deletableControlLayout);
            }

            // Children with no layout entry get one built now. BuildControlLayout may return null,
            // in which case the child stays untracked.
            foreach (var child in childControls) {
                var controlLayout = new LayoutBuilder().BuildControlLayout(child, parentClientSize);
                if (controlLayout != null) {
                    //  Child currently has initial dpi settings, we need to switch it back to the original dpi
                    var recalculatedControlBounds = RecalculateToOriginalDpi(child.Bounds, currentDpi, snapshotDpi);
                    controlLayout.LastCalculatedBounds = child.Bounds;
                    // Example at 144 DPI: live bounds (30, 60, 150, 45) become base bounds (20,
                    // 40, 100, 30).
                    controlLayout.InitialBounds = recalculatedControlBounds;
                    controlLayout.InitialParentSize = RecalculateToOriginalDpi(new Rectangle(Point.Empty, parentClientSize), currentDpi, snapshotDpi).Size;
                    controlLayout.LastDpi = currentDpi;
                    // Dock and Anchor are taken from the control as it is now.
                    controlLayout.Dock = child.Dock;
                    controlLayout.Anchor = child.Anchor;

                    layout.AddControlLayout(controlLayout);
                }
            }
        }

        /// <summary>
        /// Only buttons and labels are checked; any other control counts as not auto-sized.
        /// </summary>
        private bool IsAutoSized(Control control) {
            if (control is ButtonBase button) {
                return button.AutoSize;
            }

            if (control is Label label) {
                return label.AutoSize;
            }

            return false;
        }

        /// <summary>
        /// UpdateSnapshot uses this to tell a control that really moved from one that differs only
        /// by truncation.
        /// </summary>
        private bool RoughlyEquals(Rectangle bounds1, Rectangle bounds2) {
            //  Special comparison, If any of the following properties differ by 1, the calculated bounds can be considered the same
            if (Math.Abs(bounds1.X - bounds2.X) > 1) {
                return false;
            }
            if (Math.Abs(bounds1.Y - bounds2.Y) > 1) {
                return false;
            }
            if (Math.Abs(bounds1.Width - bounds2.Width) > 1) {
                return false;
            }
            if (Math.Abs(bounds1.Height - bounds2.Height) > 1) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Multiplies each coordinate by snapshotDpi / currentDpi and truncates toward zero, so a
        /// result can land one pixel below the exact value.
        /// </summary>
        private Rectangle RecalculateToOriginalDpi(Rectangle bounds, int currentDpi, float snapshotDpi) {
            float scaleChange = snapshotDpi / currentDpi;

            var recalculatedBounds = new Rectangle((int)(bounds.X * scaleChange),
                                                   (int)(bounds.Y * scaleChange),
                                                   (int)(bounds.Width * scaleChange),
                                                   (int)(bounds.Height * scaleChange));
            return recalculatedBounds;
        }
    }
}
