/*
 * A value item that pairs a display label with a UmlActor for a multi-value combo box.
 */
using ElleRen.Controls.MultiValueComboBoxControl;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.UseCases
{
    public class StakeholderItem : ValueItem
    {
        public StakeholderItem()
		{
		}

		public StakeholderItem(string label, UmlActor value)
			: base(label, value)
		{
		}
    }

}
