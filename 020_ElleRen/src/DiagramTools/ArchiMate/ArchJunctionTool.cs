/*
 * Placement tool for ArchiMate junctions. CreateNewEntity creates an ArchJunction under the
 * project's default name and sizes its diagram element. When the tool's parameters are
 * ArchJunctionToolParameters, it copies their junction type onto the model element. The result is
 * wrapped in a CreationResult, and the constructor passes the tool definition and parameters
 * straight to the base class.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchJunctionTool : EntityTool<ConcreteArchJunction>
    {
        public ArchJunctionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteArchJunction> CreateNewEntity()
        {
            var element = new ArchJunction(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchJunction))).CreateTypedDiagramElement(RectangleF.Empty);
            // Size is set first because the element was created from RectangleF.Empty.
            element.SetDefaultSize();
            // The And and Or entries of the catalog differ only by the junction type they pass.
            if (Parameters is ArchJunctionToolParameters parameters)
                element.ModelElement.JunctionType = parameters.JunctionType;

            return new CreationResult<ConcreteArchJunction>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchJunction);
        }

        public override Type GetElementType()
        {
            return typeof(ArchJunction);
        }


    }
}
