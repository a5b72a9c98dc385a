/*
 * Lets the user pick one automatic layout type from a grid of icon tiles. When the form loads, the
 * list is rebuilt from a fixed UI order. Each entry pairs a display name and an SVG icon with its
 * AutoLayoutType as the item value, and the first tile is preselected. Clicking OK copies the
 * selected value into SelectedLayoutType, which the caller reads after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Layouts;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Layouts
{
    public class LayoutChoiceForm : DialogForm
    {
        private Button okButton;
        private Button cancelButton;
        /// <summary>
        /// Shown as a grid of single-select tiles, as configured in InitializeComponent.
        /// </summary>
        private EnhancedListBox layoutsView;
        private IContainer components = null;

        #region ILocalizable Members
        public override string LocalizedFormName
        {
            get { return "LayoutChoiceForm"; }
        }
        #endregion

        /// <summary>
        /// Keeps the enum's default value unless OK is clicked while an AutoLayoutType is selected.
        /// </summary>
        public AutoLayoutType SelectedLayoutType { get; private set; }

        public LayoutChoiceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The list is filled here, after the base load handling, rather than in the constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Inialize();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket the rebuild, and EndUpdate sits in finally so updates
        /// resume even if building an item throws. Clearing first avoids duplicate tiles if this
        /// runs again.
        /// </summary>
        private void Inialize()
        {
            layoutsView.BeginUpdate();
            try
            {
                layoutsView.ClearItems();
                foreach (AutoLayoutType type in GetLayoutTypesInUiOrder())
                {
                    layoutsView.AddItem(new LayoutListItem(GetLayoutDisplayName(type), false, type, GetImage(type)), false);
                }
                // Preselecting index 0 (Preserve) means OK yields a layout even if the user clicks
                // nothing.
                if (layoutsView.Items.Count > 0)
                    layoutsView.SelectedIndex = 0;
            }
            finally
            {
                layoutsView.EndUpdate();
            }
        }

        /// <summary>
        /// Each call builds a new icon from embedded SVG bytes. An unlisted type falls back to the
        /// same icon as Smart.
        /// </summary>
        private AnyImage GetImage(AutoLayoutType type)
        {
            switch (type)
            {
                case AutoLayoutType.Preserve:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.ContainerLayout1);
                case AutoLayoutType.ForceDirected:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.AutoLayoutForce);
                case AutoLayoutType.Smart:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.AutoLayoutSmart);
                case AutoLayoutType.GridRows:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.AutoLayoutRows);
                case AutoLayoutType.GridColumns:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.AutoLayoutColumns);
                case AutoLayoutType.Circle:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.AutoLayoutCircle);
                case AutoLayoutType.CircleAround:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.CircleAroundLayout);
                case AutoLayoutType.Cascade:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.AutoLayoutCascade);
                case AutoLayoutType.HorizontalFunnel:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.HorizontalFunnelLayout);
                case AutoLayoutType.VerticalFunnel:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.VerticalFunnelLayout);
                case AutoLayoutType.Spiral:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.SpiralLayout);
                default:
                    return SvgIcon.FromBytes(Resources.Properties.Resources.AutoLayoutSmart);
            }
        }

        /// <summary>
        /// Fixes the tile order independently of the switches below; for example, Smart comes
        /// before ForceDirected here. Only types listed here appear in the dialog, so a new layout
        /// type needs an entry here as well as in both switches.
        /// </summary>
        private static IReadOnlyList<AutoLayoutType> GetLayoutTypesInUiOrder()
        {
            return new List<AutoLayoutType>
            {
                AutoLayoutType.Preserve,
                AutoLayoutType.Smart,
                AutoLayoutType.ForceDirected ,
                AutoLayoutType.GridRows,
                AutoLayoutType.GridColumns,
                AutoLayoutType.Circle,
                AutoLayoutType.CircleAround,
                AutoLayoutType.Cascade,
                AutoLayoutType.HorizontalFunnel ,
                AutoLayoutType.VerticalFunnel,
                AutoLayoutType.Spiral
            };
        }

        /// <summary>
        /// Names are hard-coded English strings, and an unlisted type shows its enum member name.
        /// </summary>
        private static string GetLayoutDisplayName(AutoLayoutType type)
        {
            switch (type)
            {
                case AutoLayoutType.Preserve:
                    return "Preserve";
                case AutoLayoutType.ForceDirected:
                    return "Force-directed";
                case AutoLayoutType.Smart:
                    return "Smart";
                case AutoLayoutType.GridRows:
                    return "Rows";
                case AutoLayoutType.GridColumns:
                    return "Columns";
                case AutoLayoutType.Circle:
                    return "Circle";
                case AutoLayoutType.CircleAround:
                    return "Around center";
                case AutoLayoutType.Cascade:
                    return "Cascade";
                case AutoLayoutType.HorizontalFunnel:
                    return "Horizontal funnel";
                case AutoLayoutType.VerticalFunnel:
                    return "Vertical funnel";
                case AutoLayoutType.Spiral:
                    return "Spiral";
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// SelectedValue holds the AutoLayoutType that LayoutListItem passed to its base. If
        /// nothing is selected or the value has another type, SelectedLayoutType is left unchanged
        /// while the dialog still closes with OK.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            AutoLayoutType selectedValue;
            object returnValue = layoutsView.SelectedValue;
            if (returnValue is AutoLayoutType)
            {
                selectedValue = (AutoLayoutType)returnValue;
                SelectedLayoutType = selectedValue;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.layoutsView = new EnhancedListBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(473, 403);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(554, 403);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // layoutsView
            // 
            this.layoutsView.LineBackgroundAlternating = false;
            this.layoutsView.AllowDrop = true;
            this.layoutsView.AllowItemMoving = false;
            this.layoutsView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.layoutsView.AutoHideScrollbar = false;
            this.layoutsView.BackColor = SystemColors.Window;
            this.layoutsView.BasicGridItemWidth = 220;
            this.layoutsView.BasicGridSpacing = 8;
            this.layoutsView.BasicGroupHeaderHeight = 18;
            this.layoutsView.BasicItemHeight = 40;
            this.layoutsView.CheckOnClick = false;
            this.layoutsView.CustomItemDrawing = false;
            this.layoutsView.DisplayMember = null;
            this.layoutsView.ForeColor = SystemColors.WindowText;
            this.layoutsView.GroupFont = new Font("Segoe UI", 9F);
            this.layoutsView.ItemPadding = new Padding(8, 0, 8, 0);
            this.layoutsView.ListBoxType = null;
            this.layoutsView.Location = new Point(12, 12);
            this.layoutsView.Name = "layoutsView";
            this.layoutsView.SelectedIndex = -1;
            this.layoutsView.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            this.layoutsView.ShowCheckBoxes = false;
            this.layoutsView.ShowEmptyGroups = true;
            this.layoutsView.Size = new Size(617, 385);
            this.layoutsView.TabIndex = 12;
            this.layoutsView.UseDefaultTheme = true;
            this.layoutsView.UseDifferentStyleForUnfocusedSelection = true;
            this.layoutsView.ValueMember = null;
            this.layoutsView.ViewMode = EnhancedListViewMode.Grid;
            // 
            // LayoutChoiceForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(641, 438);
            this.Controls.Add(this.layoutsView);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayoutChoiceForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "LayoutChoiceForm";
            this.ResumeLayout(false);
        }
    }
}
