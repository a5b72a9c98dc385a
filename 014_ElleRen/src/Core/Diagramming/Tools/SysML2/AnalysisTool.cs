using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
	/// <summary>
	/// Tool for creating SysML2 Analysis Case Usages
	/// </summary>
	public class AnalysisTool : EntityTool<ConcreteSysMLAnalysisCase>
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">Canvas</param>
		/// <param name="definition">Tool Definition</param>
		/// <param name="parameters">Tool creation parameters</param>
		public AnalysisTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters )
        {
        }

        /// <summary>
        /// Create a new entity based on the setting in the tool.
        /// </summary>
        public override CreationResult<ConcreteSysMLAnalysisCase> CreateNewEntity()
        {
            // The usage type is named with its own default, separate from the analysis case
            // definition tool.
            ConcreteSysMLAnalysisCase uc = new SysMLAnalysisCaseUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLAnalysisCaseUsage)))
                .CreateTypedDiagramElement();
            // The size is set after the typed element is created, so the node starts with its
            // default bounds.
            uc.SetDefaultSize();

			return new CreationResult<ConcreteSysMLAnalysisCase>(uc);
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the concrete type built in CreateNewEntity.
			return typeof(ConcreteSysMLAnalysisCase);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This type keys the default name above, so the two must change together.
			return typeof(SysMLAnalysisCaseUsage);
		}
    }
}
