using System.Windows.Forms;
using ElleRen.Core.ChangeTracking;
using ElleRen.Forms.ChangeTracking;

namespace ElleRen.Forms
{
	/// <summary>
	/// Window that shows the tracked changes of one item (an element, a diagram or a folder).
	/// </summary>
	public class ChangesForm : MainFormChild
	{
		private readonly ChangesControl changesControl = new ChangesControl { Dock = DockStyle.Fill };

		public ChangesForm(MainForm mainForm, IChangeTrackingPrincipal item)
			: base(mainForm)
		{
			Controls.Add(changesControl);
			ActiveItem = item;
		}

		public override string LocalizedFormName => "ChangesForm";

		/// <summary>The item whose changes are shown.</summary>
		public IChangeTrackingPrincipal ActiveItem
		{
			get => changesControl.ChangeItem;
			set
			{
				changesControl.ChangeItem = value;
				Text = (value as Core.Projecting.INamedItem)?.Name;
			}
		}
	}
}
