using GarreTix.Common.Drawing;
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Labels
{
    /// <summary>
    /// A text label that belongs to a diagram element (an element's name, a relationship's role
    /// or multiplicity). Its place is kept relative to an anchor point of its owner, so the label
    /// follows the owner when the owner moves; Position is the absolute centre of the label.
    /// </summary>
    [Serializable]
    public class ElementLabel
    {
        private const float WidthGripSize = 6f;
        private const float MinimalWidth = 10f;

        public ElementLabel(IConcreteDiagramElement owner) : this(owner, LabelAnchorType.ToElement)
        {
        }

        public ElementLabel(IConcreteDiagramElement owner, LabelAnchorType anchorType)
        {
            Owner = owner;
            AnchorType = anchorType;
            DefaultAnchorType = anchorType;
            owner?.RegisterLabel(this);
        }

        public IConcreteDiagramElement Owner { get; }

        public LabelAnchorType AnchorType { get; set; }

        /// <summary>The anchor that the owner's kind gives the label.</summary>
        public LabelAnchorType DefaultAnchorType { get; }

        /// <summary>The label's centre measured from its anchor point.</summary>
        public PointF RelativePosition { get; set; }

        /// <summary>The label's centre on the diagram.</summary>
        public PointF Position
        {
            get
            {
                PointF anchor = GetAnchorPoint();
                return new PointF(anchor.X + RelativePosition.X, anchor.Y + RelativePosition.Y);
            }
            set
            {
                PointF anchor = GetAnchorPoint();
                RelativePosition = new PointF(value.X - anchor.X, value.Y - anchor.Y);
            }
        }

        /// <summary>A width the user gave the label; null lets the text decide.</summary>
        public float? Width { get; set; }

        public RectangleF Bounds { get; set; }

        public bool HasEmptyBounds => Bounds.Width <= 0 || Bounds.Height <= 0;

        public bool Visible { get; set; } = true;

        /// <summary>Name of the label in the project file.</summary>
        protected virtual string XmlName => "label";

        public bool Contains(PointF location)
        {
            return Visible && !HasEmptyBounds && Bounds.Contains(location);
        }

        /// <summary>The small handle on the label's right edge that changes its width.</summary>
        public RectangleF GetWidthGripBounds()
        {
            RectangleF bounds = Bounds;
            return new RectangleF(bounds.Right - WidthGripSize / 2, bounds.Top + (bounds.Height - WidthGripSize) / 2, WidthGripSize, WidthGripSize);
        }

        /// <summary>
        /// The point of the owner that the label keeps its place to: the owner's centre, one of
        /// its sides or corners, or a relationship's start, end or middle point.
        /// </summary>
        public virtual PointF GetAnchorPoint()
        {
            if (Owner == null || AnchorType == LabelAnchorType.ToDiagram)
                return PointF.Empty;
            RectangleF bounds = Owner.Bounds;
            ConcreteRelation relation = Owner as ConcreteRelation;
            PointF center = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
            switch (AnchorType)
            {
                case LabelAnchorType.ToStartElement:
                    return relation?.FromItem != null ? relation.FromItem.Bounds.GetCenter() : center;
                case LabelAnchorType.ToEndElement:
                    return relation?.ToItem != null ? relation.ToItem.Bounds.GetCenter() : center;
                case LabelAnchorType.ToStartPoint:
                    return relation != null ? relation.StartPoint : center;
                case LabelAnchorType.ToEndPoint:
                    return relation != null ? relation.EndPoint : center;
                case LabelAnchorType.ToMiddlePoint:
                    return relation != null
                        ? new PointF((relation.StartPoint.X + relation.EndPoint.X) / 2, (relation.StartPoint.Y + relation.EndPoint.Y) / 2)
                        : center;
                case LabelAnchorType.Left:
                case LabelAnchorType.LeftInside:
                    return new PointF(bounds.Left, center.Y);
                case LabelAnchorType.Right:
                case LabelAnchorType.RightInside:
                    return new PointF(bounds.Right, center.Y);
                case LabelAnchorType.Top:
                case LabelAnchorType.TopInside:
                    return new PointF(center.X, bounds.Top);
                case LabelAnchorType.Bottom:
                case LabelAnchorType.BottomInside:
                    return new PointF(center.X, bounds.Bottom);
                case LabelAnchorType.LeftTopCornerInside:
                    return bounds.Location;
                case LabelAnchorType.RightTopCornerInside:
                    return new PointF(bounds.Right, bounds.Top);
                case LabelAnchorType.LeftBottomCornerInside:
                    return new PointF(bounds.Left, bounds.Bottom);
                case LabelAnchorType.RightBottomCornerInside:
                    return new PointF(bounds.Right, bounds.Bottom);
                default:
                    return center;
            }
        }


        /// <summary>
        /// Measures the text in the owner's font (within maxWidth, or the width the user gave) and
        /// sets the bounds: centred on Position, or with Position as the top-left corner. An empty
        /// text is measured as emptyText.
        /// </summary>
        public void RecalculateBounds(DiagramDrawer drawer, string text, int maxWidth, bool centered, string emptyText)
        {
            if (string.IsNullOrEmpty(text))
                text = emptyText;
            if (string.IsNullOrEmpty(text))
            {
                Bounds = RectangleF.Empty;
                return;
            }
            Font font = Owner?.Style?.TextStyle?.Font ?? SystemFonts.DefaultFont;
            int layoutWidth = Width.HasValue ? (int)Width.Value : maxWidth;
            SizeF size = layoutWidth > 0 ? drawer.Graphics.MeasureString(text, font, layoutWidth) : drawer.Graphics.MeasureString(text, font);
            float width = Width ?? size.Width + 1;
            PointF position = Position;
            Bounds = centered
                ? new RectangleF(position.X - width / 2, position.Y - size.Height / 2, width, size.Height)
                : new RectangleF(position, new SizeF(width, size.Height));
        }

        /// <summary>Places the bounds around the current Position, keeping their size.</summary>
        public void UpdateBounds()
        {
            PointF position = Position;
            RectangleF bounds = Bounds;
            Bounds = new RectangleF(position.X - bounds.Width / 2, position.Y - bounds.Height / 2, bounds.Width, bounds.Height);
        }

        /// <summary>
        /// Drags the label: its relative position is the one saved when the drag began plus the
        /// way the mouse went, so repeated calls during one drag do not add up.
        /// </summary>
        public void Move(PointF startLocation, PointF endLocation, PointF savedRelativePosition, LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            RelativePosition = new PointF(savedRelativePosition.X + endLocation.X - startLocation.X, savedRelativePosition.Y + endLocation.Y - startLocation.Y);
            UpdateBounds();
        }

        /// <summary>
        /// Drags the width grip: the width saved under widthProperty when the drag began (or the
        /// present width) grows by the horizontal mouse move, never below a small minimum.
        /// </summary>
        public void Resize(SpecialPosition widthProperty, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
        {
            float savedWidth = 0;
            if (savedLSState != null && savedLSState.SpecialPositions.TryGetValue(widthProperty, out PointF saved))
                savedWidth = saved.X;
            if (savedWidth <= 0)
                savedWidth = Bounds.Width;
            Width = Math.Max(MinimalWidth, savedWidth + endLocation.X - startLocation.X);
            Owner?.InvalidateLayout();
        }

        /// <summary>Writes the label as an element of its own.</summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(XmlName);
            WriteValues(xw, "");
            xw.WriteEndElement();
        }

        /// <summary>Writes the label as attributes of the element being written.</summary>
        public void SaveAttributes(XmlTextWriter xw)
        {
            WriteValues(xw, XmlName + "-");
        }

        private void WriteValues(XmlTextWriter xw, string prefix)
        {
            xw.WriteAttributeString(prefix + "anchor", AnchorType.ToString());
            xw.WriteAttributeString(prefix + "position", ToText(RelativePosition.X) + "," + ToText(RelativePosition.Y));
            if (Width.HasValue)
                xw.WriteAttributeString(prefix + "width", ToText(Width.Value));
        }

        /// <summary>Reads what Save or SaveAttributes wrote into the given element.</summary>
        public void LoadFromXElement(XElement elem)
        {
            if (elem == null)
                return;
            XElement own = elem.Element(XmlName);
            if (own != null)
                ReadValues(own, "");
            else
                ReadValues(elem, XmlName + "-");
        }

        private void ReadValues(XElement elem, string prefix)
        {
            string anchor = (string)elem.Attribute(prefix + "anchor");
            if (anchor != null && Enum.TryParse(anchor, out LabelAnchorType anchorType))
                AnchorType = anchorType;
            string position = (string)elem.Attribute(prefix + "position");
            if (position != null)
            {
                string[] parts = position.Split(',');
                if (parts.Length == 2 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
                    RelativePosition = new PointF(x, y);
            }
            string width = (string)elem.Attribute(prefix + "width");
            Width = width != null && float.TryParse(width, NumberStyles.Float, CultureInfo.InvariantCulture, out float w) ? w : (float?)null;
        }

        private static string ToText(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
