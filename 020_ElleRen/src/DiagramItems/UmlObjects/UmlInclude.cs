/*
 * Defines the include relation model and two drawable items. The include relation gives itself an
 * "include" stereotype and creates a ConcreteUmlInclude to show it. A realization is drawn as a
 * dashed line with a hollow triangle at its last point. An interface is drawn as a circle placed
 * above its name and stereotype text, and the ends of relations that reach it are cut back to the
 * circle's edge. None of these types saves or loads any extra detail.
 */
using System;
using ElleRen.Projecting;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents an include relation between two Use Cases.
    /// </summary>
    /// <remarks>Specification reference: section 16.1.36 </remarks>
    [Serializable]
    public class UmlInclude : AbstractRelation
    {
        #region Attributes

        #endregion
        #region Properties

        public override string TypeName
        {
            get { return "include"; }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Unlike the public constructors, this one does not call Initialize, so it adds no
        /// stereotype.
        /// </summary>
        protected UmlInclude()
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UmlInclude(Project project, string name)
            : base(project, name)
        {
            // Both public constructors call Initialize, so a new relation and one loaded from a
            // file both carry the "include" stereotype.
            Initialize();
        }

        /// <summary>
        /// Constructor, used internally for loading project files.
        /// </summary>
        public UmlInclude(Project project, string name, string id)
            : base(project, name, id)
        {
            Initialize();
        }

        private void Initialize()
        {
            this.Stereotypes.Add("include");
        }

        #endregion
        #region Methods

        /// <summary>
        /// The bounds argument is ignored, and the concrete item is built from this relation alone.
        /// </summary>
        public override ConcreteDiagramItem GetConcreteItem(System.Drawing.RectangleF bounds)
        {
            return new ConcreteUmlInclude(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        #region Serialization

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement xElem)
        {
        }

        #endregion
        #endregion
    }

    [Serializable]
    public class ConcreteUmlRealization : ConcreteRelation
    {
        #region Constructors

        protected ConcreteUmlRealization()
        {
        }

        public ConcreteUmlRealization(UmlRealization item)
            : base(item)
        {
        }
        #endregion


        #region Methods

        /// <summary>
        /// Draws in this order: selection, dashed line, arrowhead, then texts.
        /// </summary>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);

            using (Pen linePen = new Pen(Style.BorderColor, (float)Style.BorderWidth))
            {
                linePen.DashStyle = DashStyle.Custom;
                // In GDI+ the dash pattern is measured in pen widths: dashes 5 widths long with
                // gaps 4 widths long.
                linePen.DashPattern = new float[] { 5, 4 };

                DrawRelationLine(drawer, linePen);
            }

            // LinePoints needs at least two points. The tip is the last point, and the head points
            // back toward the point before it.
            PointF tip = LinePoints.Last();

            Utils.Line relLine = new ElleRen.Utils.Line(tip, LinePoints[LinePoints.Count - 2]);
            // The two calls differ only in the sign of the angle, which gives the two base corners
            // of the triangle on either side of the line.
            PointF arr1 = ElleRen.Utils.DrawingUtils.MoveAndRotatePoint(relLine, 20, -18);
            PointF arr2 = ElleRen.Utils.DrawingUtils.MoveAndRotatePoint(relLine, 20, +18);

            PointF[] arr = new PointF[3];
            arr[0] = tip;
            arr[1] = arr1;
            arr[2] = arr2;
            // The triangle is filled white after the line is drawn, so the dashed line does not
            // show inside the head.
            drawer.FillPolygon(Brushes.White, arr);
            drawer.DrawPolygon(Style.BorderPen, arr);

            DrawRelationshipTexts(drawer, param, "");
        }

        #region Serialization

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
        {
        }

        #endregion
        #endregion
    }

    [Serializable]
    internal class ConcreteUmlInterface : ConcreteEntity
    {
        #region Constructors 

        protected ConcreteUmlInterface()
        {
        }

        public ConcreteUmlInterface(UmlInterface umlInterface)
            : base(umlInterface)
        {
        }

        public ConcreteUmlInterface(UmlInterface umlInterface, RectangleF bounds)
            : base(umlInterface, bounds)
        {
        }
        #endregion Constructors
        #region Methods Public

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout is recalculated when it has been invalidated or when its hash no longer
            // matches the cached one.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            RectangleF interfaceCircle = GetInterfaceCircleBounds();

            // When the text takes all of the height, the side length is zero or negative, so no
            // circle is drawn but the texts still are.
            if (interfaceCircle.Width > 0 && interfaceCircle.Height > 0)
            {
                if (param.IsSelected)
                {
                    drawer.DrawEllipse(drawer.SelectionPen, interfaceCircle);
                }

                if (param.IsHover)
                {
                    drawer.DrawEllipse(drawer.HoverPen, interfaceCircle);
                }

                // The selection and hover outlines are drawn first, and the shadow, background and
                // border are painted over them.
                drawer.DrawEllipseShadow(this, Style, interfaceCircle);
                drawer.DrawEllipseBackground(Style, interfaceCircle);
                drawer.DrawEllipseBorder(Style, interfaceCircle);
            }

            DrawName(drawer, param);	
            DrawStereotypes(drawer, param);
        }
        
        #endregion
        #region Methods Private

        /// <summary>
        /// With bounds (0,0,100,120), a name 15 high and one stereotype 10 high, textH is 30 and
        /// the side is min(100, 90) = 90. The circle is then (5,0,90,90): centered horizontally and
        /// centered vertically in the space above the text.
        /// </summary>
        internal RectangleF GetInterfaceCircleBounds()
        {
            float textH = nameBounds.Height + 5;
            foreach (RectangleF rect in stereotypesBounds)
            {
                textH += rect.Height;
            }

            float availableCircleHeight = Math.Min(bounds.Width, bounds.Height - textH);
            RectangleF interfaceCircle = new RectangleF(bounds.X + (bounds.Width - availableCircleHeight) / 2,
                bounds.Y + (bounds.Height - textH - availableCircleHeight) / 2, availableCircleHeight, availableCircleHeight);

            return interfaceCircle;
        }

        /// <summary>
        /// Draw calls this before reading the circle bounds whenever the layout has changed.
        /// </summary>
        private void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardBottomLayout(drawer);
        }

        #endregion Methods Private
        #region SerializationMethods

        /// <summary>
        /// Nothing extra is written or read for interfaces.
        /// </summary>
        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
        {
        }

        protected override void LoadItemDetails(System.Xml.Linq.XElement elem)
        {
        }

        #endregion

        internal override void AdjustEndPointOf(ConcreteRelation relation)
        {
            // The cast assumes the relation ends at an interface.
            ConcreteUmlInterface ui = (ConcreteUmlInterface)relation.ToItem;

            RectangleF interfaceCircle = ui.GetInterfaceCircleBounds();
            PointF uiCenter = Utils.DrawingUtils.GetCenterOfRectangle(interfaceCircle);

            Utils.Line secondToLastLineSegment = new ElleRen.Utils.Line(relation.LinePoints[relation.LinePoints.Count - 2], uiCenter);
            // The end point is moved back by the circle's radius along the segment toward the
            // center. With the second-to-last point at (0,50), the center at (100,50) and a height
            // of 40, the segment is 100 long, so the end lands 80 along it, at (80,50) on the
            // circle's edge.
            relation.EndPoint = secondToLastLineSegment.GetPointOfLineAbs((float)(secondToLastLineSegment.GetLength() - interfaceCircle.Height / 2.0F));
        }
    }

}
