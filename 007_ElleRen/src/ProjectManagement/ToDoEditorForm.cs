/*
 * Edits a to-do item in a dialog. The constructor fills the priority list, stores the command
 * context and the item, then copies the item's fields into the controls. The association list is
 * built from the context project's name, the current selection's model element, folder and
 * diagram, plus any reference the item already holds. Clicking OK writes the control values back
 * into the same item object, so changes reach the caller only through OK.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting.Management;
using ElleRen.ProjectManagement.Data;
using ElleRen.Core;
using GarreTix.Controls.Base;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;
using GarreTix.Common.Utils;

namespace ElleRen.ProjectManagement
{
    public partial class ToDoEditorForm : DialogForm
    {
        #region Properties

        /// <summary>
        /// Shared with the caller and changed in place by okButton_Click; no copy is made.
        /// </summary>
        private ToDoItem toDoItem;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToDoItem ToDoItem
        {
            get { return toDoItem; }
            set { toDoItem = value; }
        }

        private ApplicationCommandProcessor context;
        public ApplicationCommandProcessor Context
        {
            get { return context; }
        }
        #endregion

        /// <summary>
        /// Chains to the main constructor with a new item that has empty text; the flag is set
        /// after BindData has already run, and only okButton_Click reads it.
        /// </summary>
        public ToDoEditorForm(ApplicationCommandProcessor context, ManagementData data)
            : this(context, new ToDoItem(data, ""))
        {
            newItem = true;
        }

        private bool newItem = false;

        public ToDoEditorForm(ApplicationCommandProcessor context, ToDoItem toDoItem)
        {
            // Order matters: the priority items must exist before BindData selects one, and
            // context must be stored before BindAssociatedItem reads it.
            InitializeComponent();
            this.InitializeScalingAndTheme();
            this.SetMinimumSize(290, 385);
            this.InitializeComboBoxes();

            this.context = context;
            this.toDoItem = toDoItem;

            this.BindData();
        }

        private void BindData()
        {
            this.BindAssociatedItem();

            // A null EndDate maps to an unchecked picker; okButton_Click maps it back the same
            // way.
            if (toDoItem.EndDate != null)
            {
                endDateTimePicker.Checked = true;
                endDateTimePicker.Value = toDoItem.EndDate.Value;
            }
            else
            {
                endDateTimePicker.Checked = false;
            }

            descriptionTextBox.Text = toDoItem.Text;
            // Picks the entry whose stored TaskPriority matches, among the five added in
            // InitializeComboBoxes.
            priorityComboBox.SetSelectedObjectItemValue(toDoItem.Priority);
            isCompletedCheckBox.Checked = toDoItem.IsCompleted;
        }

        private void BindAssociatedItem()
        {
            // With no context or no context project, the association list stays empty and nothing
            // is selected.
            if (context != null && context.ContextProject != null)
            {
                associationComboBox.AddItem(context.ContextProject.Name);

                if (context.ContextSelection?.ModelElement != null)
                    associationComboBox.AddItem(context.ContextSelection.ModelElement);
                if (context.ContextFolder != null)
                    associationComboBox.AddItem(context.ContextFolder);
                if (context.ContextDiagram != null)
                    associationComboBox.AddItem(context.ContextDiagram);
                // Each existing reference is added only when no entry Equals it, then selected.
                // Model element is handled last, so if an item held several references, that one
                // stays selected.
                if (toDoItem.DiagramReference != null)
                {
                    if (!(from i in associationComboBox.Items
                          where i.Equals(toDoItem.DiagramReference)
                          select i).Any())
                        associationComboBox.AddItem(toDoItem.DiagramReference);
                    associationComboBox.SelectedValue = toDoItem.DiagramReference;
                }
                if (toDoItem.FolderReference != null)
                {
                    if (!(from i in associationComboBox.Items
                          where i.Equals(toDoItem.FolderReference)
                          select i).Any())
                        associationComboBox.AddItem(toDoItem.FolderReference);
                    associationComboBox.SelectedValue = toDoItem.FolderReference;
                }
                if (toDoItem.ModelElementReference != null)
                {
                    if (!(from i in associationComboBox.Items
                          where i.Equals(toDoItem.ModelElementReference)
                          select i).Any())
                        associationComboBox.AddItem(toDoItem.ModelElementReference);
                    associationComboBox.SelectedValue = toDoItem.ModelElementReference;
                }
                // Falls back to index 0, the project name string, which okButton_Click treats as
                // no diagram, folder or element.
                if (associationComboBox.SelectedValue == null)
                    associationComboBox.SelectedIndex = 0;
            }
        }

        private void InitializeComboBoxes()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");

            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Lowest", true), TaskPriority.Lowest));
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Low", true), TaskPriority.Low));
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Normal", true), TaskPriority.Normal));
            // The lookup key is spelled "Hight" while the value is TaskPriority.High; the
            // localizer must hold that exact key.
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Hight", true), TaskPriority.High));
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Highest", true), TaskPriority.Highest));

            // Index 2 is Normal, the default for a new item; BindData then replaces it with the
            // item's own priority.
            priorityComboBox.SelectedIndex = 2;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (endDateTimePicker.Checked)
                toDoItem.EndDate = endDateTimePicker.Value;
            else
                toDoItem.EndDate = null;

            toDoItem.Text = descriptionTextBox.Text;
            // Reads the enum back out of the ObjectComboItem built in InitializeComboBoxes and
            // stores it as an int.
            toDoItem.Priority = (int)((ObjectComboItem)priorityComboBox.SelectedValue).ObjectItem;
            toDoItem.IsCompleted = isCompletedCheckBox.Checked;

            // Each reference is set when the selected entry is of that type and cleared otherwise.
            // For example, selecting a Folder clears any earlier diagram and element references.
            var diag = associationComboBox.SelectedValue as Core.Projecting.Diagram;
            if (diag != null)
                toDoItem.DiagramReference = diag;
            else
                toDoItem.DiagramReference = null;

            var fold = associationComboBox.SelectedValue as Core.Projecting.Folder;
            if (fold != null)
                toDoItem.FolderReference = fold;
            else
                toDoItem.FolderReference = null;

            var elem = associationComboBox.SelectedValue as Core.Projecting.ModelElement;
            if (elem != null)
                toDoItem.ModelElementReference = elem;
            else
                toDoItem.ModelElementReference = null;

            // Created is stamped with local time only for items made by the new-item constructor.
            if (newItem)
                toDoItem.Created = DateTime.Now;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also the key for the specialized localizer that supplies the priority captions.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "ToDoEditorForm"; }
        }

        private void ToDoEditorForm_Load(object sender, EventArgs e)
        {

        }
    }
}
