using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Actor Usages
	/// </summary>
	public class ActorTool : EntityTool<ConcreteSysMLActor>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public ActorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLActor> CreateNewEntity()
        {
            // The model element is an actor membership, and the default name is requested for that
            // type rather than for the concrete actor node.
            ConcreteSysMLActor actor = new SysMLActorMembership(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLActorMembership)))
                .CreateTypedDiagramElement();
            // The size is set after creation so the new actor node starts with its default bounds.
            actor.SetDefaultSize();

			return new CreationResult<ConcreteSysMLActor>(actor);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity, which is what callers see.
			return typeof(ConcreteSysMLActor);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// The reported model type is the membership type, matching the type used for the
			// default name above.
			return typeof(SysMLActorMembership);
		}
    }
}
