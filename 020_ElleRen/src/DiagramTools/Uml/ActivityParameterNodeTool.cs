using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places an activity parameter node, optionally carrying a stereotype passed
    /// to the constructor.
    /// </summary>
    public class ActivityParameterNodeTool : EntityTool<ConcreteUmlActivityParameterNode>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ActivityParameterNodeTool(CanvasProcessor canvas) : base(canvas)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="stereotype">The stereotype.</param>
        public ActivityParameterNodeTool(CanvasProcessor canvas, string stereotype)
            : base(canvas)
        {
            // Read by CreateNewEntity for the default name and the optional stereotype.
            this.stereotype = stereotype;
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlActivityParameterNode
        /// </returns>
        public override ConcreteUmlActivityParameterNode CreateNewEntity()
        {
            // The stereotype feeds the default name even when it is null or empty.
            ConcreteUmlActivityParameterNode APN = new UmlActivityParameterNode(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlActivityParameterNode), stereotype)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // Only AddStereotype is under the if; SetDefaultSize on the same line always runs.
            if (!string.IsNullOrEmpty(stereotype))
                APN.AddStereotype(this.Stereotype); APN.SetDefaultSize();
            // The node returned always has its default size set.
            return APN;
        }

        /// <summary>
        /// Vráti typ pouzitého modelového elementu.
        /// </summary>
        /// <returns>
        /// typ pouzitého modelového elementu
        /// </returns>
        public override Type GetElementType()
        {
            // Model type matching the element built in CreateNewEntity.
            return typeof(UmlActivityParameterNode);
        }

        /// <summary>
        /// Vráti typ pouzitého diagramového elementu.
        /// </summary>
        /// <returns>
        /// typ pouzitého diagramového elementu
        /// </returns>
        public override Type GetConcreteElementType()
        {
            // Concrete diagram type paired with GetElementType.
            return typeof(ConcreteUmlActivityParameterNode);
        }
    }
}
