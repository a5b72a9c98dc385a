/*
 * Mutable holder pairing a concrete diagram element with its RectangleF bounds and a list of
 * ConcreteRelation objects.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Diagramming.CommandBuilders
{
    public class ElementSurrounding
    {
        public IConcreteDiagramElement Container { get; set; }
        public RectangleF Bounds { get; set; }
        /// <summary>
        /// Starts as an empty list so callers can add without a null check, though the public
        /// setter can still replace it with null.
        /// </summary>
        public List<ConcreteRelation> Relationships { get; set; } = new List<ConcreteRelation>();
    }
}
