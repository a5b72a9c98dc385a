using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places an accept time event action with a project default name.
    /// </summary>
    public class AcceptTimeEventActionTool : EntityTool<ConcreteUmlAcceptTimeEventAction>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public AcceptTimeEventActionTool(CanvasProcessor canvas) : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlAcceptTimeEventAction
        /// </returns>
        public override ConcreteUmlAcceptTimeEventAction CreateNewEntity()
        {
            // No SetDefaultSize call here, unlike most tools in this folder, so the element keeps
            // whatever size CreateTypedDiagramElement gives from an empty rectangle.
            return new UmlAcceptTimeEventAction(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlAcceptTimeEventAction), null)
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
            return typeof(UmlAcceptTimeEventAction);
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
            return typeof(ConcreteUmlAcceptTimeEventAction);
        }
    }
}
