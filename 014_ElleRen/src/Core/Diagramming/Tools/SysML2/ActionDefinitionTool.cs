using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 ActionDefinitions
	/// </summary>
	public class ActionDefinitionTool : EntityTool<ConcreteSysMLActionDefinition>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public ActionDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) 
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLActionDefinition> CreateNewEntity()
        {
            // The default name is looked up by the model type, not the concrete type, so it must
            // match the type returned by GetElementType.
            ConcreteSysMLActionDefinition definition = new SysMLActionDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLActionDefinition)))
                .CreateTypedDiagramElement();
            // Sizing happens after the typed diagram element exists, so the node is created with
            // its default bounds before being handed back.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLActionDefinition>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must stay the concrete type built in CreateNewEntity, since callers use it to
			// identify what this tool places.
			return typeof(ConcreteSysMLActionDefinition);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// The model type here is the same one passed to GetDefaultName, keeping the reported
			// type and the naming sequence in step.
			return typeof(SysMLActionDefinition);
		}
    }
}
