/*
 * Defines the fork/join bar of a UML diagram, a thin rectangle whose orientation follows its
 * shape. The default bounds give a horizontal bar 250 wide and 10 thick. When bounds change,
 * ApplyBoundsConstraints sets the orientation from the longer side and forces the other side to
 * 10. GetConcreteItem wraps the entity and the final bounds in a ConcreteUmlForkJoin for drawing.
 * The save and load hooks write and read no detail of their own.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Language.Asserter;
using ElleRen.Logging;
using ElleRen.Projecting;
using ElleRen.XmlIO;


namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlForkJoin : UmlEntity
    {
        /// <summary>
        /// ApplyBoundsConstraints overwrites this field on every call, so a value given through the
        /// setter holds only until the next bounds change.
        /// </summary>
        private ForkJoinOrientation orientation;

        public override string TypeName
        {
            get
            {
                return "fork-join";
            }
        }

        public ForkJoinOrientation Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                orientation = value;
            }
        }

        protected UmlForkJoin()
        {
        }

        public UmlForkJoin(Project project, string name)
            : base(project, name)
        {
        }

        public UmlForkJoin(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // A 10 thickness here already meets ApplyBoundsConstraints, which would also pick
            // Horizontal for this shape.
            return new RectangleF(0, 0, 250, 10);
        }

        public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            // The test is strict, so a square goes vertical: 300x40 becomes Horizontal and 300x10,
            // while 20x20 becomes Vertical and 10x20.
            if (bounds.Width > bounds.Height)
            {
                orientation = ForkJoinOrientation.Horizontal;
            }
            else
            {
                orientation = ForkJoinOrientation.Vertical;
            }
            if (orientation == ForkJoinOrientation.Horizontal)
            {
                return new RectangleF(bounds.X, bounds.Y, bounds.Width, 10);
            }
            else
            {
                return new RectangleF(bounds.X, bounds.Y, 10, bounds.Height);
            }
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlForkJoin(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
