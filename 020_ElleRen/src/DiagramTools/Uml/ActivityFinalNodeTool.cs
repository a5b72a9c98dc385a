using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places an activity final node.
    /// </summary>
    internal class ActivityFinalNodeTool : EntityTool<ConcreteUmlActivityFinalNode>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ActivityFinalNodeTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlActivityFinalNode
        /// </returns>
        public override ConcreteUmlActivityFinalNode CreateNewEntity()
        {
            // Returned as created from an empty rectangle; no default size is applied here.
            return new UmlActivityFinalNode(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlActivityFinalNode), null)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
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
            return typeof(UmlActivityFinalNode);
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
            return typeof(ConcreteUmlActivityFinalNode);
        }
    }
}
