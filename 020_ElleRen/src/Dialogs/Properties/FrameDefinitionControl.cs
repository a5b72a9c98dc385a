/*
 * Properties page for frame elements that hands loading and the model save command to an embedded
 * UmlFrameControl, then adds a parameter command for each concrete frame. The constructor builds
 * the child control first, then localizes, then gives it the project.
 */
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Activity;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties.Uml;

namespace ElleRen.Dialogs.Properties
{
    public partial class FrameDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public string LocalizedFormName
        {
            get
            {
                return "FrameDefinition";
            }
        }
        public FrameDefinitionControl(ItemPropertiesForm form, Project project)
            : base(form, project)
        {
            // frameControl is created only by this call, so the two lines after it depend on it
            // running first.
            this.InitializeComponent();
            this.ApplyLocalization();
            this.frameControl.Project = project;
        }
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer((ILocalizable)this);
            localizer.AutoLocalizeControl((Control)this);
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

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Concrete diagram elements get no save command from this page.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            UmlFrame frame = item as UmlFrame;
            List<Command> commands = new List<Command>();
            // The frame control supplies a function that builds the model save command for the
            // given frame; it is added first, so it comes before the per-diagram commands.
            commands.Add(this.frameControl.GetModelSaveCommand().Invoke(frame));
            foreach (IConcreteDiagramElement concretePackage in frame.ConcreteElements)
            {
                // Only concrete elements of type ConcreteUmlFrame get a parameters command; others
                // are skipped.
                if (concretePackage is ConcreteUmlFrame)
                {
                    commands.Add(new AddConcreteActivityNodeParametersCommand(concretePackage));
                }
            }
            // All collected commands are grouped into one command named "FrameProperties".
            return new CombinedCommand("FrameProperties", commands);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from a finalizer
            // path.
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
