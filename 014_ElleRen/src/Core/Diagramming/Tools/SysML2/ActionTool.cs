using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Actions
	/// </summary>
	public class ActionTool : EntityTool<ConcreteSysMLAction>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public ActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLAction> CreateNewEntity()
        {
            // The default name is requested for the model type SysMLAction, the same type that
            // GetElementType reports.
            ConcreteSysMLAction definition = new SysMLAction(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLAction)))
                .CreateTypedDiagramElement();
            // The default size is applied to the diagram element, not to the model element it
            // wraps.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLAction>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity, since this tool reports it as
			// what it creates.
			return typeof(ConcreteSysMLAction);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is also the type passed to GetDefaultName, so both stay in step.
			return typeof(SysMLAction);
		}
    }
}
