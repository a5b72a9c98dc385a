using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using System.Xml.Linq;
using System.Xml;
using System.Collections.ObjectModel;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable()]
    public class ConcreteUmlSwimlane : ConcreteEntity
    {
        #region Properties
        public override string TypeName { get { return "swimlane"; } }

        public override bool IsContainer { get { return true; } }

        private bool isVertical = false;
        public bool IsVertical { get { return isVertical; } set { isVertical = value; } }

        /// <summary>
        /// Every assignment clamps X at zero, so a swimlane can never sit left of the diagram edge;
        /// Y may still be negative.
        /// </summary>
        public override RectangleF Bounds
        {
            get
            {
                return base.Bounds;
            }
            set
            {
                // Do not let it get off the diagram to the left
                if(value.X < 0)
                    value.X = 0;

                base.Bounds = value;
            }
        }
        #endregion


        protected ConcreteUmlSwimlane() { }

        public ConcreteUmlSwimlane(UmlSwimlane swimlane) : base(swimlane) { }

        public ConcreteUmlSwimlane(UmlSwimlane swimlane, RectangleF bounds) : base(swimlane, bounds) { }

        protected override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 600, 200);
        }


        #region Drawing
        public override void Draw(Visualisation.DiagramDrawer drawer, Visualisation.DrawingParameters param)
        {
            if(isVertical)
                DrawVertical(drawer, param);
            else
                DrawHorizontal(drawer, param);
        }

        private void DrawHorizontal(Visualisation.DiagramDrawer drawer, Visualisation.DrawingParameters param)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            path.StartFigure();
            // Top, bottom and left edges are drawn as separate open figures and the right edge is
            // left out, so the lane stays open on its right.
            path.AddLine(Bounds.X, Bounds.Y, Bounds.Right, Bounds.Y);
            path.CloseFigure();

            path.StartFigure();
            path.AddLine(Bounds.X, Bounds.Bottom, Bounds.Right, Bounds.Bottom);
            path.CloseFigure();

            path.StartFigure();
            path.AddLine(Bounds.X, Bounds.Y, Bounds.X, Bounds.Bottom);
            path.CloseFigure();

            path.StartFigure();
            // This divider marks off a 25 pixel header strip along the left side for the name.
            path.AddLine(Bounds.X + 25, Bounds.Y, Bounds.X + 25, Bounds.Bottom);
            path.CloseFigure();

            if(param.IsSelected)
                drawer.DrawPath(drawer.SelectionPen, path);

            if(param.IsHover)
                drawer.DrawPath(drawer.HoverPen, path);

            // The shadow and background are drawn after the selection and hover outlines, so they
            // may paint over those outlines.
            drawer.DrawRectangleShadow(this, this.Style, this.bounds);
            drawer.DrawRectangleBackground(this.Style, this.Bounds);
            drawer.DrawPathBorder(this.Style, path, this.bounds);

            // The centre of the text sits at X + 12, roughly the middle of the 25 pixel header.
            // For example, with Bounds.X = 100 and a height of 200, the point is (112, Y + 100).
            Point txtPos = new Point((int)(Bounds.X + 12), (int)(Bounds.Y + (Bounds.Height / 2)));

            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // This uses the rotation parameter, set here to 0.
            drawer.DrawRotatedText(Name, Point.Round(txtPos), 0, format, Style);
        }

        private void DrawVertical(Visualisation.DiagramDrawer drawer, Visualisation.DrawingParameters param)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            path.StartFigure();
            path.AddLine(Bounds.X, Bounds.Y, Bounds.Right, Bounds.Y);
            path.CloseFigure();

            path.StartFigure();
            // In vertical mode the bottom is left open and the header strip runs 25 pixels along
            // the top.
            path.AddLine(Bounds.Right, Bounds.Y, Bounds.Right, Bounds.Bottom);
            path.CloseFigure();

            path.StartFigure();
            path.AddLine(Bounds.X, Bounds.Y, Bounds.X, Bounds.Bottom);
            path.CloseFigure();

            path.StartFigure();
            path.AddLine(Bounds.X, Bounds.Y + 25, Bounds.Right, Bounds.Y + 25);
            path.CloseFigure();

            if(param.IsSelected)
                drawer.DrawPath(drawer.SelectionPen, path);

            if(param.IsHover)
                drawer.DrawPath(drawer.HoverPen, path);

            drawer.DrawRectangleShadow(this, this.Style, this.bounds);
            drawer.DrawRectangleBackground(this.Style, this.Bounds);
            drawer.DrawPathBorder(this.Style, path, this.bounds);

            RectangleF nameBnds = new RectangleF(bounds.X, bounds.Y, bounds.Width, 25);
            // The name area is recorded as the 25 pixel header band before the name is drawn into
            // it.
            this.nameBounds = nameBnds;
            DrawName(drawer, param);
        }
        #endregion


        #region Saving and Loading
        protected override void SaveDetails(XmlTextWriter xw)
        {
            xw.WriteStartElement("swimlane");
            xw.WriteAttributeString("vertical", ProjectXml.SimXmlWriter.BooleanToString(IsVertical));
            xw.WriteEndElement();
        }

        protected override void LoadItemDetails(XElement elem)
        {
            // If the swimlane element is missing, xElem is null and the attribute read throws
            // NullReferenceException.
            XElement xElem = elem.Element("swimlane");
            IsVertical = ProjectXml.SimXmlReader.GetBoolean(xElem.Attribute("vertical"));
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            
        }
        #endregion
    }
}
