using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties.ModelPart;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// The general tab of the properties dialog: the edited element's own properties (name and the
    /// rest) in an ElementPropertyPage, as the field editor forms show them on their general tab.
    /// </summary>
    public class GeneralTabControl : UserControl
    {
        private readonly ElementPropertyPage elementPropertyPage;
        private IConcreteDiagramElement editedDiagramElement;
        private IModelElement editedModelElement;

        public event EventHandler DataChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TaggedValuesControl AssociatedTaggedValuesControl { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IConcreteDiagramElement EditedDiagramElement
        {
            get { return editedDiagramElement; }
            set
            {
                editedDiagramElement = value;
                if (value != null) elementPropertyPage.DiagramElement = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelElement EditedModelElement
        {
            get { return editedModelElement; }
            set
            {
                editedModelElement = value;
                // With a diagram element the page already shows its model element.
                if (editedDiagramElement == null || editedDiagramElement.ModelElement != value) elementPropertyPage.ModelElement = value;
            }
        }

        public GeneralTabControl()
        {
            elementPropertyPage = new ElementPropertyPage
            {
                Name = "elementPropertyPage",
                Dock = DockStyle.Fill,
                AutoScroll = true,
                IncludeFieldsWithCustomEditor = false,
                MinimumLabelWidth = 200,
                FieldHeight = 24,
                RowOffset = 6,
                LevelOffset = 20,
            };
            elementPropertyPage.ValueChanged += (sender, e) => DataChanged?.Invoke(this, e);
            Controls.Add(elementPropertyPage);
        }

        /// <summary>
        /// The command that writes the changed values back; null when nothing is edited.
        /// </summary>
        public Command GetSaveCommand()
        {
            return editedModelElement == null ? null : elementPropertyPage.GetSaveCommand();
        }

        public Dictionary<string, object> GetEditorValues()
        {
            return elementPropertyPage.GetEditorResults(editedModelElement).Values;
        }

        public object GetEditorValue(string key)
        {
            GetEditorValues().TryGetValue(key, out object value);
            return value;
        }
    }
}
