using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places a communication lifeline.
    /// </summary>
    public class CommunicationLifelineTool : EntityTool<ConcreteUmlCommunicationLifeline>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public CommunicationLifelineTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlCommunicationLifeline
        /// </returns>
        public override ConcreteUmlCommunicationLifeline CreateNewEntity()
        {
            // Passes an empty string rather than null as the stereotype for the default name, and
            // applies no default size.
            return new UmlCommunicationLifeline(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlCommunicationLifeline), "")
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
            return typeof(UmlCommunicationLifeline);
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
            return typeof(ConcreteUmlCommunicationLifeline);
        }
    }
}
