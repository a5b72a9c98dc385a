/*
 * Creates SysML blocks for the canvas: CreateNewEntity names a SysMLBlock by the project's default
 * for that type and stereotype, copies the tool's composite-structure flag onto it, wraps it in
 * its typed diagram element and adds the stereotype if one is set.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.SysML
{
	public class BlockTool : EntityTool<ConcreteSysMLBlock>
	{
		private bool allowCompositeStructure = true;
		public bool AllowCompositeStructure
		{
			get { return allowCompositeStructure; }
			set { allowCompositeStructure = value; }
		}

		public override ConcreteSysMLBlock CreateNewEntity()
		{
			// The object initializer runs before CreateTypedDiagramElement, so the diagram element
			// is made from a block that already carries the tool's flag.
			var result = new SysMLBlock(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLBlock), stereotype))
							 {AllowCompositeStructure = allowCompositeStructure}
				.CreateTypedDiagramElement();
			if (!string.IsNullOrEmpty(stereotype))
				result.AddStereotype(Stereotype);
			return result;
		}

		public BlockTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}
		public BlockTool(CanvasProcessor canvas, string stereotype)
			: base(canvas)
		{
			this.stereotype = stereotype;
		}
		public BlockTool(CanvasProcessor canvas, string stereotype,bool allowCompositeStructure)
			: base(canvas)
		{
			this.stereotype = stereotype;
			this.allowCompositeStructure = allowCompositeStructure;
		}

		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteSysMLBlock);
		}

		public override Type GetElementType()
		{
			return typeof (SysMLBlock);
		}
	}
}
