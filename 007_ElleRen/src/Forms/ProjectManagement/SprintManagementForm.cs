using System.Collections.Generic;
using ElleRen.Core.Projecting.Management;
using ElleRen.ProjectManagement.Data;

namespace ElleRen.Forms.ProjectManagement
{
	/// <summary>
	/// The sprints of the project-management data, the project's or the global one.
	/// </summary>
	public class SprintManagementForm : NamedItemsManagementForm<Sprint>
	{
		public SprintManagementForm(MainForm mainForm, ManagementData data)
			: base(mainForm, data)
		{
		}

		public override string LocalizedFormName => "SprintManagementForm";

		protected override List<Sprint> GetItems(ManagementData data) => data.CommonData.Sprints;

		protected override string GetName(Sprint item) => item.Name;

		protected override void SetName(Sprint item, string name) => item.Name = name;
	}
}
