using System.Collections.Generic;
using ElleRen.Core.Projecting.Management;
using ElleRen.ProjectManagement.Data;

namespace ElleRen.Forms.ProjectManagement
{
	/// <summary>
	/// The teams of the project-management data, the project's or the global one.
	/// </summary>
	public class TeamManagementForm : NamedItemsManagementForm<Team>
	{
		public TeamManagementForm(MainForm mainForm, ManagementData data)
			: base(mainForm, data)
		{
		}

		public override string LocalizedFormName => "TeamManagementForm";

		protected override List<Team> GetItems(ManagementData data) => data.CommonData.Teams;

		protected override string GetName(Team item) => item.Name;

		protected override void SetName(Team item, string name) => item.Name = name;
	}
}
