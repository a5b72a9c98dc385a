using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Controls.NewDiagramMenu;

partial class ModelChoiceControl {
	private IContainer components = null;

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	#region Component Designer generated code

	private void InitializeComponent() {
		modelComboBox = new ThemedComboBox();
		modelLabel = new Label();
		SuspendLayout();
		// 
		// modelComboBox
		// 
		modelComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		modelComboBox.DropDownKind = ComboBoxKind.DropDownList;
		modelComboBox.Location = new Point(85, 4);
		modelComboBox.Name = "modelComboBox";
		modelComboBox.Size = new Size(256, 21);
		modelComboBox.TabIndex = 0;
		modelComboBox.MouseClick += modelComboBox_MouseClick;
		// 
		// modelLabel
		// 
		modelLabel.AutoSize = true;
		modelLabel.Location = new Point(3, 7);
		modelLabel.Name = "modelLabel";
		modelLabel.Size = new Size(50, 13);
		modelLabel.TabIndex = 1;
		modelLabel.Text = "##Folder";
		// 
		// ModelChoiceControl
		// 
		AutoScaleMode = AutoScaleMode.None;
		Controls.Add(modelLabel);
		Controls.Add(modelComboBox);
		Name = "ModelChoiceControl";
		Size = new Size(344, 30);
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion
}
