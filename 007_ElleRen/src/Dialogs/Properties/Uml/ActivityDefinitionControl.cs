/*
 * A property page for an activity that passes all parameter editing to the embedded
 * activityParameterNodesControl. The constructor builds the designer layout, gives the child the
 * project, then localizes. Loading casts the model element to UmlActivity and hands it to the
 * child. Saving wraps the child's save command, plus one AddConcreteActivityNodeParametersCommand
 * per ConcreteUmlActivity view of the activity, into a single CombinedCommand.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Activity;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using GarreTix.Controls.FastGrid;
using System;
using System.Windows.Forms;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Resources;
using GarreTix.Localization;



namespace ElleRen.Dialogs.Properties.Uml
{
    public partial class ActivityDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public ActivityDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            // Initialize has to follow InitializeComponent, because activityParameterNodesControl
            // is only created there and is null before that.
            Initialize();
            ApplyLocalization();
        }

        private void Initialize()
        {
            activityParameterNodesControl.Project = Project;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // A concrete element is loaded through its model element, so both entry points fill
            // the page the same way.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException for anything other than a UmlActivity.
            UmlActivity umlActivity = (UmlActivity)item;
            activityParameterNodesControl.LoadParameters(umlActivity);
            return true;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Returns no command for a concrete element; the changes are built in the
            // model-element overload.
            return null;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
        {
            UmlActivity umlActivity = (UmlActivity)item;
            List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();
            commands.Add(activityParameterNodesControl.GetSaveCommand(umlActivity));
            // Only ConcreteUmlActivity views get a command. For example, an activity with two such
            // views and one other view yields three commands: the parameter command and two node
            // commands.
            foreach (IConcreteDiagramElement elem in umlActivity.ConcreteElements)
            {
                if (elem is ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity)
                    commands.Add(new AddConcreteActivityNodeParametersCommand(elem));
            }
       
            // The parameter save comes first in the combined list, ahead of the per-view commands.
            return new GarreTix.Common.Commands.CombinedCommand("ActivityProperties", commands);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer Localizer = GarreTix.Localization.Localizer.Instance.GetControlLocalizer(this);
            Localizer.AutoLocalizeControl(this);

            return Localizer;
        }

        public string LocalizedFormName
        {
            get
            {
                return "ActivityDefinition";
            }
        }

        private void activityParameterNodesControl_Load(object sender, EventArgs e)
        {
        }

    }
}
