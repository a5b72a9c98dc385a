/*
 * Four diagram element classes: a dashed-border state region, a swimlane that persists its
 * orientation and closed flag, a rectangular system boundary, and a terminate node drawn as a
 * cross. Each one checks its layout only through the base class's hash and invalidation flag
 * before drawing, except the terminate node, which does no layout and paints straight from its
 * bounds. Only the swimlane writes and reads its own XML details; the other classes' save and load
 * methods are empty.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Exceptions;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Region of a state drawn with a dashed border, named in square brackets at the top.
    /// </summary>
    [Serializable]
    public class ConcreteUmlStateRegion : ConcreteNestedRegion<UmlStateRegion>
    {
        protected ConcreteUmlStateRegion()
        {
        }

        public ConcreteUmlStateRegion(UmlStateRegion item)
            : base(item)
        {
        }

        public ConcreteUmlStateRegion(UmlStateRegion item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        /// <summary>
        /// Recomputes the layout when invalidated or when the hash changed, then paints outlines,
        /// border and name.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, Bounds);
            }

            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Bounds);
            }

            //Border
            Pen pen;
            // Black 1-unit pen with a dash pattern of 4 on, 4 off.
            Pen drawing = new Pen(Color.Black, 1f);
            drawing.DashStyle = DashStyle.Custom;
            drawing.DashPattern = new float[] { 4f, 4f };
            pen = drawing;
            // A top-level region gets a full dashed rectangle. Inside a container only its bottom
            // edge is drawn, so it reads as a divider under the region.
            if (Container == null)
            {
                drawer.DrawRectangle(pen, bounds);
            }
            else
            {
                drawer.DrawLine(pen, bounds.X, bounds.Bottom, bounds.Right, bounds.Bottom);
            }

            DrawName(drawer, param);
        }

        public override string GetDisplayedName()
        {
            // Brackets are added only for display; Name itself stays unbracketed.
            return "[" + Name + "]";
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardTopLayout(drawer);
        }

        #region Save/load

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        #endregion
    }

    /// <summary>
    /// Swimlane whose orientation and closed state are written to the project XML.
    /// </summary>
    [Serializable]
    public class ConcreteUmlSwimlane : ConcreteSwimlaneBase<UmlSwimlane>
    {
        /// <summary>
        /// Type name reported for the swimlane, matching the child element name it saves.
        /// </summary>
        public override string TypeName => "swimlane";

        protected ConcreteUmlSwimlane()
        {
        }

        public ConcreteUmlSwimlane(UmlSwimlane swimlane)
            : base(swimlane)
        {
        }

        public ConcreteUmlSwimlane(UmlSwimlane swimlane, RectangleF bounds)
            : base(swimlane, bounds)
        {
        }

        #region Save/load

        public override void SaveDetails(SimXmlWriter sxw)
        {
            var xml = sxw.Writer;
            // Writes a "swimlane" child element with "vertical" and "is-closed" boolean
            // attributes, which LoadItemDetails reads back.
            xml.WriteStartElement("swimlane");
            xml.WriteAttributeString("vertical", SimXmlWriter.BooleanToString(IsVertical));
            xml.WriteAttributeString("is-closed", SimXmlWriter.BooleanToString(IsClosed));
            xml.WriteEndElement();
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // Expects the swimlane child that SaveDetails writes; without it XElement.Element
            // returns null and reading its attributes throws.
            var swim = elem.Element("swimlane");

            IsVertical = SimXmlReader.GetBoolean(swim.Attribute("vertical"));
            IsClosed = SimXmlReader.GetBoolean(swim.Attribute("is-closed"));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        #endregion
    }

    /// <summary>
    /// Rectangular system boundary with stereotypes, name and tagged values laid out from the top.
    /// </summary>
    [Serializable]
    public class ConcreteUmlSystemBoundary : ConcreteEntity<UmlSystemBoundary>
    {
        protected ConcreteUmlSystemBoundary()
        {
        }

        public ConcreteUmlSystemBoundary(UmlSystemBoundary boundary)
            : base(boundary)
        {
        }

        public ConcreteUmlSystemBoundary(UmlSystemBoundary boundary, RectangleF bounds)
            : base(boundary, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // Default size of a newly placed boundary: 300 wide, 400 high.
            return new RectangleF(0, 0, 300, 400);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            }

            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
            }

            //Drawing
            drawer.DrawRectangleShadow(Style, bounds);
            // Shadow, background and border are painted in this order so each layer sits on the
            // one before; text is drawn on top afterwards.
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);

            //Stereotypes
            DrawStereotypes(drawer, param);

            //Name
            DrawName(drawer, param);

            //Tagged values
            DrawTaggedValues(drawer, param);
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardTopLayout(drawer);
        }

        #region Save/load

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        

        #endregion
    }

    /// <summary>
    /// Terminate node drawn as a cross spanning its bounds, with no name and no rotation.
    /// </summary>
    [Serializable]
    public class ConcreteUmlTerminateNode : ConcreteEntity<UmlTerminateNode>
    {
        public override bool IsRotationSupported => false;

        public override bool? ShowName
        {
            // Always reports the name as hidden, and the setter ignores any value, so no name is
            // ever shown.
            get => false;
            set
            {
                //Nop
            }
        }

        protected ConcreteUmlTerminateNode()
        {
        }

        public ConcreteUmlTerminateNode(UmlTerminateNode element)
            : base(element)
        {
        }

        public ConcreteUmlTerminateNode(UmlTerminateNode element, RectangleF bounds)
            : base(element, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // Default size of a newly placed terminate node: 35 wide, 25 high.
            return new RectangleF(0, 0, 35, 25);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Selection and hover are shown by drawing the two diagonals in the highlight pens
            // before the border-pen cross; no layout check runs because only the bounds are used.
            if (param.IsSelected)
            {
                drawer.DrawLine(drawer.SelectionPen, Bounds.X, Bounds.Y, Bounds.Right, Bounds.Bottom);
                drawer.DrawLine(drawer.SelectionPen, Bounds.X, Bounds.Bottom, Bounds.Right, Bounds.Y);
            }
            if (param.IsHover)
            {
                drawer.DrawLine(drawer.HoverPen, Bounds.X, Bounds.Y, Bounds.Right, Bounds.Bottom);
                drawer.DrawLine(drawer.HoverPen, Bounds.X, Bounds.Bottom, Bounds.Right, Bounds.Y);
            }

            drawer.DrawLine(Style.Border.BorderPen, Bounds.X, Bounds.Y, Bounds.Right,
                Bounds.Bottom);

            drawer.DrawLine(Style.Border.BorderPen, Bounds.X, Bounds.Bottom, Bounds.Right,
                Bounds.Y);
        }

        #region Save/load

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        #endregion
    }
}
