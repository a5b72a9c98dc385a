using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places a boundary element at its default size.
    /// </summary>
    public class BoundaryTool : EntityTool<ConcreteUmlBoundary>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public BoundaryTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlBoundary
        /// </returns>
        public override ConcreteUmlBoundary CreateNewEntity()
        {
            // Created from an empty rectangle with a project default name and no stereotype.
            ConcreteUmlBoundary b = new UmlBoundary(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(UmlBoundary), null)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // Without this the boundary keeps the empty creation rectangle.
            b.SetDefaultSize();

            return b;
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
            return typeof(UmlBoundary);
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
            return typeof(ConcreteUmlBoundary);
        }
    }
}
