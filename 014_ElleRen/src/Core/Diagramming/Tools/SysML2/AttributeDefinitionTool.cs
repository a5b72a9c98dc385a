using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 AttributeDefinitions
	/// </summary>
	public class AttributeDefinitionTool : EntityTool<ConcreteSysMLAttributeDefinition>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public AttributeDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLAttributeDefinition> CreateNewEntity()
        {
            // The default name is looked up for SysMLAttributeDefinition, the same type that
            // GetElementType reports.
            ConcreteSysMLAttributeDefinition definition = new SysMLAttributeDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLAttributeDefinition)))
                .CreateTypedDiagramElement();
            // The default size is applied to the diagram element after it is created.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLAttributeDefinition>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity.
			return typeof(ConcreteSysMLAttributeDefinition);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the same type passed to GetDefaultName, so both must change together.
			return typeof(SysMLAttributeDefinition);
		}
    }
}
