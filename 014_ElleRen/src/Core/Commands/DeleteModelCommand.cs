using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Deletes a group of models, each removed from its parent model if nested or from the project
	/// if top-level.
	/// </summary>
	public class DeleteModelCommand : GroupCommand<Model>, IProjectItemLifeCycleCommand, IProjectTreeChangeCommand
	{
		public DeleteModelCommand(List<Model> items, Project project)
			: base(items)
		{
			this.project = project;
		}

		private Project project;
		public Project Project
		{
			get { return project; }
			set { project = value; }
		}


		public override Command Execute()
		{
            foreach (var model in Items.Items)
            {
                // ParentModel is read before removal; Undo relies on it still pointing to the old
                // parent afterwards.
                if (model.ParentModel == null)
                {
                    project.RemoveModel(model);
                }
                else
                {
                    model.ParentModel.RemoveNestedModel(model);
                }
            }
            return this;
		}

		public override void Undo()
		{
            foreach (var model in Items.Items)
            {
                // Undo appends models back in list order, so their original position among
                // siblings is not restored by this code.
                if (model.ParentModel == null)
                {
                    project.AddModel(model);
                }
                else
                {
                    model.ParentModel.AddNestedModel(model);
                }
            }
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
