/*
 * Provides the canvas tool that creates a lifeline: a ConcreteSysMLLifeline diagram element
 * wrapped around a new SysMLPartUsage with the project's default part name.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class LifelineTool : EntityTool<ConcreteSysMLLifeline>
    {
        public LifelineTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLLifeline> CreateNewEntity()
        {
            // The lifeline is constructed directly around the part usage, not obtained through
            // CreateTypedDiagramElement as in the other entity tools here.
            var element = new ConcreteSysMLLifeline(new SysMLPartUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLPartUsage))));
            element.SetDefaultSize();

            return new CreationResult<ConcreteSysMLLifeline>(element);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLLifeline);
        }

        /// <summary>
        /// The model type is a part usage, so each lifeline stands for a part on the canvas.
        /// </summary>
        public override System.Type GetElementType()
        {
            return typeof(SysMLPartUsage);
        }
    }
}
