/*
 * Wraps a single UmlFrameControl as a properties dialog page for UML frames and hands loading
 * straight to that control. Saving works only on the model element. The control's model save
 * command is combined with one AddConcreteActivityNodeParametersCommand for each ConcreteUmlFrame
 * among the model's concrete elements. The concrete-element save yields no command.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Activity;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class FrameDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private Uml.UmlFrameControl frameControl;

        public string LocalizedFormName
        {
            get { return "FrameDefinition"; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// frameControl exists only after InitializeComponent, so its Project can only be set after
        /// that call.
        /// </summary>
        public FrameDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            this.frameControl.Project = project;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // The localizer is looked up from this control itself, and AutoLocalizeControl applies
            // it to the page in one call instead of one key per control.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return this.frameControl.LoadElement(item);
        }

        protected override bool LoadElement(IModelElement item)
        {
            return this.frameControl.LoadElement(item);
        }

        /// <summary>
        /// A null result means this page contributes nothing at the concrete-element level.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            UmlFrame model = item as UmlFrame;

            List<Command> commands = new List<Command>();

            // GetModelSaveCommand returns a function, which is called at once with the frame to
            // build the command. That command goes first in the list.
            commands.Add(this.frameControl.GetModelSaveCommand()(model));


            // Only concrete elements of type ConcreteUmlFrame get a parameters command, and these
            // commands are queued after the frame's own model save command.
            foreach (IConcreteDiagramElement ce in model.ConcreteElements)
            {
                if (ce is ConcreteUmlFrame)
                {
                    commands.Add(new AddConcreteActivityNodeParametersCommand(ce));
                }
            }


            // The combined command runs the collected commands as one unit named FrameProperties.
            var command = new CombinedCommand("FrameProperties", commands);

            return command;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.frameControl = new ElleRen.Dialogs.Properties.Uml.UmlFrameControl();
            this.SuspendLayout();
            // 
            // frameControl
            // 
            this.frameControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameControl.Location = new System.Drawing.Point(0, 0);
            this.frameControl.Name = "frameControl";
            this.frameControl.Size = new System.Drawing.Size(424, 363);
            this.frameControl.TabIndex = 0;
            // 
            // FrameDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.frameControl);
            this.Name = "FrameDefinitionControl";
            this.Size = new System.Drawing.Size(424, 363);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
