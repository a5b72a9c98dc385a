/*
 * Edits the guard condition of a UML control flow through one single-line text box. LoadElement
 * shows the flow's Guard, edits are reported through FieldValueChanged, and GetSaveCommand wraps
 * the box text in a SetControlFlowCommand. Pages that localize named keys pick each control by
 * hand; this page instead asks for a control localizer and hands the whole page to
 * AutoLocalizeControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.PropertiesCommands;

using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class ControlFlowDefinitionControl : PropertiesEditorPage, ILocalizable
    {
		#region Constructor
		public ControlFlowDefinitionControl (IPropertiesDialog form, Project project)
        : base(form, project)
        {
			InitializeComponent();
            ApplyLocalization();
        }
        #endregion Constructor

        #region Interface Methods

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // Throws InvalidCastException when the element is not a UmlControlFlow.
            UmlControlFlow flow = (UmlControlFlow) item;
            this.guardTextBox.Text = flow.Guard;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The text is passed as typed, without trimming, so leading or trailing spaces become
            // part of the guard.
            return new SetControlFlowCommand((UmlControlFlow) item, this.guardTextBox.Text);
        }
        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            // The localizer is obtained from this page's ILocalizable identity rather than from an
            // explicit section name.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this as ILocalizable);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ControlFlowDefinition"; }
        }

        #endregion

        #region Event Handlers

        private void guardTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        #endregion

		#region Windows Forms Designer

		protected override void Dispose(bool disposing) 
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The label keeps the name operationLabel although it sits above the guard box, and its
		/// designer text carries the ## prefix used on the automatically localized pages.
		/// </summary>
		private void InitializeComponent()
        {
            this.guardTextBox = new System.Windows.Forms.TextBox();
            this.operationLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // guardTextBox
            // 
            this.guardTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.guardTextBox.Location = new System.Drawing.Point(3, 16);
            this.guardTextBox.Name = "guardTextBox";
            this.guardTextBox.Size = new System.Drawing.Size(414, 20);
            this.guardTextBox.TabIndex = 17;
            this.guardTextBox.TextChanged += new System.EventHandler(this.guardTextBox_TextChanged);
            // 
            // operationLabel
            // 
            this.operationLabel.AutoSize = true;
            this.operationLabel.Location = new System.Drawing.Point(3, 0);
            this.operationLabel.Name = "operationLabel";
            this.operationLabel.Size = new System.Drawing.Size(97, 13);
            this.operationLabel.TabIndex = 16;
            this.operationLabel.Text = "##GuardConstraint";
            // 
            // ControlFlowDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.guardTextBox);
            this.Controls.Add(this.operationLabel);
            this.Name = "ControlFlowDefinitionControl";
            this.Size = new System.Drawing.Size(420, 221);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion Windows Forms Designer

		#region Controls
		private System.ComponentModel.IContainer components;

        private TextBox guardTextBox;
		private Label operationLabel;

		#endregion Controls
	}
}
