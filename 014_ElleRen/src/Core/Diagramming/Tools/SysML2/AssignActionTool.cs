using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 AssignActions
	/// </summary>
	public class AssignActionTool : EntityTool<ConcreteSysMLAssignmentAction>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public AssignActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) 
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLAssignmentAction> CreateNewEntity()
        {
            // The model type is SysMLAssignmentActionUsage, and the default name is requested for
            // that same type.
            ConcreteSysMLAssignmentAction definition = new SysMLAssignmentActionUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLAssignmentActionUsage))) 
                .CreateTypedDiagramElement();
            // The size is applied after creation, so the new node starts with its default bounds.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLAssignmentAction>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity.
			return typeof(ConcreteSysMLAssignmentAction);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the same type used for the default name in CreateNewEntity.
			return typeof(SysMLAssignmentActionUsage);
		}
    }
}
