/*
 * Adds a new to-do item with the given text to the current project's management data, then brings
 * up the to-do sidebar so the item is visible.
 */
using ElleRen.Actions.Sidebars;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.Management;
using ElleRen.ProjectManagement.Data;

namespace ElleRen.Actions.General
{
	public class AddNewTodoAction : ApplicationAction
	{
		private string toDoText;

		public AddNewTodoAction(CommandContext context, string toDoText)
			: base(context)
		{
			this.toDoText = toDoText;
		}

		protected override void PerformAction()
		{
			var managementData = Context.Project.ManagementData;
			var newTodoItem = new ToDoItem(managementData, toDoText);
			managementData.ToDoItems.Add(newTodoItem);

			// Only called while the to-do sidebar is not displayed, so an already visible sidebar
			// is left as it is.
			if (!Context.Processor.MainApplicationForm.IsSideBarDisplayed(SidebarType.ToDo)) Context.Processor.MainApplicationForm.ShowOrHideSideBarPanel(SidebarType.ToDo);
		}
	}
}
