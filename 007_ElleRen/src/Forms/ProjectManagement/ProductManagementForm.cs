using System.Collections.Generic;
using ElleRen.Core.Projecting.Management;
using ElleRen.ProjectManagement.Data;

namespace ElleRen.Forms.ProjectManagement
{
	/// <summary>
	/// The products (product projects) of the project-management data, the project's or the
	/// global one.
	/// </summary>
	public class ProductManagementForm : NamedItemsManagementForm<ProductProject>
	{
		public ProductManagementForm(MainForm mainForm, ManagementData data)
			: base(mainForm, data)
		{
		}

		public override string LocalizedFormName => "ProductManagementForm";

		protected override List<ProductProject> GetItems(ManagementData data) => data.CommonData.Projects;

		protected override string GetName(ProductProject item) => item.Name;

		protected override void SetName(ProductProject item, string name) => item.Name = name;
	}
}
