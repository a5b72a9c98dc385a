/*
 * Provides the properties-dialog page for a SysML frame by hosting one SysMLFrameControl that
 * fills the page and passing loading to it. Saving works on the model element only: the embedded
 * control supplies the model change, and each concrete SysML frame drawn from that element gets a
 * parameters command, all wrapped in one combined command.
 */
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Activity;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.SysML
{
    public class FrameDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// Created in InitializeComponent; every load and the model save go through this control.
        /// </summary>
        private SysMLFrameControl frameControl;

        public string LocalizedFormName
        {
            get
            {
                return "FrameDefinition";
            }
        }

        private System.ComponentModel.IContainer components = null;

        public FrameDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();

            // Must come after InitializeComponent, which is where frameControl is created.
            frameControl.Project = project;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return frameControl.LoadElement(item);
        }

        protected override bool LoadElement(IModelElement item)
        {
            return frameControl.LoadElement(item);
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // The concrete-element overload contributes no command; only the model-element
            // overload builds one.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            SysMLFrame frame = item as SysMLFrame;

            List<Command> commands = new List<Command>();
            // GetModelSaveCommand returns a function, which is called here with the frame to
            // produce the command, and that command goes first in the list.
            commands.Add(frameControl.GetModelSaveCommand()(frame));

            foreach (IConcreteDiagramElement concreteElement in frame.ConcreteElements)
            {
                // Concrete elements of any other kind are skipped.
                if (concreteElement is ConcreteSysMLFrame) commands.Add(new AddConcreteActivityNodeParametersCommand(concreteElement));
            }

            return new CombinedCommand("FrameProperties", commands);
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
            this.frameControl = new SysMLFrameControl();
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
    }
}
