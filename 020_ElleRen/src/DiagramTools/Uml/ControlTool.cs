using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places a control element at its default size.
    /// </summary>
    public class ControlTool : EntityTool<ConcreteUmlControl>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ControlTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlControl
        /// </returns>
        public override ConcreteUmlControl CreateNewEntity()
        {
            // Default name is requested with a null stereotype.
            ConcreteUmlControl ctrl = new UmlControl(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlControl), null)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // Replaces the empty creation rectangle with the default size.
            ctrl.SetDefaultSize();

            return ctrl;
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
            return typeof(UmlControl);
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
            return typeof(ConcreteUmlControl);
        }
    }
}
