using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Calculation Usages
	/// </summary>
	public class CalculationTool : EntityTool<ConcreteSysMLCalculation>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public CalculationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) 
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLCalculation> CreateNewEntity()
        {
            // The usage type is named with its own default, separate from the calculation
            // definition tool.
            ConcreteSysMLCalculation definition = new SysMLCalculationUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLCalculationUsage))) 
                .CreateTypedDiagramElement();
            // The size is set after creation, so the node starts with its default bounds.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLCalculation>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity.
			return typeof(ConcreteSysMLCalculation);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the same type that keys the default name above.
			return typeof(SysMLCalculationUsage);
		}
    }
}
