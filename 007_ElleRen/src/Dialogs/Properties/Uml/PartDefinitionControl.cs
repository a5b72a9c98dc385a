/*
 * Shows a UML part's properties by handing all of the work to an embedded
 * PropertyDefinitionControl that fills the page. The constructor gives it the project, loading
 * passes the part to it, and saving returns the command it builds for that part. The page adds no
 * fields of its own.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Uml
{
    public partial class PartDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Constructors
        public PartDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            // Set after InitializeComponent, which is where the nested control is created.
            propertyDefinitionControl.Project = project;
        }

        #endregion

        #region Localization
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer loc = Localizer.Instance.GetControlLocalizer(this);
            loc.AutoLocalizeControl(this);
            return loc;
        }

        public string LocalizedFormName
        {
            get { return "PartDefinition"; }
        }
        #endregion

        #region Data Reading

        protected override bool LoadElement(IConcreteDiagramElement item)
        {

            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException for any element that is not a UmlPart.
            UmlPart el = (UmlPart)item;
            propertyDefinitionControl.LoadElement(el);
            return true;
        }
        #endregion

        #region Command creating

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command at diagram level; the part is saved through the model-element overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            UmlPart el = (UmlPart)item;
            return propertyDefinitionControl.GetSaveCommand(el);
        }

        #endregion

        /// <summary>
        /// Reports a change in the nested control to the page through FieldValueChanged.
        /// </summary>
        private void propertyDefinitionControl_Changed(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

    }
}
