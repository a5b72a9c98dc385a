using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties.ModelPart;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// The general tab of the properties dialog: the edited element's name in a text box and its other
    /// properties in an ElementPropertyPage, as the field editor forms show them on their general tab.
    /// </summary>
    public class GeneralTabControl : UserControl
    {
        private readonly ElementPropertyPage elementPropertyPage;
        private readonly ThemedTextBox nameTextBox;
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
                nameTextBox.Text = (value as INamedItem)?.Name ?? "";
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
            // The element's name above its other properties (docked after the page, so laid out first).
            nameTextBox = new ThemedTextBox { Name = "nameTextBox", Dock = DockStyle.Top };
            nameTextBox.TextChanged += (sender, e) => DataChanged?.Invoke(this, e);
            Controls.Add(nameTextBox);
        }

        /// <summary>
        /// The command that writes the changed values back; null when nothing is edited.
        /// </summary>
        public Command GetSaveCommand()
        {
            if (editedModelElement == null) return null;
            Command command = elementPropertyPage.GetSaveCommand();
            return nameTextBox.Text == ((INamedItem)editedModelElement).Name ? command
                : new CombinedCommand("SetProperties", new List<Command> { new RenameModelElementCommand(editedModelElement, nameTextBox.Text), command });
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
