/*
 * Creates UML history pseudostates of a chosen kind. The UmlHistoryType given to the constructor
 * is kept in a field that HistoryType can read or replace. CreateNewEntity passes its current
 * value, with the project's default name, to a new UmlHistory and returns that object's typed
 * diagram element.
 */
using System;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Implements a tool for creating uml history pseudostates.
    /// </summary>
    class HistoryTool : EntityTool<ConcreteUmlHistory>
    {
        private UmlHistoryType historyType;

        public UmlHistoryType HistoryType
        {
            get { return historyType; }
            set { historyType = value; }
        }

        public HistoryTool(CanvasProcessor canvas, UmlHistoryType type)
            : base(canvas)
        {
            historyType = type;
        }

        public override ConcreteUmlHistory CreateNewEntity()
        {
            // The kind is read at creation time, so changing HistoryType affects only entities
            // created after the change.
            return new UmlHistory(Canvas.Project, historyType,
               Canvas.Project.GetDefaultName(typeof(UmlHistory))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override Type GetElementType()
        {
            return typeof(UmlHistory);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlHistory);
        }
    }
}
