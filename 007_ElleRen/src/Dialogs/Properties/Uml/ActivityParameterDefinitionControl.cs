/*
 * Edits an activity parameter node's type, visibility, direction, multiplicity, default value,
 * ordering and uniqueness. The constructor localizes the page and then fills the combo boxes
 * through InitializationHelper. LoadElement copies the node's values into the controls.
 * GetSaveCommand reads them back into seven setter commands and wraps them in one CombinedCommand,
 * so every field is written on each save, whether it was changed or not.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Types;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.Uml
{
    public partial class ActivityParameterDefinitionControl : PropertiesEditorPage, ILocalizable
    {

        #region Constructors
        public ActivityParameterDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            InitializeComboBoxes();
        }
        #endregion

        #region Initialization
        private void InitializeComboBoxes()
        {

            InitializationHelper.InitializeUniqueness(uniquenessComboBox);
            InitializationHelper.InitializeMultiplicity(multiplicityComboBox);
            InitializationHelper.InitializeOrdering(orderingComboBox);
            // The type list is the only one filled from Project; the other helpers receive just
            // the combo box.
            InitializationHelper.InitializeTypes(typeComboBox, Project);
            InitializationHelper.InitializeDirections(directionComboBox);

            // Visibility items are plain names, so LoadElement selects one by setting Text to the
            // visibility's Name, and GetSaveCommand parses SelectedItem back by name.
            visibilityComboBox.Items.AddRange(VisibilityTypes.GetVisibilityTypeNames());
        }



        #endregion

        #region Data Reading

        protected override bool LoadElement(IConcreteDiagramElement item)
        {

            return LoadElement(item.ModelElement);
        }


        protected override bool LoadElement(IModelElement item)
        {
            UmlActivityParameterNode el = (UmlActivityParameterNode)item;
            typeComboBox.SelectedItem = el.Type;
            visibilityComboBox.Text = el.Visibility.Name;
            // The themed combos hold ObjectComboItem entries, so they are selected here by the
            // underlying value and read back through ObjectItem on save.
            orderingComboBox.SetSelectedObjectItemValue(el.Ordering);
            uniquenessComboBox.SetSelectedObjectItemValue(el.Uniqueness);
            directionComboBox.SetSelectedObjectItemValue(el.Direction);
            // Multiplicity is a DropDown combo, so it holds any typed text and is saved as that
            // text.
            multiplicityComboBox.Text = el.Multiplicity;
            defaultValueTextBox.Text = el.DefaultValue;
            return true;
        }
        #endregion

        #region Command creating

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            UmlActivityParameterNode el = (UmlActivityParameterNode)item;
            List<Command> lst = new List<Command>();
            UmlType type;
            // With no selected item, for example after typing "Foo", the type comes from
            // GetTypeByName("Foo", true); otherwise the selected UmlType is used as is.
            if (typeComboBox.SelectedItem == null)
            {
                type = Project.TypeManager.GetTypeByName(typeComboBox.Text, true);
            }
            else
            {
                type = (UmlType)typeComboBox.SelectedItem;
            }

            lst.Add(new SetTypeCommand(el, type));
            // These casts expect a selection in each list combo; a null SelectedItem throws
            // NullReferenceException, and so does the visibility ToString call.
            lst.Add(new SetUniquenessCommand(el, (Uniqueness)((ObjectComboItem)uniquenessComboBox.SelectedItem).ObjectItem));
            lst.Add(new SetOrderingCommand(el, (Ordering)((ObjectComboItem)orderingComboBox.SelectedItem).ObjectItem));
            lst.Add(new SetMultiplicityCommand(el, multiplicityComboBox.Text));
            lst.Add(new SetVisibilityCommand(el, VisibilityTypes.ParseVisibilityByName(visibilityComboBox.SelectedItem.ToString())));
            lst.Add(new SetParameterDirectionCommand(el, (ParameterDirectionType)((ObjectComboItem)directionComboBox.SelectedItem).ObjectItem));
            lst.Add(new SetParameterDefaultValueCommand(el, defaultValueTextBox.Text));
            // The seven commands are returned as a single Command named
            // "ActivityParameterNodeProperties".
            return new CombinedCommand("ActivityParameterNodeProperties", lst);
        }
        #endregion

        #region Localization
        public SpecializedLocalizer ApplyLocalization()
        {
            // The localizer is taken for this control and applied to it automatically, instead of
            // naming each label as the protocol transition page does.
            SpecializedLocalizer loc = Localizer.Instance.GetControlLocalizer(this);
            loc.AutoLocalizeControl(this);
            return loc;
        }

        public string LocalizedFormName
        {
            get { return "ActivityParameterNodeDefinition"; }
        }
        #endregion
    }
}
