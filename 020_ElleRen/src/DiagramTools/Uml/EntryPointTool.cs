using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places an entry point at its default size.
    /// </summary>
    internal class EntryPointTool : EntityTool<ConcreteUmlEntryPoint>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public EntryPointTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlEntryPoint
        /// </returns>
        public override ConcreteUmlEntryPoint CreateNewEntity()
        {
            // Default name is requested with a null stereotype.
            ConcreteUmlEntryPoint ep = new UmlEntryPoint(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlEntryPoint), null)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // Replaces the empty creation rectangle with the default size.
            ep.SetDefaultSize();

            return ep;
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
            return typeof(UmlEntryPoint);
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
            return typeof(ConcreteUmlEntryPoint);
        }
    }
}
