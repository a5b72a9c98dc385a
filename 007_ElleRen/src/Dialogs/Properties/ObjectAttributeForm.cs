/*
 * Offers a checked list of a class's attributes, inherited ones included, leaving out any whose
 * name is in presentAttributes. The caller shows the dialog and, after OK, reads
 * SelectedAttributes, which casts the checked items back to AttributeField.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Chooses the attributes of an object's class (inherited ones too) that the object does not
    /// show yet; SelectedAttributes are the ticked ones, read after OK.
    /// </summary>
    public class ObjectAttributeForm : DialogForm
    {
        private readonly CheckedListBox attributesListBox = new CheckedListBox { Name = "attributesListBox", Dock = DockStyle.Fill, CheckOnClick = true };

        /// <summary>
        /// This is evaluated lazily over CheckedItems each time it is enumerated, so it reflects
        /// the checks at the moment of reading.
        /// </summary>
        public IEnumerable<AttributeField> SelectedAttributes => attributesListBox.CheckedItems.Cast<AttributeField>();

        public ObjectAttributeForm(UmlClass umlClass, List<string> presentAttributes)
        {
            // Filtering is by name only, so an inherited attribute that shares a name with a
            // present attribute is hidden as well.
            attributesListBox.Items.AddRange(umlClass.GetAllAttributesIncludingInherited()
                .Where(x => !presentAttributes.Contains(x.Name)).ToArray());
            FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Name = "buttonsPanel", Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
            // The right-to-left flow puts Cancel, added first, at the right edge and OK to its
            // left.
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(okButton);
            Controls.Add(attributesListBox);
            Controls.Add(buttonsPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(320, 300);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Attributes";
        }

        public override string LocalizedFormName => "ObjectAttribute";
    }
}
