/*
 * Provides the canvas tool that creates Venn labels. CreateNewEntity makes a VennLabel in the
 * canvas's project, named with the project's default name for that type, then returns it as a
 * sized concrete diagram element. The two type getters report the label type and its concrete
 * element type.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Venn;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Venn
{
    public class VennLabelTool : EntityTool<ConcreteVennLabel>
    {
        public VennLabelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteVennLabel> CreateNewEntity()
        {
            // A null stereotype is passed when asking for the default name, and the element starts
            // with empty bounds until SetDefaultSize runs.
            ConcreteVennLabel concreteVennLabel = new VennLabel(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(VennLabel), (Stereotype)null)).CreateTypedDiagramElement(RectangleF.Empty);
            concreteVennLabel.SetDefaultSize();
            return new CreationResult<ConcreteVennLabel>(concreteVennLabel);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteVennLabel);
        }

        public override Type GetElementType()
        {
            return typeof(VennLabel);
        }

    }
}
