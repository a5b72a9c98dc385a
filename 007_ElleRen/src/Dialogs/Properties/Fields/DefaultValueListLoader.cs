/*
 * Fills a default-value combo box for a UML type. When the type refers to an enumeration, its
 * enumeration items are listed. Otherwise, if a project is given, each UmlObject whose classifier
 * is the referenced element is listed. In all other cases the box is cleared. The type comes
 * either straight from the caller or from the selected value of a type combo box.
 */
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.Fields
{
    public class DefaultValueListLoader
    {
        private UmlType type;
        private Project project;

        public UmlType Type => this.type;

        public Project Project => this.project;

        public DefaultValueListLoader(ThemedComboBox typeComboBox, Project project = null)
        {
            // Type stays null when nothing is selected or the value is not a UmlType, so
            // SetValuesTo then clears the box.
            if (typeComboBox.SelectedListItem != null && typeComboBox.SelectedValue is UmlType newType)
            {
                this.type = newType;
            }

            this.project = project;
        }

        public DefaultValueListLoader(UmlType type, Project project = null)
        {
            this.type = type;
            this.project = project;
        }

        public void SetValuesTo(ThemedComboBox defaultValueComboBox)
        {
            if (this.type != null && this.type.ReferencedElement is UmlEnumeration enumeration)
            {
                // Batches the clear and the additions into one update.
                defaultValueComboBox.BeginUpdate();
                defaultValueComboBox.Clear();
                foreach (var item in enumeration.EnumerationItems)
                {
                    defaultValueComboBox.AddItem(item);
                }
                defaultValueComboBox.EndUpdate();
            }
            else if (this.type?.ReferencedElement != null && this.project != null)
            {
                // The object casts compare references, so only instances of that exact element
                // match.
                var items = this.project.FindModelElements(x => 
                    x is UmlObject instance && 
                    (object)instance.ClassifierReference == (object)this.type.ReferencedElement);

                defaultValueComboBox.BeginUpdate();
                defaultValueComboBox.Clear();
                foreach (var item in items)
                {
                    defaultValueComboBox.AddItem(item);
                }
                defaultValueComboBox.EndUpdate();
            }
            else
            {
                // Reached when there is no type, no referenced element, or no project.
                defaultValueComboBox.Clear();
            }
        }
    }
}
