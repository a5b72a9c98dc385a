/*
 * Describes a small icon drawn on a diagram at Bounds, tied to a context element and an optional
 * target object. Two icons are equal when Type, ContextItem and TargetItem match; Bounds plays no
 * part in equality or hashing, so an icon placed at new bounds still matches its earlier instance.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    public class DiagramInfoIcon
    {
        public InfoIconType Type { get; set; }
        public Rectangle Bounds { get; set; }
        public IConcreteDiagramElement ContextItem { get; set; }
        public object TargetItem { get; set; }

        public DiagramInfoIcon(IConcreteDiagramElement contextItem, InfoIconType type, Rectangle bounds)
        {
            ContextItem = contextItem;
            Type = type;
            Bounds = bounds;
        }

        public DiagramInfoIcon(IConcreteDiagramElement contextItem, object targetItem, InfoIconType type, Rectangle bounds) : this(contextItem, type, bounds)
        {
            TargetItem = targetItem;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is DiagramInfoIcon))
            {
                return false;
            }

            DiagramInfoIcon iconObj = (DiagramInfoIcon)obj;

            if (iconObj.Type != Type)
            {
                return false;
            }

            if (iconObj.ContextItem != ContextItem)
            {
                return false;
            }

            // TargetItem is typed object, so this compares references, not values.
            if (iconObj.TargetItem != TargetItem)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The three hashes are summed as long so the addition cannot overflow, then reduced
            // modulo int.MaxValue to fit an int; for example int.MaxValue + 5 + 0 gives
            // 2147483652, which becomes 5.
            return (int)(((long)ContextItem.GetHashCode() + Type.GetHashCode() + (TargetItem == null ? 0 : TargetItem.GetHashCode())) % int.MaxValue);
        }

        public static bool operator ==(DiagramInfoIcon obj1, DiagramInfoIcon obj2)
        {
            // Casting to object avoids calling this operator recursively.
            if ((object)obj1 == null)
            {
                return (object)obj2 == null;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(DiagramInfoIcon obj1, DiagramInfoIcon obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
