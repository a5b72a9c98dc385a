using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Allocation Definitions
	/// </summary>
	public class AllocationDefinitionTool : EntityTool<ConcreteSysMLAllocationDefinition>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public AllocationDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLAllocationDefinition> CreateNewEntity()
        {
            // The default name is taken for SysMLAllocationDefinition, the same type that
            // GetElementType reports.
            ConcreteSysMLAllocationDefinition definition = new SysMLAllocationDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLAllocationDefinition))) 
                .CreateTypedDiagramElement();
            // The default size is applied to the diagram element after the typed element is
            // created from the definition.
            definition.SetDefaultSize();

			return new CreationResult<ConcreteSysMLAllocationDefinition>(definition);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity, since callers use it to
			// identify this tool's output.
			return typeof(ConcreteSysMLAllocationDefinition);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the same type passed to GetDefaultName, so naming and the reported type
			// agree.
			return typeof(SysMLAllocationDefinition);
		}
    }
}
