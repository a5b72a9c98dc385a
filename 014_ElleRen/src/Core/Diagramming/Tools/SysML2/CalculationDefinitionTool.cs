using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Calculation Definitions
	/// </summary>
	public class CalculationDefinitionTool : EntityTool<ConcreteSysMLCalculationDefinition>
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="canvas">Canvas</param>
        /// <param name="definition">Tool Definition</param>
        /// <param name="parameters">Tool creation parameters</param>
        public CalculationDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLCalculationDefinition> CreateNewEntity()
        {
            // The default name is requested for SysMLCalculationDefinition, the same type that
            // GetElementType reports.
            ConcreteSysMLCalculationDefinition definition = new SysMLCalculationDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLCalculationDefinition))) 
                .CreateTypedDiagramElement();
            // The size is applied after the typed element is created, so the node starts with its
            // default bounds.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLCalculationDefinition>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity.
			return typeof(ConcreteSysMLCalculationDefinition);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the same type passed to GetDefaultName, so naming and the reported type
			// agree.
			return typeof(SysMLCalculationDefinition);
		}
    }
}
