/*
 * Defines one custom diagram element in a two-column form of labels and inputs. Both constructors
 * edit a single ElementDefinition instance: the first one makes a new definition with basic type
 * Element and size 100×60, and the second edits a definition passed in. The constructor copies the
 * definition's values into the controls. The OK handler checks the name and, only if it is set,
 * writes every control back into the same instance, so a cancelled dialog leaves the definition
 * unchanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Projecting;

namespace ElleRen.CustomDiagramCreation
{
    /// <summary>
    /// Defines one element of a custom diagram: its id, name, description, basic type, whether it
    /// contains others, its default size and caption format. A new definition is made for the
    /// diagram; an existing one is changed only when the dialog ends with OK.
    /// </summary>
    public class ElementDefinitionForm : DialogForm
    {
        private readonly TextBox idTextBox = new TextBox { Name = "idTextBox", Dock = DockStyle.Fill };
        private readonly TextBox nameTextBox = new TextBox { Name = "nameTextBox", Dock = DockStyle.Fill };
        private readonly TextBox descriptionTextBox = new TextBox { Name = "descriptionTextBox", Dock = DockStyle.Fill, Multiline = true, Height = 60 };
        private readonly ComboBox basicTypeComboBox = new ComboBox { Name = "basicTypeComboBox", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox containerCheckBox = new CheckBox { Name = "containerCheckBox", Text = "Container", AutoSize = true };
        /// <summary>
        /// Width and height are limited to 1–10000; the constructor clamps loaded sizes into this
        /// range.
        /// </summary>
        private readonly NumericUpDown widthUpDown = new NumericUpDown { Name = "widthUpDown", Minimum = 1, Maximum = 10000, DecimalPlaces = 0 };
        private readonly NumericUpDown heightUpDown = new NumericUpDown { Name = "heightUpDown", Minimum = 1, Maximum = 10000, DecimalPlaces = 0 };
        private readonly TextBox captionFormatTextBox = new TextBox { Name = "captionFormatTextBox", Dock = DockStyle.Fill };

        /// <summary>
        /// The instance edited in place; callers read it after OK, including the one the first
        /// constructor makes.
        /// </summary>
        public ElementDefinition ElementDefinition { get; }

        public override string LocalizedFormName
        {
            get { return "ElementDefinitionForm"; }
        }

        public ElementDefinitionForm(Project project, CustomDiagramDefinition customDiagram)
            : this(project, customDiagram, new ElementDefinition(customDiagram) { BasicType = BasicElementType.Element, DefaultSize = new SizeF(100, 60) })
        {
        }

        public ElementDefinitionForm(Project project, CustomDiagramDefinition customDiagram, ElementDefinition element)
        {
            ElementDefinition = element;

            // The first column sizes to the labels, and the second takes the remaining width for
            // the inputs.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Puts width and height side by side in one cell.
            var size = new FlowLayoutPanel { AutoSize = true };
            size.Controls.Add(widthUpDown);
            size.Controls.Add(heightUpDown);
            AddRow(table, "idLabel", "ID:", idTextBox);
            AddRow(table, "nameLabel", "Name:", nameTextBox);
            AddRow(table, "descriptionLabel", "Description:", descriptionTextBox);
            AddRow(table, "basicTypeLabel", "Basic type:", basicTypeComboBox);
            // The check box carries its own text, so its label is empty.
            AddRow(table, "containerLabel", "", containerCheckBox);
            AddRow(table, "sizeLabel", "Default size:", size);
            AddRow(table, "captionFormatLabel", "Caption format:", captionFormatTextBox);
            Controls.Add(table);

            var okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
            AddDialogButtons(okButton, cancelButton);
            okButton.Click += OkButton_Click;
            ClientSize = new Size(420, 320);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            Name = "ElementDefinitionForm";

            // Enum.GetValues lists aliased enum members with the same value more than once;
            // Distinct leaves one entry for each value.
            basicTypeComboBox.Items.AddRange(Enum.GetValues(typeof(BasicElementType)).Cast<object>().Distinct().ToArray());
            idTextBox.Text = element.ID;
            nameTextBox.Text = element.Name;
            descriptionTextBox.Text = element.Description;
            // The boxed enum value selects the equal item; if none is equal, nothing is selected.
            basicTypeComboBox.SelectedItem = element.BasicType;
            containerCheckBox.Checked = element.IsContainer;
            // NumericUpDown.Value throws outside Minimum and Maximum, so a width of 0 becomes 1
            // and 20000 becomes 10000.
            widthUpDown.Value = (decimal)Math.Max(1, Math.Min(10000, element.DefaultSize.Width));
            heightUpDown.Value = (decimal)Math.Max(1, Math.Min(10000, element.DefaultSize.Height));
            captionFormatTextBox.Text = element.CaptionFormat;
            InitializeScalingAndTheme();
        }

        /// <summary>
        /// Adds a label and then a control, which fills one row of the two-column table.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string labelName, string text, Control control)
        {
            table.Controls.Add(new Label { Name = labelName, Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            // A blank ID takes the trimmed name; a name of " Task " with an empty ID gives "Task"
            // for both.
            string id = string.IsNullOrWhiteSpace(idTextBox.Text) ? name : idTextBox.Text.Trim();
            if (name.Length == 0)
            {
                // The dialog stays open until the element has a name.
                DialogResult = DialogResult.None;
                nameTextBox.Focus();
                return;
            }
            // The writes start only after the name check, so a rejected OK changes nothing.
            ElementDefinition.ID = id;
            ElementDefinition.Name = name;
            // Description and caption format are stored untrimmed, unlike the ID and name.
            ElementDefinition.Description = descriptionTextBox.Text;
            // With nothing selected, the basic type keeps its earlier value.
            if (basicTypeComboBox.SelectedItem is BasicElementType basicType)
                ElementDefinition.BasicType = basicType;
            ElementDefinition.IsContainer = containerCheckBox.Checked;
            ElementDefinition.DefaultSize = new SizeF((float)widthUpDown.Value, (float)heightUpDown.Value);
            ElementDefinition.CaptionFormat = captionFormatTextBox.Text;
        }
    }
}
