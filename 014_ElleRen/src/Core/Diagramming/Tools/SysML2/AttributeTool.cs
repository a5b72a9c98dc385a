using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Attribute Usages
	/// </summary>
	public class AttributeTool : EntityTool<ConcreteSysMLAttribute>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public AttributeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) 
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLAttribute> CreateNewEntity()
        {
            // The usage type has its own default name, separate from the attribute definition
            // tool.
            ConcreteSysMLAttribute definition = new SysMLAttributeUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLAttributeUsage)))
                .CreateTypedDiagramElement();
            // The size is set after creation, so the node starts with its default bounds.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLAttribute>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity.
			return typeof(ConcreteSysMLAttribute);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the same type that keys the default name above.
			return typeof(SysMLAttributeUsage);
		}
    }
}
