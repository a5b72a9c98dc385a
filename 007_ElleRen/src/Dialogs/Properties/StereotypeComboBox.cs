using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ElleRen.Controls.MultiValueComboBoxControl;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;
using StereotypeManager = ElleRen.Core.Projecting.Stereotypes.StereotypeManager;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Picks the stereotypes of one item, as StereotypesControl does in a list: the choices are the
    /// stereotypes known for the item, the chosen ones are those it carries; a typed name becomes a
    /// new stereotype.
    /// </summary>
    public class StereotypeComboBox : MultiValueComboBox, ISaveableEditor
    {
        private IStereotypable editedItem;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStereotypable EditedItem
        {
            get { return editedItem; }
            set
            {
                editedItem = value;
                Clear();
                ClearSelectedItems();
                if (editedItem == null) return;
                foreach (Stereotype stereotype in StereotypeManager.Instance.GetStereotypesFor(editedItem).Union(editedItem.Stereotypes).Distinct())
                    AddItem(stereotype);
                AddSelectedItems(editedItem.Stereotypes.Select(s => new ValueItem(s.Name, s)));
            }
        }

        public List<Stereotype> GetAppliedStereotypes()
        {
            return SelectedItems.Select(x => x.Value as Stereotype ?? (Stereotype)x.Label).ToList();
        }

        /// <summary>
        /// Null when nothing is edited or the item is neither an element nor a field.
        /// </summary>
        internal GarreTix.Common.Commands.Command GetChangeCommand()
        {
            if (editedItem is IStereotypableElement element) return new ChangeStereotypesCommand(element, GetAppliedStereotypes());
            if (editedItem is IStereotypableField field) return new ChangeFieldStereotypesCommand(field, GetAppliedStereotypes());
            return null;
        }

        /// <summary>
        /// The chosen items, as a dialog's saved state keeps them.
        /// </summary>
        public object GetEditorState()
        {
            return SelectedItems.ToList();
        }

        public void SetEditorState(object state)
        {
            ClearSelectedItems();
            AddSelectedItems((IEnumerable<ValueItem>)state);
        }

        /// <summary>
        /// Replaces the item's stereotypes with the chosen ones, in their order.
        /// </summary>
        internal void ApplyStereotypes()
        {
            if (editedItem == null) return;
            List<Stereotype> stereotypes = GetAppliedStereotypes();
            editedItem.ClearStereotypes();
            editedItem.AddStereotypes(stereotypes);
        }
    }
}
