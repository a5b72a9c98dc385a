/*
 * Lets a properties dialog show and edit a BPMN data input's collection flag and data state.
 * LoadElement casts the model element to BpmnDataInput, binds the state picker to that element's
 * project and fills both fields; GetSaveCommand reads the same two fields back into one combined
 * command. The diagram-element overloads either forward to the model element (load) or return null
 * (save). Ticking the checkbox reports the edit to the base page through FieldValueChanged.
 */
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class DataInputDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public string LocalizedFormName { get { return "DataInputDefinitionControl"; } }

        public DataInputDefinitionControl(ItemPropertiesForm form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            this.ApplyLocalization();

            stateReferenceBox.NewElementType = typeof(BpmnDataState);

            // Only elements that are BpmnDataState pass this filter, which matches the type the
            // picker creates.
            stateReferenceBox.Filter = x => x is BpmnDataState;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // A direct cast, so passing any model element other than a BpmnDataInput throws
            // InvalidCastException.
            var op = (BpmnDataInput)item;

            // The picker uses the edited element's project, not the one given to the constructor.
            stateReferenceBox.Project = op.Project;

            stateReferenceBox.SelectedReference = op.State;
            isCollectionCheckBox.Checked = op.IsCollection;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            var op = (BpmnDataInput)item;

            var cmds = new List<Command>();

            cmds.Add(new SetCollectionCommand(op, isCollectionCheckBox.Checked));

            // Any command Confirm returns is added before SetDataStateCommand, so it runs ahead of
            // the step that assigns the selected state; a null result adds nothing.
            var isCmd = stateReferenceBox.Confirm();
            if (isCmd != null)
            {
                cmds.Add(isCmd);
            }

            // The as-cast gives null when nothing is selected or the selection is not a
            // BpmnDataState, so the state is then set to null.
            cmds.Add(new SetDataStateCommand(op, stateReferenceBox.SelectedReference as BpmnDataState));

            // The collection flag is written every time, even when it is unchanged.
            return new CombinedCommand("SetDataInputProperties", cmds);
        }

        private void isCollectionCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the checkbox is wired to this handler; the state picker is not.
            FieldValueChanged();
        }
    }
}
