/*
 * Embeds a use-case flow editor as a page of the item properties form. Loading a diagram element
 * forwards its model element, which is cast to a use case and handed to the editor together with
 * the page's project. Edits in the editor raise DataChanged, which the page relays to its base
 * class. Saving a model element returns the editor's command; the diagram-element overload returns
 * none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Forms.UseCases;

namespace ElleRen.Dialogs.Properties
{
    public class UseCaseEventFlowControl : PropertiesEditorPage, ILocalizable
    {
        private IContainer components;
        private UseCaseFlowEditorControl useCaseFlowEditorControl;

        public string LocalizedFormName
        {
            get { return "UseCaseEventFlow"; }
        }

        public UseCaseEventFlowControl(ItemPropertiesForm form, Project project)
            : base(form, project)
        {
            this.InitializeComponent();

            this.ApplyLocalization();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Both load overloads end up in the model-element path, so a diagram item and its
            // model element show the same use case.
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // A direct cast, so any element that is not a UmlUseCase throws InvalidCastException.
            UmlUseCase useCase = ((UmlUseCase)item);
            // Replaces the immediate mode set in InitializeComponent; it is set before Project and
            // UseCase are assigned.
            useCaseFlowEditorControl.CommandExecutionMode =
                DefinitionCommandExecutionMode.ConfirmedExecution;
            useCaseFlowEditorControl.Project = this.Project;
            useCaseFlowEditorControl.UseCase = useCase;

            return true;
        }

        public override Command GetSaveCommand(ref  IConcreteDiagramElement item)
        {
            // No command for the diagram-element overload; the editor's changes are returned only
            // through the model-element overload.
            return null;
        }
        
        public override Command GetSaveCommand(ref IModelElement item)
        {
            return useCaseFlowEditorControl.GetCommand();
        }

        private void useCaseFlowEditorControl_DataChanged(object sender, EventArgs e)
        {
            // Tells the base page that a field changed whenever the editor reports changed data.
            this.FieldValueChanged();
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
            this.useCaseFlowEditorControl = new UseCaseFlowEditorControl();
            this.SuspendLayout();
            // 
            // useCaseFlowEditorControl
            // 
            this.useCaseFlowEditorControl.CommandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;
            this.useCaseFlowEditorControl.Dock = DockStyle.Fill;
            this.useCaseFlowEditorControl.Location = new Point(0, 0);
            this.useCaseFlowEditorControl.Name = "useCaseFlowEditorControl";
            this.useCaseFlowEditorControl.Size = new Size(430, 476);
            this.useCaseFlowEditorControl.TabIndex = 0;
            this.useCaseFlowEditorControl.DataChanged += new EventHandler(this.useCaseFlowEditorControl_DataChanged);
            // 
            // UseCaseEventFlowControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.useCaseFlowEditorControl);
            this.MinimumSize = new Size(300, 365);
            this.Name = "UseCaseEventFlowControl";
            this.Size = new Size(430, 476);
            this.ResumeLayout(false);
        }
    }
}
