/*
 * Creates SysML constraint blocks: CreateNewEntity names a SysMLConstraintBlock by the project's
 * default for that type and stereotype, copies the tool's composite-structure flag onto it, wraps
 * it in its typed diagram element and adds the stereotype if one is set.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.SysML
{
	public class ConstraintBlockTool : EntityTool<ConcreteSysMLConstraintBlock>
	{
		/// <summary>
		/// Defaults to true, so tools built without the third constructor argument make constraint
		/// blocks that allow composite structure.
		/// </summary>
		private bool allowCompositeStructure = true;
		public bool AllowCompositeStructure
		{
			get { return allowCompositeStructure; }
			set { allowCompositeStructure = value; }
		}

		public override ConcreteSysMLConstraintBlock CreateNewEntity()
		{
			// The initializer sets the flag before CreateTypedDiagramElement runs, so the diagram
			// element sees it.
			var result = new SysMLConstraintBlock(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConstraintBlock), stereotype))
							 {AllowCompositeStructure = allowCompositeStructure}
				.CreateTypedDiagramElement();
			if (!string.IsNullOrEmpty(stereotype))
				result.AddStereotype(Stereotype);
			return result;
		}

		public ConstraintBlockTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}
		public ConstraintBlockTool(CanvasProcessor canvas, string stereotype)
			: base(canvas)
		{
			this.stereotype = stereotype;
		}
		public ConstraintBlockTool(CanvasProcessor canvas, string stereotype, bool allowCompositeStructure)
			: base(canvas)
		{
			this.stereotype = stereotype;
			this.allowCompositeStructure = allowCompositeStructure;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteSysMLConstraintBlock);
		}

		public override Type GetElementType()
		{
			return typeof(SysMLConstraintBlock);
		}
	}
}
