/*
 * Property page that edits the extension point of a UmlExtend model element. LoadElement copies
 * ExtensionPoint into the text box, and each edit is reported through FieldValueChanged.
 * GetSaveCommand turns the current text into a SetExtensionPointCommand, while diagram-level
 * elements get no command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public partial class ExtendDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public string LocalizedFormName
        {
            get { return "ExtendDefinitionControl"; }
        }

        public ExtendDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            ApplyLocalization();
        }

        /// <summary>
        /// Only the label is localized, through a key-to-component map sent under this page's form
        /// name and the "Control" section. The method always returns null here.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            var controls = new Dictionary<string, Component>();
            controls.Add("ExtensionPoint", extensionPointLabel);
            Localizer.Instance.LocalizeComponents(LocalizedFormName, "Control", controls);
            return null;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Loading a diagram shape defers to its model element, so both overloads fill the box
            // the same way.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException if the dialog passes anything other than a
            // UmlExtend.
            var extend = (UmlExtend)item;

            extensionPointText.Text = extend.ExtensionPoint;
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command is built for the diagram-level element; only the model element is
            // changed.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The text is passed as typed, including an empty string when the box is cleared.
            return new SetExtensionPointCommand((UmlExtend)item, extensionPointText.Text);
        }

        private void extensionPointText_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }
    }
}
