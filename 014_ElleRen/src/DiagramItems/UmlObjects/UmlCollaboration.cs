/*
 * A UML collaboration element with a 4:3 shape. Its default size is 120 by 90. Whenever bounds are
 * applied, the height is worked out from the width to keep that ratio. It adds no XML details
 * beyond those of UmlEntity. Its drawn form is ConcreteUmlCollaboration, built with the given
 * bounds.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.DiagramItems.Concrete;
using System.Drawing.Drawing2D;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Collaboration diagram item.
    /// </summary>
    [Serializable]
    public class UmlCollaboration : UmlEntity
    {
        public override string TypeName
        {
            get { return "collaboration"; }
        }

        protected UmlCollaboration()
        {
        }

        public UmlCollaboration(Project project, string name)
            : base(project, name)
        {

        }

        public UmlCollaboration(Project project, string name, string id)
            : base(project, name, id)
        {

        }


        #region Overrides


        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 120, 90);
        }

        public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            // Only the height changes, to width/120*90, rounded. For example, width 200 gives
            // height 150, and width 130 gives 97.5, which Math.Round rounds to the even number 98.
            return new RectangleF(bounds.X, bounds.Y, bounds.Width,
                (float)Math.Round(((bounds.Width / 120) * 90)));
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlCollaboration(this, bounds);
        }

        /// <summary>
        /// Nothing is written here, and SetDetailsFromXElement reads nothing, so the two stay
        /// matched.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }




        #endregion
    }
}
