/*
 * Places an exhibit state usage. CreateNewEntity names a new SysMLExhibitStateUsage from the
 * project default, turns it into a ConcreteSysMLExhibitState at RectangleF.Empty, and applies the
 * default size. The getters report that model and diagram pair of types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a SysML exhibit state usage.
    /// </summary>
    public class ExhibitStateTool : EntityTool<ConcreteSysMLExhibitState>
    {
        public ExhibitStateTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLExhibitState> CreateNewEntity()
        {
            // The model class carries a Usage suffix, but the diagram class
            // ConcreteSysMLExhibitState does not, so both names must be kept as they stand.
            ConcreteSysMLExhibitState element = (new SysMLExhibitStateUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLExhibitStateUsage), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLExhibitState>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLExhibitState);
        }

        /// <summary>
        /// Must stay the type passed to GetDefaultName in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SysMLExhibitStateUsage);
        }
    }
}
