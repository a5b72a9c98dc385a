using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using UmlSequenceActionType = ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType;

namespace ElleRen.DiagramControl.SmartKeys
{
    /// <summary>
    /// Finds the places that the smart keys offer around the emphasized (selected) element: free
    /// places beside it for a new element, the displayed elements to select, relations or sequence
    /// messages to draw from it, and its sides for a border element. The places are numbered from
    /// 1 to 9, nearest first, and each is taken with its digit key or the number pad's.
    /// </summary>
    public class SmartLocationSearcher
    {
        private const int MaxLocations = 9;
        private const float Gap = 60;

        public IConcreteDiagramElement EmphasizedObject { get; set; }

        public List<IConcreteDiagramElement> DisplayedObjects { get; set; } = new List<IConcreteDiagramElement>();

        public SizeF NewElementSize { get; set; }

        /// <summary>
        /// The visible area; an empty one does not limit the places.
        /// </summary>
        public Rectangle WorkingArea { get; set; }

        public List<SmartLocation> SearchForSelection()
        {
            var result = new List<SmartLocation>();
            foreach (var element in NearestOthers(x => true))
            {
                int index = result.Count + 1;
                result.Add(new SelectSmartLocation(index, element.Bounds, DigitKey(index), NumPadKey(index), element));
            }
            return result;
        }

        /// <summary>
        /// Free places of the new element's size around the emphasized element (right, below, left,
        /// above, then the corners); a relation with an open end offers that end instead.
        /// </summary>
        public List<SmartLocation> Search(IConcreteDiagramElement newElement)
        {
            var result = new List<SmartLocation>();
            if (EmphasizedObject == null)
                return result;

            SizeF size = NewElementSize.IsEmpty && newElement != null ? newElement.Bounds.Size : NewElementSize;
            if (EmphasizedObject is ConcreteRelation relation)
            {
                if (relation.FromItem == null || relation.ToItem == null)
                {
                    PointF end = relation.FromItem == null ? relation.StartPoint : relation.EndPoint;
                    var bounds = new RectangleF(end.X - size.Width / 2, end.Y - size.Height / 2, size.Width, size.Height);
                    result.Add(new SmartLocation(1, bounds, DigitKey(1), NumPadKey(1)) { Target = relation });
                }
                return result;
            }

            RectangleF b = EmphasizedObject.Bounds;
            float middleX = b.X + (b.Width - size.Width) / 2, middleY = b.Y + (b.Height - size.Height) / 2;
            float right = b.Right + Gap, below = b.Bottom + Gap, left = b.X - Gap - size.Width, above = b.Y - Gap - size.Height;
            var candidates = new[]
            {
                new PointF(right, middleY), new PointF(middleX, below), new PointF(left, middleY), new PointF(middleX, above),
                new PointF(right, below), new PointF(left, below), new PointF(right, above), new PointF(left, above)
            };

            foreach (var candidate in candidates)
            {
                var bounds = new RectangleF(candidate, size);
                if (IsFree(bounds))
                {
                    int index = result.Count + 1;
                    result.Add(new SmartLocation(index, bounds, DigitKey(index), NumPadKey(index)));
                }
            }
            return result;
        }

        /// <summary>
        /// Relations from the emphasized element to the nearest other elements.
        /// </summary>
        public List<SmartLocation> SearchForRelation()
        {
            var result = new List<SmartLocation>();
            if (EmphasizedObject == null || EmphasizedObject is ConcreteRelation)
                return result;

            foreach (var element in NearestOthers(x => !(x is ConcreteRelation)))
            {
                int index = result.Count + 1;
                result.Add(new RelationSmartLocation(index, Center(EmphasizedObject.Bounds), Center(element.Bounds), DigitKey(index), EmphasizedObject, element)
                {
                    ShortcutKeys2 = NumPadKey(index)
                });
            }
            return result;
        }

        /// <summary>
        /// Messages of the given kind from the emphasized lifeline (or activation bar) to the
        /// nearest other lifelines and bars, and one to itself.
        /// </summary>
        public List<SmartLocation> SearchForSequenceAction(UmlSequenceActionType actionType)
        {
            var result = new List<SmartLocation>();
            if (!IsSequenceActionEnd(EmphasizedObject))
                return result;

            PointF start = Center(EmphasizedObject.Bounds);
            foreach (var element in NearestOthers(IsSequenceActionEnd))
            {
                int index = result.Count + 1;
                PointF end = new PointF(Center(element.Bounds).X, start.Y);
                result.Add(new SequenceActionSmartLocation(index, start, end, DigitKey(index), NumPadKey(index), EmphasizedObject, element, actionType));
            }

            if (result.Count < MaxLocations)
            {
                int index = result.Count + 1;
                PointF self = new PointF(start.X + Gap, start.Y);
                result.Add(new SequenceActionSmartLocation(index, start, self, DigitKey(index), NumPadKey(index), EmphasizedObject, EmphasizedObject, actionType, true));
            }
            return result;
        }

        /// <summary>
        /// The middles of the emphasized element's sides, where a border element (a port, say) is
        /// added to it.
        /// </summary>
        public List<SmartLocation> SearchForBorderElement(ConcreteBorderElement borderElement)
        {
            var result = new List<SmartLocation>();
            if (EmphasizedObject == null || EmphasizedObject is ConcreteRelation)
                return result;

            SizeF size = NewElementSize.IsEmpty ? borderElement.Bounds.Size : NewElementSize;
            RectangleF b = EmphasizedObject.Bounds;
            var sides = new[]
            {
                new PointF(b.Right, b.Y + b.Height / 2), new PointF(b.X + b.Width / 2, b.Bottom),
                new PointF(b.X, b.Y + b.Height / 2), new PointF(b.X + b.Width / 2, b.Y)
            };
            foreach (var side in sides)
            {
                int index = result.Count + 1;
                var bounds = new RectangleF(side.X - size.Width / 2, side.Y - size.Height / 2, size.Width, size.Height);
                result.Add(new SmartLocation(index, bounds, DigitKey(index), NumPadKey(index)) { Target = EmphasizedObject });
            }
            return result;
        }

        private static bool IsSequenceActionEnd(IConcreteDiagramElement element)
        {
            return element is ConcreteUmlBaseLifeline || element is ConcreteUmlActivationBar;
        }

        private IEnumerable<IConcreteDiagramElement> NearestOthers(Func<IConcreteDiagramElement, bool> filter)
        {
            PointF origin = EmphasizedObject != null ? Center(EmphasizedObject.Bounds) : WorkingArea.Location;
            return (DisplayedObjects ?? new List<IConcreteDiagramElement>())
                .Where(x => x != null && x != EmphasizedObject && filter(x))
                .OrderBy(x => Distance(origin, Center(x.Bounds)))
                .Take(MaxLocations);
        }

        private bool IsFree(RectangleF bounds)
        {
            if (!WorkingArea.IsEmpty && !WorkingArea.IntersectsWith(Rectangle.Round(bounds)))
                return false;
            return (DisplayedObjects ?? new List<IConcreteDiagramElement>())
                .Where(x => x != null && !(x is ConcreteRelation))
                .All(x => !x.Bounds.IntersectsWith(bounds));
        }

        private static PointF Center(RectangleF bounds)
        {
            return new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        private static double Distance(PointF a, PointF b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        private static Keys DigitKey(int index)
        {
            return Keys.D0 + index;
        }

        private static Keys NumPadKey(int index)
        {
            return Keys.NumPad0 + index;
        }
    }
}
