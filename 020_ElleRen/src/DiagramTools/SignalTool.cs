/*
 * Creates UML signal elements, either sending or receipt, as chosen by the SignalType given to the
 * constructor. The base EntityTool handles click and drag placement and calls CreateNewEntity here
 * whenever it needs a new element.
 */
using System;
using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools
{
    public class SignalTool : EntityTool
    {
        public SignalType SignalType
        {
            get;
            set;
        }

        public SignalTool(CanvasProcessor canvas, SignalType signalType)
            : base(canvas)
        {
            SignalType = signalType;
        }

        /// <summary>
        /// Names the model object with the project's default name for its type, then wraps it as a
        /// concrete item with empty bounds, which callers set afterwards. Any value other than
        /// Sender or Receipt returns null.
        /// </summary>
        public override ConcreteEntity CreateNewEntity()
        {
            if (SignalType == SignalType.Sender)
            {
                return new UmlSignalSending(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlSignalSending))).GetConcreteItem(RectangleF.Empty);
            }
            else if (SignalType == SignalType.Receipt)
            {
                return new UmlSignalReceipt(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlSignalReceipt))).GetConcreteItem(RectangleF.Empty);
            }
            else
            {
                return (null);
            }
        }

        /// <summary>
        /// Every value other than Sender maps to the receipt type.
        /// </summary>
        public override Type GetElementType()
        {
            if (SignalType == SignalType.Sender)
            {
                return typeof(UmlSignalSending);
            }
            else
            {
                return typeof(UmlSignalReceipt);
            }
        }

        /// <summary>
        /// Follows the same Sender-or-else split as GetElementType, but returns the concrete item
        /// types.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            if (SignalType == SignalType.Sender)
            {
                return typeof(ConcreteUmlSignalSending);
            }
            else
            {
                return typeof(ConcreteUmlSignalReceipt);
            }
        }
    }
}
