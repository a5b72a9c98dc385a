/*
 * Modal dialog that asks for one stereotype name for an element and suggests the distinct
 * stereotype names already in the element's project. The caller builds it with the element, shows
 * it, and reads Result only after an OK result. OK stays disabled until the trimmed name is
 * non-empty. On OK the trimmed text becomes Result, and if the save box is checked it is also
 * registered for the element's type name with the shared StereotypeManager and saved.
 */
using GarreTix.Controls.Base;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using StereotypeManager = ElleRen.Core.Projecting.Stereotypes.StereotypeManager;

namespace ElleRen.Dialogs.Properties
{
    public partial class StereotypeForm : DialogForm
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Stereotype Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
        /// <summary>
        /// Filled by okButton_Click from the trimmed combo text, and null until then unless a
        /// caller assigns Result.
        /// </summary>
        private Stereotype result;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStereotypable Element
        {
            get
            {
                return element;
            }
        }
        private IStereotypable element;

        public StereotypeForm(IStereotypable forElement)
        {
            InitializeComponent();

            InitializeScalingAndTheme();

            okButton.Enabled = false;

            element = forElement;

            // A null element, or an element without a project, leaves the suggestion list empty,
            // so the name must be typed.
            BindProjectStereotypes(forElement?.Project);
        }

        private void BindProjectStereotypes(Project? project)
        {
            if (project == null)
                return;

            var stereotypesInProject = project.FindModelElements(item => item is Core.DiagramItems.Uml.UmlStereotype);

            // Distinct collapses UML stereotype elements that share a name, so three elements
            // named "entity" give one suggestion.
            var stereotypeNames = stereotypesInProject.Select(x => x.Name).Distinct();
            nameComboBox.BeginUpdate();
            nameComboBox.Clear();
            foreach (var stereotype in stereotypeNames)
            {
                nameComboBox.AddItem(stereotype);
            }
            nameComboBox.EndUpdate();
        }

        private void StereotypeForm_Load(object sender, System.EventArgs e)
        {
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // WinForms copies the button's OK result to the form before Click runs, so resetting
            // it to None keeps the dialog open for a blank or whitespace-only name.
            if (nameComboBox.Text.Trim().Length == 0)
                DialogResult = DialogResult.None;
            else
            {
                // Assigning the string relies on an implicit conversion from string to Stereotype.
                result = nameComboBox.Text.Trim();
                if (saveCheckBox.Checked)
                {
                    SaveStereotype(result);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void SaveStereotype(Stereotype stereotype)
        {
            StereotypeManager.Instance.AddStereotypeForType(stereotype.Name, element.TypeName);
            StereotypeManager.Instance.Save();
        }

        public override string LocalizedFormName
        {
            get { return "StereotypeForm"; }
        }

        private void nameText_TextChanged(object sender, System.EventArgs e)
        {
            okButton.Enabled = nameComboBox.Text.Trim().Length != 0;
        }
    }
}
