/*
 * Shows a dialog listing every function in CalculationEngine.Functions, each item showing its key
 * and holding its definition as the tag. OK stays disabled until an item is selected; clicking it
 * stores that definition in Result, and its DialogResult.OK closes the dialog so the caller can
 * read Result.
 */
using GarreTix.Controls.Base;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.DiagramItems.CalculationDiagram.Functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Forms.Table
{
    public class FunctionPickerForm : DialogForm
    {
        private Button okButton;
        private Button cancelButton;
        private EnhancedListBox functionsListBox;

        public override string LocalizedFormName
        {
            get => "FunctionPickerForm";
        }

        /// <summary>
        /// Stays null unless OK was clicked, so callers check the dialog result before reading it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFunctionDefinition Result { get; private set; }

        private IContainer components = null;

        public FunctionPickerForm()
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(194, 140);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list is filled on load rather than in the constructor, once the form is about to
            // be shown.
            BindActions();
        }

        private void BindActions()
        {
            IReadOnlyDictionary<string, IFunctionDefinition> functions = CalculationEngine.Functions;
            functionsListBox.BeginUpdate();
            foreach (KeyValuePair<string, IFunctionDefinition> function in functions)
            {
                functionsListBox.AddItem(new EnhancedListItem(function.Key, false, function.Value), false);
            }
            functionsListBox.EndUpdate();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The as-cast gives null if the selected item's tag is not an IFunctionDefinition.
            Result = functionsListBox.SelectedListItem.Tag as IFunctionDefinition;
        }

        private void FunctionListBox_ItemSelected(object sender, EventArgs e)
        {
            // Tracks the selection so OK is enabled only while an item is selected.
            okButton.Enabled = functionsListBox.SelectedListItem != null;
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
            okButton = new Button();
            cancelButton = new Button();
            functionsListBox = new EnhancedListBox();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Enabled = false;
            okButton.Location = new Point(204, 311);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 1;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(285, 311);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // functionsListBox
            // 
            functionsListBox.AllowDrop = true;
            functionsListBox.AllowItemMoving = false;
            functionsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            functionsListBox.AutoHideScrollbar = false;
            functionsListBox.BackColor = SystemColors.Window;
            functionsListBox.BasicGroupHeaderHeight = 18;
            functionsListBox.BasicItemHeight = 20;
            functionsListBox.CheckOnClick = false;
            functionsListBox.CustomItemDrawing = false;
            functionsListBox.DisplayMember = null;
            functionsListBox.ForeColor = SystemColors.WindowText;
            functionsListBox.GroupFont = new Font("Segoe UI", 9f);
            functionsListBox.ItemPadding = new Padding(8, 0, 8, 0);
            functionsListBox.LineBackgroundAlternating = true;
            functionsListBox.ListBoxType = null;
            functionsListBox.Location = new Point(12, 12);
            functionsListBox.Name = "functionsListBox";
            functionsListBox.SelectedIndex = -1;
            functionsListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            functionsListBox.ShowCheckBoxes = false;
            functionsListBox.ShowEmptyGroups = true;
            functionsListBox.Size = new Size(348, 293);
            functionsListBox.TabIndex = 0;
            functionsListBox.UseDefaultTheme = true;
            functionsListBox.UseDifferentStyleForUnfocusedSelection = true;
            functionsListBox.ValueMember = null;
            functionsListBox.ItemSelected += FunctionListBox_ItemSelected;
            // 
            // FunctionPickerForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new Size(372, 346);
            Controls.Add(functionsListBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FunctionPickerForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "FunctionPickerForm";
            ResumeLayout(false);
        }
    }
}
