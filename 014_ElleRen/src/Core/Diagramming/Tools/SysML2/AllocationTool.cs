using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Allocation Usages
	/// </summary>
	public class AllocationTool : EntityTool<ConcreteSysMLAllocation>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public AllocationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLAllocation> CreateNewEntity()
        {
            // The concrete node is constructed directly around the usage instead of through
            // CreateTypedDiagramElement, and the name is the project default for
            // SysMLAllocationUsage.
            ConcreteSysMLAllocation allocation =
                new ConcreteSysMLAllocation(new SysMLAllocationUsage(
                Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLAllocationUsage))));
            // The size is set on the node once it wraps the usage, giving it its default bounds.
            allocation.SetDefaultSize();

			return new CreationResult<ConcreteSysMLAllocation>(allocation);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the type constructed in CreateNewEntity.
			return typeof(ConcreteSysMLAllocation);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// Same model type as AllocationRelationshipTool; the concrete type tells the node and
			// link forms apart.
			return typeof(SysMLAllocationUsage);
		}
    }
}
