using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places an activity action with a default name and default size.
    /// </summary>
    internal class ActionTool : EntityTool<ConcreteUmlAction>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ActionTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteUmlAction
        /// </returns>
        public override ConcreteUmlAction CreateNewEntity()
        {
            // The default name is asked for with a null stereotype, since this tool takes none.
            ConcreteUmlAction act = new UmlAction(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlAction), null)
                ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            
            // Replaces the empty creation rectangle with the element's default size.
            act.SetDefaultSize();

            return act;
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
            return typeof(UmlAction);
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
            return typeof(ConcreteUmlAction);
        }
    }
}
