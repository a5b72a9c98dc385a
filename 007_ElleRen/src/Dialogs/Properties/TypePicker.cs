/*
 * A combo box of the project's types beside a browse button, raising TypeChanged when the user
 * changes the type by choosing, typing or browsing. The updating flag is set while Project or
 * SelectedType fill the box from code, so those fills raise no TypeChanged. Reading SelectedType
 * turns the box back into a type: the chosen item if its name still matches the text, otherwise a
 * type found by that name, otherwise a new type of that name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Dialogs.Pickers;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Chooses the type of a typed element: the project's types in a combo box (a typed name
    /// becomes the type of that name), or a model element picked with the browse button.
    /// </summary>
    public class TypePicker : UserControl
    {
        private readonly ThemedComboBox typeComboBox;
        private readonly Button browseButton;
        private Project project;
        /// <summary>
        /// True only while code fills the combo box; OnTypeChanged raises nothing while it is set.
        /// </summary>
        private bool updating;

        public event EventHandler TypeChanged;

        /// <summary>
        /// A combo box of default values that follows the chosen type; may be null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ComboBox DefaultValueComboBox { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                updating = true;
                typeComboBox.Clear();
                // Without a project or a type manager the list stays empty, though a name can
                // still be typed.
                if (project?.TypeManager != null) typeComboBox.AddItems(project.TypeManager.GetAllTypes(true));
                updating = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UmlType SelectedType
        {
            get
            {
                // The chosen item counts only while the text still shows its name; once the user
                // edits the text, the name lookup below decides.
                if (typeComboBox.SelectedItem is UmlType type && type.Name == typeComboBox.Text) return type;
                if (string.IsNullOrWhiteSpace(typeComboBox.Text)) return null;
                // With text "int" and no matching chosen item, the type manager's "int" is
                // returned; without a project or when no type is found, a new type named "int" is
                // made.
                return project?.TypeManager?.GetTypeByName(typeComboBox.Text, true) ?? new UmlType(typeComboBox.Text);
            }
            set
            {
                updating = true;
                // A type that is not listed is added first, so that it can be selected.
                if (value != null && !typeComboBox.ContainsValue(value)) typeComboBox.AddItem(value);
                typeComboBox.SelectedValue = value;
                // The text is set on its own so that a null value also empties it.
                typeComboBox.Text = value?.Name ?? "";
                updating = false;
            }
        }

        internal ThemedComboBox InspectorComboBox => typeComboBox;

        internal Button InspectorBrowseButton => browseButton;

        public TypePicker()
        {
            browseButton = new Button { Name = "browseButton", Text = "...", Width = 24, Dock = DockStyle.Right };
            typeComboBox = new ThemedComboBox { Name = "typeComboBox", Dock = DockStyle.Fill, DisplayMember = nameof(UmlType.Name), AllowCustomValues = true };
            // Choosing an item and typing text both report a change.
            typeComboBox.SelectedItemChanged += (sender, e) => OnTypeChanged();
            typeComboBox.TextUpdate += (sender, e) => OnTypeChanged();
            browseButton.Click += BrowseButton_Click;
            Controls.Add(typeComboBox);
            Controls.Add(browseButton);
            Size = new Size(300, 24);
        }

        private void OnTypeChanged()
        {
            if (!updating) TypeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // Without a project there are no types to browse, so the button does nothing.
            if (project == null) return;
            using ElementPickerForm picker = new ElementPickerForm(project);
            if (picker.ShowDialog(this) == DialogResult.OK && picker.SelectedModelElement != null)
            {
                // The SelectedType setter raises nothing, so the change is reported on the next
                // line.
                SelectedType = project.TypeManager.GetTypeForElement(picker.SelectedModelElement);
                OnTypeChanged();
            }
        }
    }
}
