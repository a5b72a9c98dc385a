using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
	/// <summary>
	/// Gives containers a layout (a copy of another container's, say) and lays them out with it;
	/// Undo puts the elements back where they were and restores the old layouts.
	/// </summary>
	public class SetContainerLayoutCommand : GroupCommand<ConcreteDiagramElementBase>, IBoundsCommand
	{
		private readonly ContainerLayout layout;
		protected Dictionary<ConcreteDiagramElementBase, ContainerLayout> savedValues = new Dictionary<ConcreteDiagramElementBase, ContainerLayout>();

		public SetContainerLayoutCommand(IEnumerable<IConcreteDiagramElement> elements, ContainerLayout layout)
			: base(elements.GetBases())
		{
			this.layout = layout;
		}

		public override Command Execute()
		{
			// Cleared on each run because Redo calls Execute again.
			savedValues.Clear();
			foreach (ConcreteDiagramElementBase item in Items.Items)
			{
				savedValues.Add(item, item.ContainerLayout);
				SetLayout(item, layout.Clone(item));
			}
			return this;
		}

		public override void Undo()
		{
			foreach (ConcreteDiagramElementBase item in Items.Items)
			{
				if (savedValues.ContainsKey(item))
					SetLayout(item, savedValues[item]);
			}
		}

		public override void Redo()
		{
			Execute();
		}

		private static void SetLayout(ConcreteDiagramElementBase item, ContainerLayout newLayout)
		{
			// The old layout gives the elements back their bounds before the new one arranges them.
			item.ContainerLayout?.RestoreElementsLayout();
			item.ContainerLayout = newLayout;
			newLayout?.ApplyLayout();
		}
	}
}
