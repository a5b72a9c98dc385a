using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places an entity element at its default size.
    /// </summary>
    public class EntityElementTool : DiagramTools.Base.EntityTool<ConcreteUmlEntityElement>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public EntityElementTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlEntityElement
        /// </returns>
        public override ConcreteUmlEntityElement CreateNewEntity()
        {
            // Default name is requested with a null stereotype.
            ConcreteUmlEntityElement ee = new UmlEntityElement(Canvas.Project, 
                    Canvas.Project.GetDefaultName(typeof(UmlEntityElement), null)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // Replaces the empty creation rectangle with the default size.
            ee.SetDefaultSize();

            return ee;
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
            return typeof(UmlEntityElement);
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
            return typeof(ConcreteUmlEntityElement);
        }
    }
}
