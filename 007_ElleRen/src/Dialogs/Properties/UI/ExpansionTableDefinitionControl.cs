/*
 * Lets the user choose which element an ExpansionTable expands, through an ElementReferenceBox
 * limited to expandable elements. LoadElement shows the table's current ExpandedElement in the
 * box, and GetSaveCommand wraps the box's selection in a
 * SetExpandedElementToExpansionTableCommand. As on the sibling pages, the diagram-element
 * overloads forward to the model element or return null.
 */
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.LocalizationCommands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UI
{
    public partial class ExpansionTableDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public ExpansionTableDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            // The box searches this project for candidates, and the filter keeps only
            // IExpandableElement items selectable.
            this.elementReferenceBox.Project = project;
            this.elementReferenceBox.Filter = x => x is ElleRen.Core.DiagramItems.IExpandableElement;
        }

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ExpansionTableDefinition"; }
        }

        #endregion



        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // The expanded element lives on the model element, so loading goes through
            // ModelElement.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            ExpansionTable table = item as ExpansionTable;
            // An ExpandedElement that is not an IIdentifiableProjectItem shows as no selection,
            // because the `as` cast gives null.
            elementReferenceBox.SelectedReference = table.ExpandedElement as IIdentifiableProjectItem;
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The selection is cast back to IExpandableElement; with nothing selected the command
            // receives null.
            return new SetExpandedElementToExpansionTableCommand(item as ExpansionTable, elementReferenceBox.SelectedReference as IExpandableElement);
        }
    }
}
