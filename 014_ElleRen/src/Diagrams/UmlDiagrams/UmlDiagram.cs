/*
 * Serves as the base for UML diagrams. Each new diagram gets the project's default name, and the
 * class keeps the parameters, return type and frame kind of the behavior the diagram shows. It
 * also offers a row layout for UML entities and a lookup of the leftmost lifeline.
 */
using System.Linq;
using System;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting.Types;
using System.Collections.Generic;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public abstract class UmlDiagram : Core.Projecting.Diagram
    {
        protected UmlDiagram()
        {
        }
        public UmlDiagram(IDiagramOwner owner)
            : base(owner)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        public UmlDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        private readonly List<UmlDiagramParameter> parameters = new List<UmlDiagramParameter>();

        /// <summary>The parameters of the behavior that the diagram shows (an activity's, an interaction's).</summary>
        public IList<UmlDiagramParameter> Parameters
        {
            // Returned as a read-only wrapper, so adding through this IList throws
            // NotSupportedException; use AddParameter instead.
            get { return parameters.AsReadOnly(); }
        }

        public void AddParameter(UmlDiagramParameter parameter)
        {
            parameters.Add(parameter);
        }

        public void ClearParameters()
        {
            parameters.Clear();
        }

        /// <summary>The type that the behavior shown returns; null for none.</summary>
        public UmlType ReturnType { get; set; }

        /// <summary>The kind that the diagram's frame names (sd, act, class ...).</summary>
        public UmlFrameType FrameType { get; set; }

        /// <summary>
        /// Only items whose ModelElement is a UmlEntity are placed, left to right from (10,10) with
        /// 100-unit gaps; other items keep their bounds. The wrap check runs after each placement.
        /// For example, with widths of 300, items start at x 10, 410 and 810; the third pushes X to
        /// 1210, so the next row starts at x 10, below the tallest item of the row plus 100. An
        /// item can therefore reach past x 1000.
        /// </summary>
        public override void AutoArrange()
        {
            var items = AllElements.ToList();
            var point = new Point(10, 10);
            var maxY = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].ModelElement is UmlEntity)
                {
                    items[i].Bounds = new RectangleF(point, items[i].Bounds.Size);
                    if (items[i].Bounds.Height > maxY) maxY = (int)items[i].Bounds.Height;
                    point.X += (int)items[i].Bounds.Width + 100;
                    if (point.X > 1000)
                    {
                        point.X = 10;
                        point.Y += maxY + 100;
                        maxY = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the base lifeline that lies farthest to the left.
        /// </summary>
        /// <returns>The base lifeline.</returns>
        public ConcreteUmlBaseLifeline GetFirstLifeline()
        {
            var retVal = (ConcreteUmlBaseLifeline)null;
            var minX = (float)float.MaxValue;
            var items = AllElements.ToList();
            foreach (var item in items)
            {
                if (item is ConcreteUmlBaseLifeline)
                {
                    // The comparison is strict, so when two lifelines share the same X the first
                    // one found wins. The result is null when there are no lifelines.
                    if (minX > item.Bounds.X)
                    {
                        retVal = (ConcreteUmlBaseLifeline)item;
                        minX = retVal.Bounds.X;
                    }
                }
            }
            return retVal;
        }
    }
}
