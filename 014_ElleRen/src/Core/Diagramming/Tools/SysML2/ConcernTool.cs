using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Concern Usages
	/// </summary>
	public class ConcernTool : EntityTool<ConcreteSysMLConcern>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public ConcernTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLConcern> CreateNewEntity()
        {
            // The default name is requested for the usage type SysMLConcernUsage, the same type
            // that GetElementType reports.
            ConcreteSysMLConcern concern = new SysMLConcernUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConcernUsage)))
                .CreateTypedDiagramElement();
            // The size is set after creation, so the node starts with its default bounds.
            concern.SetDefaultSize();

			return new CreationResult<ConcreteSysMLConcern>(concern);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity.
			return typeof(ConcreteSysMLConcern);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the same type used for the default name, so both must change together.
			return typeof(SysMLConcernUsage);
		}
    }
}
