/*
 * Creates N-channel depletion MOSFETs: a model element named by the project's default for its type
 * is turned into its concrete diagram element and given its default size. The two type methods
 * report those same types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places an N-channel depletion MOSFET.
    /// </summary>
    public class TransistorMosfetNChannelDepTool : EntityTool<ConcreteTransistorMosfetNChannelDep>
    {
        public TransistorMosfetNChannelDepTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteTransistorMosfetNChannelDep> CreateNewEntity()
        {
            // The element is created from RectangleF.Empty and has no size until SetDefaultSize
            // runs.
            ConcreteTransistorMosfetNChannelDep element = new TransistorMosfetNChannelDep(Canvas.Project, Canvas.Project.GetDefaultName(typeof(TransistorMosfetNChannelDep), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteTransistorMosfetNChannelDep>(element);
        }

        /// <summary>
        /// Must agree with the element CreateNewEntity returns.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteTransistorMosfetNChannelDep);
        }

        public override Type GetElementType()
        {
            return typeof(TransistorMosfetNChannelDep);
        }
    }
}
