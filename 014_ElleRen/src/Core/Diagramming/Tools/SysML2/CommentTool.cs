using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Comments
	/// </summary>
	public class CommentTool : EntityTool<ConcreteSysMLComment>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public CommentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) 
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLComment> CreateNewEntity()
        {
            // The comment receives a project default name for SysMLComment, the same type that
            // GetElementType reports.
            ConcreteSysMLComment definition = new SysMLComment(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLComment)))
                .CreateTypedDiagramElement();
            // The size is applied after creation, so the node starts with its default bounds.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLComment>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity.
			return typeof(ConcreteSysMLComment);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the same type passed to GetDefaultName.
			return typeof(SysMLComment);
		}
    }
}
