/*
 * Shows an editable text definition of the selected diagram element or model element, and writes
 * edited text back to the elements through the fast properties parser. A flag records user edits,
 * and ConfirmChanges applies the pending text and clears it. ConfirmChanges runs on Apply, on
 * validation while the editor has focus, and before EditDefinition or Clear replace the text.
 * Pending text is therefore applied to the element it was written for, before the editor moves on.
 * Both EditDefinition overloads reset the flag after loading, so loading text never counts as an
 * edit.
 */
namespace ElleRen.Sidebars.FastEditor
{
    using ElleRen.Core.Projecting;
    using ElleRen.FastEditor;
    using ElleRen.Forms;
    using GarreTix.Localization;
    using System;
    using System.Collections.Generic;
    using ElleRen.Core;
    using ElleRen.Sidebars.Base;
    using System.Linq;

    public partial class FastEditorSidebar : BaseSidebar, ILocalizable
    {
        /// <summary>
        /// Copy of the selection passed to the diagram overload of EditDefinition;
        /// ApplyQuickProperties sends these elements to the parser along with the edited element.
        /// </summary>
        private List<IConcreteDiagramElement> editedElements = new List<IConcreteDiagramElement>();
        private IConcreteDiagramElement editedElement = null;
        private IModelElement editedModelElement = null;
        private bool somethingChanged = false;


        #region ILocalizable Members

        public string LocalizedFormName
        {
            get { return "MainForm"; }
        }

        #endregion
        public FastEditorSidebar()
        {
            this.InitializeComponent();
            this.ApplyLocalization();
        }

        private void ItemDefinitionText_TextChanged(object sender, EventArgs e)
        {
            // Programmatic Text assignments in EditDefinition and Clear also raise TextChanged;
            // the focus check, and the flag's reset there, keep those from marking the text as changed.
            if(this.itemDefinitionText.Focused) somethingChanged = true;
        }

        /// <summary>
        /// Parses the text only when a model element is loaded. The edited element goes first,
        /// followed by the other selected elements without it, so each is passed once with the
        /// edited one at the head. For example, with selection [A, B, C] and B edited, the list is
        /// [B, A, C].
        /// </summary>
        private void ApplyQuickProperties(string propertiesText)
        {
            if (this.editedModelElement != null)
            {
                FastPropertiesParser parser = new FastPropertiesParser(this.Project);
                var list = new List<IConcreteDiagramElement>();
                list.Add(this.editedElement);
                list.AddRange(this.editedElements.Where(x => x != this.editedElement));
                parser.ParseToElement(list, propertiesText);
            }
            // The active editor form repaints its selected items after the parse, and this runs
            // even when no parse took place.
            if (this.ActiveMdiChild is EditorForm detailForm)
            {
                detailForm.DiagramControl.InvalidateSelected();
            }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            var controls = new Dictionary<string, System.ComponentModel.Component>()
            {
                {"ItemDefinition", this.itemDefinitionLabel},
                {"Apply", this.applyButton},
            };

            // Localizes the label and button under the ItemEditorTabPanel section of the MainForm
            // entry. Null is returned, so callers get no specialized localizer.
            Localizer.Instance.LocalizeComponents(this.LocalizedFormName, "ItemEditorTabPanel", controls);
            return null;
        }

        internal void EditDefinition(IConcreteDiagramElement diagramItem, IEnumerable<IConcreteDiagramElement> allSelectedElements)
        {
            if (diagramItem == null)
            {
                return;
            }

            // The pending edit must be applied before the fields below are replaced; otherwise the
            // old text would be parsed onto the newly selected element.
            this.ConfirmChanges();

            this.editedElement = diagramItem;
            this.editedElements = new List<IConcreteDiagramElement>(allSelectedElements);
            this.editedModelElement = diagramItem?.ModelElement;
            // Apply stays disabled until something is loaded, and Clear disables it again.
            this.applyButton.Enabled = true;
            FastPropertiesBuilder builder = new FastPropertiesBuilder();
            this.itemDefinitionText.Text = builder.GetItemDefinition(diagramItem, diagramItem.ModelElement);
            // The text set here is no user change, even while the editor has the focus.
            this.somethingChanged = false;
        }

        internal void EditDefinition(IModelElement modelElement)
        {
            if (modelElement == null)
            {
                return;
            }

            this.ConfirmChanges();

            this.editedModelElement = modelElement;
            this.applyButton.Enabled = true;
            FastPropertiesBuilder builder = new FastPropertiesBuilder();
            // No diagram element is passed, so the builder works from the model element alone.
            this.itemDefinitionText.Text = builder.GetItemDefinition(null, modelElement);
            this.somethingChanged = false;
        }

        /// <summary>
        /// The flag is cleared before parsing. A later call therefore finds nothing pending unless
        /// the user edits again, and a parse that throws is not retried on the next call.
        /// </summary>
        private void ConfirmChanges()
        {
            if (!this.somethingChanged) return;

            this.somethingChanged = false;
            this.ApplyQuickProperties(this.itemDefinitionText.Text);
        }

        internal void Clear()
        {
            // The pending edit is applied before the editor is blanked, so the text is still
            // available to parse.
            this.ConfirmChanges();
            this.editedElement = null;
            this.applyButton.Enabled = false;
            this.itemDefinitionText.Text = "";
            this.somethingChanged = false;
        }

        private void ItemDefinitionText_Validated(object sender, EventArgs e)
        {
            // Commits only while the editor reports focus; otherwise pending text waits for Apply,
            // the next EditDefinition or Clear.
            if (this.itemDefinitionText.Focused) this.ConfirmChanges();
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // Does nothing unless an edit is pending.
            this.ConfirmChanges();
        }
    }
}
