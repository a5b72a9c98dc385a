/*
 * Property page for the URI of a UmlPackage. LoadElement copies a non-null Uri into the text box,
 * and each edit is reported through FieldValueChanged. GetSaveCommand sends the text in a
 * SetPackageUriCommand, while diagram-level elements produce no command.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Package;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;

namespace ElleRen.Dialogs.Properties
{
    public partial class PackageDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public PackageDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            ApplyLocalization();
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // A diagram shape is loaded through its model element, so both overloads show the same
            // URI.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            var package = (UmlPackage)item;
            // A null Uri leaves the box unchanged, which is empty on a fresh page. Saving without
            // edits then sends an empty string, because TextBox.Text returns an empty string
            // rather than null.
            if (package.Uri != null)
            {
                uriTextBox.Text = package.Uri;
            }

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command is built for the diagram-level element; only the package itself changes.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            return new SetPackageUriCommand((UmlPackage)item, uriTextBox.Text);
        }        

        public SpecializedLocalizer ApplyLocalization()
        {
            // The whole control is localized through AutoLocalizeControl instead of per-label
            // keys.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "PackageDefinition"; }
        }

        private void uriTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

    }
}
