/*
 * Builds the frame tab of a diagram's properties: a "show frame" checkbox over a frame editor that
 * is chosen by the diagram's type. The constructor creates the checkbox, adds the frame editor,
 * localizes the control, then fills both from the diagram. GetSaveCommand reads the edited state
 * back into one combined, undoable command.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Diagrams.SysMLDiagrams;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;
using ElleRen.Dialogs.Properties.SysML;
using ElleRen.Dialogs.Properties.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Diagrams.TabPages {
	public class DiagramFrameControl : UserControl, ILocalizable, ISaveableControl {
		private FrameControl frameControl;
		private CheckBox showFrameCheckBox;
		private IContainer components = null;

		private Diagram diagram;

		public DiagramFrameControl(Diagram diagram) {
			// This must run first, because BindData reads showFrameCheckBox; BindData comes last
			// because it also calls frameControl.LoadElement.
			InitializeComponent();
			this.diagram = diagram;
			InitializeFrameControl();
			ApplyLocalization();
			BindData();
		}

		private void InitializeFrameControl() {
			// SysML diagrams get a SysMLFrameControl and every other diagram a UmlFrameControl;
			// GetSaveCommand repeats this test to pick the matching frame type.
			if (diagram is SysMLDiagram) {
				frameControl = new SysMLFrameControl();
			} else {
				frameControl = new UmlFrameControl();
			}
			frameControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			// A y of 26 puts the editor just below the checkbox, which sits at y 3 and is 17 high.
			frameControl.Location = new Point(0, 26);
			frameControl.Name = "frameControl";
			frameControl.Size = new Size(482, 372);
			frameControl.TabIndex = 5;
			this.Controls.Add(frameControl);
			frameControl.Project = diagram.Project;
		}

		public void BindData() {
			// A null ShowFrame is shown as unchecked.
			if (diagram.ShowFrame.HasValue) showFrameCheckBox.Checked = diagram.ShowFrame.Value; else showFrameCheckBox.Checked = false;
			// With no frame, the editor keeps its initial, empty content.
			if (diagram.Frame != null) frameControl.LoadElement(diagram.Frame);
		}

		public SpecializedLocalizer ApplyLocalization() {
			SpecializedLocalizer l = Localizer.Instance.GetControlLocalizer(this);
			l.AutoLocalizeControl(this);
			return l;
		}

		public string LocalizedFormName {
			get { return "DiagramFrame"; }
		}

		public Command GetSaveCommand() {
			List<Command> cmds = new List<Command>();
			// The checkbox state and the editor's own save command go into a single
			// ShowDiagramFrameCommand.
			if (diagram is SysMLDiagram) cmds.Add(new ShowDiagramFrameCommand<SysMLFrame>(diagram, showFrameCheckBox.Checked, frameControl.GetModelSaveCommand()));
			else cmds.Add(new ShowDiagramFrameCommand<UmlFrame>(diagram, showFrameCheckBox.Checked, frameControl.GetModelSaveCommand()));
			return new CombinedCommand("DiagramFrameProperties", cmds);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
            showFrameCheckBox = new CheckBox();
            SuspendLayout();
            // showFrameCheckBox
            showFrameCheckBox.AutoSize = true;
            showFrameCheckBox.Location = new Point(3, 3);
            showFrameCheckBox.Name = "showFrameCheckBox";
            showFrameCheckBox.Size = new Size(96, 17);
            showFrameCheckBox.TabIndex = 0;
            showFrameCheckBox.Text = "##ShowFrame";
            showFrameCheckBox.UseVisualStyleBackColor = true;
            // DiagramFrameControl
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(showFrameCheckBox);
            Name = "DiagramFrameControl";
            Size = new Size(485, 401);
            ResumeLayout(false);
            PerformLayout();
		}
	}
}
