/*
 * Runs an automatic layout over the newest diagram element of each given model element in one
 * diagram. Execute records each element's layout memento, applies the layout and refreshes the
 * diagram bounds. Undo writes those mementos back, and Redo runs the whole layout again.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class FutureLayoutCommand : GroupCommand<IModelElement>, ILayoutCommand
	{
		private LayoutMaker layoutMaker;
		private Diagram diagram;
		protected Dictionary<IConcreteDiagramElement, LocationSizeMemento> savedBounds = new Dictionary<IConcreteDiagramElement, LocationSizeMemento>();
		
		public FutureLayoutCommand(Diagram diagram, List<IModelElement> items, LayoutMaker layoutMaker) : base(items)
		{
			this.diagram = diagram;
			this.layoutMaker = layoutMaker;
		}
		
		public override Command Execute()
		{
			// Cleared first so that Redo records fresh mementos rather than adding the same keys
			// twice.
			savedBounds.Clear();
			foreach (var item in Items.Items)
			{
				var diags = diagram.GetNewestElement(item.Uid);
				savedBounds.Add(diags, diags.GetLayoutMemento(null));
			}
			layoutMaker.ApplyLayout(savedBounds.Keys.ToList());
			diagram.UpdateBounds();
			return this;
		}
		
		public override string ToString()
		{
			return "Auto Layout";
		}
		
		public override void Undo()
		{
			foreach (var item in savedBounds)
			{
				((IMultiMementoOriginator)item.Key).SetMemento(item.Value);
			}
		}
		
		public override void Redo()
		{
			Execute();
		}
	}
}
