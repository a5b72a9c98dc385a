using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places a connector element at its default size.
    /// </summary>
    internal class ConnectorTool : EntityTool<ConcreteUmlConnector>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ConnectorTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlConnector
        /// </returns>
        public override ConcreteUmlConnector CreateNewEntity()
        {
            // Default name is requested with a null stereotype.
            ConcreteUmlConnector con = new UmlConnector(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlConnector), null)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // Replaces the empty creation rectangle with the default size.
            con.SetDefaultSize();

            return con;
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
            return typeof(UmlConnector);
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
            return typeof(ConcreteUmlConnector);
        }
    }
}
