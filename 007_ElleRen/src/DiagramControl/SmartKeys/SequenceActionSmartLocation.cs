/*
 * Describes a keyboard shortcut spot on a relation that also records its UML sequence action type
 * and whether the message is a self message.
 */
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;
using System.Windows.Forms;

namespace ElleRen.DiagramControl.SmartKeys
{
    public class SequenceActionSmartLocation : RelationSmartLocation
    {
        public UmlSequenceActionType ActionType { get; }
        public bool IsSelfMessage { get; }

        public SequenceActionSmartLocation(int index, PointF startPoint, PointF endPoint, Keys key1, Keys key2,
            IConcreteDiagramElement fromElement, IConcreteDiagramElement toElement, UmlSequenceActionType actionType, bool isSelf = false)
            : base(index, startPoint, endPoint, key1, fromElement, toElement)
        {
            StartItem = fromElement;
            EndItem = toElement;
            ActionType = actionType;
            IsSelfMessage = isSelf;
			ShortcutKeys = key1;
			// The base constructor receives only key1, so the second shortcut key is stored here
			// and nowhere else.
			ShortcutKeys2 = key2;
			Index = index;
        }
    }
}
