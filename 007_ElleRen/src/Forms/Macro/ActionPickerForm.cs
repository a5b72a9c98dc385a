/*
 * Lets the user pick one command from the default catalog in a dialog. On load the catalog's
 * definitions are sorted by name and listed, each item carrying its definition as its tag. The OK
 * button stays disabled until the list reports a selection, and clicking it copies that item's
 * definition into Result before the dialog closes with OK.
 */
using GarreTix;
using GarreTix.Controls.Base;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.Forms.Macro
{
	public class ActionPickerForm : DialogForm
	{
		public override string LocalizedFormName
		{
			get { return "MacroActionPicker"; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CommandDefinition Result { get; private set; }

		private System.ComponentModel.IContainer components = null;
		private Button okButton;
		private Button cancelButton;
		private EnhancedListBox actionListBox;

		public ActionPickerForm()
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			SetMinimumSize(194, 140);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			BindActions();
		}

		private void BindActions()
		{
			// OrderBy is stable, so definitions with equal names keep their catalog order.
			var orderedDefinitions = CommandCatalog.Default.Definitions.OrderBy(x => x.Name);
			actionListBox.BeginUpdate();

			foreach (var definition in orderedDefinitions)
			{
				actionListBox.AddItem(new EnhancedListItem(definition.Name, false, definition), false);
			}
			actionListBox.EndUpdate();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Only this handler sets Result, so it stays null when the dialog is cancelled.
			this.Result = this.actionListBox.SelectedListItem.Tag as CommandDefinition;
		}

		private void actionListBox_ItemSelected(object sender, EventArgs e)
		{
			this.okButton.Enabled = this.actionListBox.SelectedListItem != null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			okButton = new Button();
			cancelButton = new Button();
			actionListBox = new EnhancedListBox();
			SuspendLayout();
			// 
			// okButton
			// 
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.DialogResult = DialogResult.OK;
			okButton.Enabled = false;
			okButton.Location = new System.Drawing.Point(204, 311);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 1;
			okButton.Text = "%%Buttons.OK";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new EventHandler(okButton_Click);
			// 
			// cancelButton
			// 
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(285, 311);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 2;
			cancelButton.Text = "%%Buttons.Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// actionListBox
			// 
			actionListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			actionListBox.BackColor = System.Drawing.Color.White;
			actionListBox.BorderStyle = BorderStyle.FixedSingle;
			actionListBox.CheckOnClick = false;
			actionListBox.ItemHeight = 20;
			actionListBox.Location = new System.Drawing.Point(12, 12);
			actionListBox.Name = "actionListBox";
			actionListBox.SelectedIndex = -1;
			actionListBox.ShowCheckBoxes = false;
			actionListBox.Size = new System.Drawing.Size(348, 293);
			actionListBox.TabIndex = 0;
			actionListBox.ItemSelected += new EventHandler(actionListBox_ItemSelected);
			// 
			// ActionPickerForm
			// 
			AcceptButton = okButton;
			AutoScaleMode = AutoScaleMode.None;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(372, 346);
			Controls.Add(actionListBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			Location = new System.Drawing.Point(0, 0);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ActionPickerForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "ActionPickerForm";
			ResumeLayout(false);
		}
	}
}
