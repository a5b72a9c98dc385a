/*
 * Resizes a group of diagram elements so their width, height or both match a reference element,
 * while each element keeps its own X and Y. Execute first runs the base group Execute, then
 * switches on the chosen mode to one of three resize loops. Undo and Redo are not overridden here,
 * so reverting a resize is left to the base class.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;

namespace ElleRen.Core.Commands
{
	public class MakeSameCommand : MementoGroupCommand<IConcreteDiagramElement>, IBoundsCommand
	{
		private MakeSameType makeSameType = MakeSameType.Width;
		private IConcreteDiagramElement referenceItem;

		public MakeSameType MakeSameType
		{
			set
			{
				makeSameType = value;
			}
			get
			{
				return makeSameType;
			}
		}

		public IConcreteDiagramElement ReferenceItem
		{
			set
			{
				referenceItem = value;
			}
			get
			{
				return referenceItem;
			}
		}

		public MakeSameCommand(IConcreteDiagramElement referenceItem, List<IConcreteDiagramElement> items,
			MakeSameType makeSameType)
			: base(items)
		{
			this.makeSameType = makeSameType;
			this.referenceItem = referenceItem;
		}

		public override Command Execute()
		{
			// The base Execute is called before any bounds are changed.
			base.Execute();
			// Any value outside the three handled cases leaves every item unchanged.
			switch (makeSameType)
			{
				case MakeSameType.Width:
					MakeSameWidth();
					break;
				case MakeSameType.Height:
					MakeSameHeight();
					break;
				case MakeSameType.Both:
					MakeSameBoth();
					break;
			}
			return this;
		}

		private void MakeSameBoth()
		{
			// The reference size is read once before the loop, so if the reference item is also in
			// the group it just gets its own size back. For example, a reference of 80x40 turns an
			// item at (10,20) sized 30x30 into (10,20) sized 80x40.
			float width = referenceItem.Bounds.Width;
			float height = referenceItem.Bounds.Height;
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				item.Bounds = new RectangleF(item.Bounds.X, item.Bounds.Y, width, height);
			}
		}

		private void MakeSameHeight()
		{
			float height = referenceItem.Bounds.Height;
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				// Only the height is replaced; position and width are kept.
				item.Bounds = new RectangleF(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, height);
			}
		}

		private void MakeSameWidth()
		{
			float width = referenceItem.Bounds.Width;
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				item.Bounds = new RectangleF(item.Bounds.X, item.Bounds.Y, width, item.Bounds.Height);
			}
		}

		public override string ToString()
		{
			return "Make Same - " + makeSameType.ToString();
		}
	}
}
