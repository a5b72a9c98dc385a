// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Roadmap;

    /// <summary>
    /// Roadmap keeps the container's period, its three timeline rows, the timeline position and the
    /// two marks. All are plain auto-properties, so setting one neither checks a lock, marks the
    /// element changed nor raises a property event, unlike the setters of the screen flow elements.
    /// </summary>
    [Serializable]
    public class Roadmap : ModelElement<global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmap>
    {
        public const string ElementTypeName = "roadmap-container";

        public override string TypeName => ElementTypeName;

        protected Roadmap() { }

        public Roadmap(Project project, string name) : base(project, name) { }

        public Roadmap(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The period as dates (FromDate..ToDate) or, for a roadmap in stages, as stage indexes (FromIndex..ToIndex); the other pair is null.</summary>
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// ToDate pairs with FromDate. Each date is written only when set, in the round-trip "o"
        /// format with the invariant culture.
        /// </summary>
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// FromIndex pairs with ToIndex as stage numbers, for a roadmap in stages. They are written
        /// with the invariant culture only when set.
        /// </summary>
        public int? FromIndex { get; set; }

        public int? ToIndex { get; set; }

        /// <summary>The unit of the timeline's main, second and third row (the second and third are 0 when not shown).</summary>
        public TimelineUnit TimelineUnit { get; set; }

        /// <summary>
        /// The second row's unit; like the main and third rows, it is saved by enum name.
        /// </summary>
        public TimelineUnit SecondaryTimelineUnit { get; set; }

        public TimelineUnit TertiaryTimelineUnit { get; set; }

        /// <summary>The date formats of the three timeline rows.</summary>
        public string Format { get; set; }

        public string SecondaryFormat { get; set; }

        public string TertiaryFormat { get; set; }

        /// <summary>
        /// Saved by enum name. On load, the current value is passed to Parsers.ParseEnum as its
        /// fallback.
        /// </summary>
        public TimelinePosition TimelinePosition { get; set; }

        /// <summary>
        /// MarkNow and MarkWeekends are saved as booleans. On load, each gets its current value as
        /// the fallback passed to Parsers.ParseBooleanInvariant.
        /// </summary>
        public bool MarkNow { get; set; }

        public bool MarkWeekends { get; set; }

        public override global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmap CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmap(this, bounds);

        /// <summary>Writes the period (the dates and stages that are set), the timeline's units, formats and position, and the marks.</summary>
        public override void SaveDetail(XmlTextWriter xw) => ElementDetails.Save(xw, "roadmap", ("from-date", FromDate), ("to-date", ToDate), ("from-index", FromIndex), ("to-index", ToIndex),
            ("unit", TimelineUnit), ("secondary-unit", SecondaryTimelineUnit), ("tertiary-unit", TertiaryTimelineUnit), ("format", Format), ("secondary-format", SecondaryFormat), ("tertiary-format", TertiaryFormat),
            ("timeline-position", TimelinePosition), ("mark-now", MarkNow), ("mark-weekends", MarkWeekends));

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks is not set.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Local helper that reads one attribute of the "roadmap" part through
            // ElementDetails.Get. It uses the same "roadmap" name that SaveDetail passes to
            // ElementDetails.Save, so the two names must stay equal or loading finds nothing.
            string Get(string attribute) => ElementDetails.Get(elem, "roadmap", attribute);
            // The dates and indexes are assigned straight from the nullable parsers with no
            // fallback argument, so a previous period is replaced rather than kept. The enums and
            // booleans below are different: they pass their current value as the fallback.
            FromDate = Parsers.ParseNullableDateTimeInvariant(Get("from-date"));
            ToDate = Parsers.ParseNullableDateTimeInvariant(Get("to-date"));
            FromIndex = Parsers.ParseNullableIntInvariant(Get("from-index"));
            ToIndex = Parsers.ParseNullableIntInvariant(Get("to-index"));
            // The current unit is handed to ParseEnum as the second argument, so the value already
            // on the element is what it falls back to.
            TimelineUnit = Parsers.ParseEnum(Get("unit"), TimelineUnit);
            SecondaryTimelineUnit = Parsers.ParseEnum(Get("secondary-unit"), SecondaryTimelineUnit);
            TertiaryTimelineUnit = Parsers.ParseEnum(Get("tertiary-unit"), TertiaryTimelineUnit);
            // The three formats are assigned directly from Get with no fallback, so whatever was
            // set before is overwritten.
            Format = Get("format");
            SecondaryFormat = Get("secondary-format");
            TertiaryFormat = Get("tertiary-format");
            TimelinePosition = Parsers.ParseEnum(Get("timeline-position"), TimelinePosition);
            // Booleans follow the same pattern as the enums: the existing value is passed in as
            // the fallback.
            MarkNow = Parsers.ParseBooleanInvariant(Get("mark-now"), MarkNow);
            MarkWeekends = Parsers.ParseBooleanInvariant(Get("mark-weekends"), MarkWeekends);
        }
    }

    /// <summary>
    /// ConcreteRoadmap is the roadmap's diagram shape, drawn by the ConcreteEntity base.
    /// SaveDetails writes nothing because all roadmap settings live on the model element.
    /// </summary>
    [Serializable]
    public class ConcreteRoadmap : ConcreteEntity<global::ElleRen.Core.DiagramItems.Roadmap.Roadmap>
    {
        protected ConcreteRoadmap() { }

        public ConcreteRoadmap(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item) : base(item) { }

        public ConcreteRoadmap(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// RoadmapLabel stores an outline type and a free-text description. Both go through
    /// RoadmapShapes under the element name "roadmap-label".
    /// </summary>
    [Serializable]
    public class RoadmapLabel : ModelElement<global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapLabel>
    {
        public const string ElementTypeName = "roadmap-label";

        public override string TypeName => ElementTypeName;

        protected RoadmapLabel() { }

        public RoadmapLabel(Project project, string name) : base(project, name) { }

        public RoadmapLabel(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The outline that the label is drawn in.</summary>
        public LabelType LabelType { get; set; }

        /// <summary>The label's description, which its properties page edits.</summary>
        public string Description { get; set; }

        public override global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapLabel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapLabel(this, bounds);

        /// <summary>
        /// Writes &lt;roadmap-label shape="..."&gt; with a description child only when Description
        /// is not null. No writeAttributes hook is passed, so the shape is the element's only
        /// attribute.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) => RoadmapShapes.SaveShape(xw, "roadmap-label", LabelType, Description);

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The shape attribute is read back with the current LabelType as the fallback.
            LabelType = RoadmapShapes.LoadShape(elem, "roadmap-label", LabelType);
            // The explicit string cast of a null XElement gives null. So a file without the
            // "roadmap-label" element, or without its description, sets Description to null.
            Description = (string)elem.Element("roadmap-label")?.Element("description");
        }
    }

    /// <summary>
    /// ConcreteRoadmapLabel draws the label in the outline chosen by its LabelType, with the name
    /// centred over it.
    /// </summary>
    [Serializable]
    public class ConcreteRoadmapLabel : ConcreteEntity<global::ElleRen.Core.DiagramItems.Roadmap.RoadmapLabel>
    {
        protected ConcreteRoadmapLabel() { }

        public ConcreteRoadmapLabel(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapLabel item) : base(item) { }

        public ConcreteRoadmapLabel(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapLabel item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }

        /// <summary>The outline of the label's type, from the shape library.</summary>
        protected override GraphicsPath GetElementOutlinePath()
        {
            // All outlines are built from this copy of Bounds.
            RectangleF b = Bounds;
            // The pentagons and the rounded rectangle use half the shorter side. For bounds 120×40
            // that is min(120, 40)/2 = 20. Types not listed here use the base outline.
            return ModelElement.LabelType switch
            {
                LabelType.LeftPetagon => RoadmapShapes.Polygon(ShapeLibrary.GetPentagonLeft(b, Math.Min(b.Width, b.Height) / 2)),
                LabelType.RightPetagon => RoadmapShapes.Polygon(ShapeLibrary.GetPentagonRight(b, Math.Min(b.Width, b.Height) / 2)),
                LabelType.Hexagon => RoadmapShapes.Polygon(ShapeLibrary.GetHorizontalHexagonShapePoints(b)),
                LabelType.LeftTab => RoadmapShapes.Polygon(ShapeLibrary.GetLeftTabPoints(b, false)),
                LabelType.RightTab => RoadmapShapes.Polygon(ShapeLibrary.GetRightTabPoints(b, false)),
                LabelType.LeftArrow => RoadmapShapes.Polygon(ShapeLibrary.GetLeftArrowPoints(b)),
                LabelType.RightArrow => RoadmapShapes.Polygon(ShapeLibrary.GetRightArrowPoints(b)),
                LabelType.Rounded => DrawingUtils.GetRoundRectPath(b, Math.Min(b.Width, b.Height) / 2),
                _ => base.GetElementOutlinePath(),
            };
        }

        /// <summary>
        /// Builds the outline, then paints shadow, background and border through
        /// RoadmapShapes.Draw. After that it centres the displayed name over the whole bounds. The
        /// path is disposed when the method ends.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            using GraphicsPath path = GetElementOutlinePath();
            RoadmapShapes.Draw(drawer, param.GetStyle(Style), path, Bounds);
            DrawOtherTextInNameStyle(drawer, param, GetDisplayedName(), Bounds, DiagramDrawer.CenterAlignmentFormat);
        }
    }

    /// <summary>
    /// RoadmapMilestone stores a period, a description and an outline type. SaveDetail writes them
    /// all into one "roadmap-milestone" element: the shape and period as attributes, the
    /// description as a child.
    /// </summary>
    [Serializable]
    public class RoadmapMilestone : ModelElement<global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapMilestone>
    {
        public const string ElementTypeName = "roadmap-milestone";

        public override string TypeName => ElementTypeName;

        protected RoadmapMilestone() { }

        public RoadmapMilestone(Project project, string name) : base(project, name) { }

        public RoadmapMilestone(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The period as dates (FromDate..ToDate) or, for a roadmap in stages, as stage indexes (FromIndex..ToIndex); the other pair is null.</summary>
        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public int? FromIndex { get; set; }

        public int? ToIndex { get; set; }

        /// <summary>
        /// Saved as a "description" child element only when not null, and read back as null when
        /// absent.
        /// </summary>
        public string Description { get; set; }

        /// <summary>The outline that the milestone is drawn in.</summary>
        public MilestoneType MilestoneType { get; set; }

        public override global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapMilestone CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapMilestone(this, bounds);

        /// <summary>Writes the outline, the period (the dates and stages that are set) and the description.</summary>
        public override void SaveDetail(XmlTextWriter xw) => RoadmapShapes.SaveShape(xw, "roadmap-milestone", MilestoneType, Description, () =>
        {
            // This hook runs inside SaveShape after the shape attribute and before the description
            // element. It only writes the period values that are set, so a dated milestone has no
            // index attributes and vice versa.
            if (FromDate != null) xw.WriteAttributeString("from-date", FromDate.Value.ToString("o", CultureInfo.InvariantCulture));
            if (ToDate != null) xw.WriteAttributeString("to-date", ToDate.Value.ToString("o", CultureInfo.InvariantCulture));
            // Indexes use the invariant culture, so the saved digits do not depend on the
            // machine's locale.
            if (FromIndex != null) xw.WriteAttributeString("from-index", FromIndex.Value.ToString(CultureInfo.InvariantCulture));
            if (ToIndex != null) xw.WriteAttributeString("to-index", ToIndex.Value.ToString(CultureInfo.InvariantCulture));
        });

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks is not set.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Reads the shape from the same "roadmap-milestone" element, keeping the current
            // MilestoneType as the fallback.
            MilestoneType = RoadmapShapes.LoadShape(elem, "roadmap-milestone", MilestoneType);
            // milestone is null when the file has no such element. The ?. operators below then
            // pass null on instead of throwing.
            XElement milestone = elem.Element("roadmap-milestone");
            FromDate = Parsers.ParseNullableDateTimeInvariant(SimXmlReader.GetValue(milestone?.Attribute("from-date")));
            ToDate = Parsers.ParseNullableDateTimeInvariant(SimXmlReader.GetValue(milestone?.Attribute("to-date")));
            FromIndex = Parsers.ParseNullableIntInvariant(SimXmlReader.GetValue(milestone?.Attribute("from-index")));
            ToIndex = Parsers.ParseNullableIntInvariant(SimXmlReader.GetValue(milestone?.Attribute("to-index")));
            // A missing element or description gives null through the string cast.
            Description = (string)milestone?.Element("description");
        }
    }

    /// <summary>
    /// ConcreteRoadmapMilestone draws the milestone's outline. Striped types get a coloured band,
    /// and the name is centred in the space left over.
    /// </summary>
    [Serializable]
    public class ConcreteRoadmapMilestone : ConcreteEntity<global::ElleRen.Core.DiagramItems.Roadmap.RoadmapMilestone>
    {
        protected ConcreteRoadmapMilestone() { }

        public ConcreteRoadmapMilestone(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapMilestone item) : base(item) { }

        public ConcreteRoadmapMilestone(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapMilestone item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }

        /// <summary>
        /// The outline of the milestone's type, from the shape library; the arrows up and down are
        /// the pentagons that share their values, and a ribbon is notched at both ends.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath()
        {
            // All outlines below are built from this copy of Bounds.
            RectangleF b = Bounds;
            // The depth of the points and notches is a third of the shorter side. For bounds 90×30
            // it is min(90, 30)/3 = 10.
            float point = Math.Min(b.Width, b.Height) / 3;
            // A Ribbon runs top-left, top-right, then a notch 10 in from the right edge at
            // mid-height, then bottom-right, bottom-left, and a notch 10 in from the left.
            // TopStripe, BottomStripe and any unlisted type use the base outline; the stripes add
            // their band in DrawElement.
            return ModelElement.MilestoneType switch
            {
                MilestoneType.Ribbon => RoadmapShapes.Polygon(new[] { b.Location, new PointF(b.Right, b.Y), new PointF(b.Right - point, b.Y + b.Height / 2), new PointF(b.Right, b.Bottom), new PointF(b.X, b.Bottom), new PointF(b.X + point, b.Y + b.Height / 2) }),
                MilestoneType.Hexagon => RoadmapShapes.Polygon(ShapeLibrary.GetHorizontalHexagonShapePoints(b)),
                MilestoneType.UpArrow => RoadmapShapes.Polygon(ShapeLibrary.GetPentagonUp(b, point)),
                MilestoneType.DownArrow => RoadmapShapes.Polygon(ShapeLibrary.GetPentagonDown(b, point)),
                MilestoneType.LeftArrow => RoadmapShapes.Polygon(ShapeLibrary.GetPentagonLeft(b, point)),
                MilestoneType.RightArrow => RoadmapShapes.Polygon(ShapeLibrary.GetPentagonRight(b, point)),
                MilestoneType.TopBookmark => RoadmapShapes.Polygon(ShapeLibrary.GetTopBookmark(b, point)),
                MilestoneType.BottomBookmark => RoadmapShapes.Polygon(ShapeLibrary.GetBottomBookmark(b, point)),
                _ => base.GetElementOutlinePath(),
            };
        }

        /// <summary>Draws the outline and the name; a striped milestone has a band of its border's colour along its top or bottom.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The style is fetched once, because both the outline and the stripe band's colour use
            // it.
            var style = param.GetStyle(Style);
            using GraphicsPath path = GetElementOutlinePath();
            RoadmapShapes.Draw(drawer, style, path, Bounds);
            // text starts as the whole bounds and shrinks only for the striped types.
            RectangleF text = Bounds;
            if (ModelElement.MilestoneType is MilestoneType.TopStripe or MilestoneType.BottomStripe)
            {
                // The band is a fifth of the height. For bounds at y 0 with height 50, the band
                // spans 0–10 and the text spans 10–50 (height 40).
                var band = new RectangleF(text.X, text.Y, text.Width, text.Height / 5);
                text = new RectangleF(text.X, band.Bottom, text.Width, text.Height - band.Height);
                // For BottomStripe, the tuple swap evaluates the right side first, using
                // text.Bottom = 50 and band.Y = 0. The band moves to 40–50 and the text to 0–40.
                if (ModelElement.MilestoneType == MilestoneType.BottomStripe)
                    (band.Y, text.Y) = (text.Bottom - band.Height, band.Y);
                // The band is filled in the border colour; the brush is disposed when the if-block
                // ends.
                using var brush = new SolidBrush(style.Border.BorderColor);
                drawer.FillRectangle(brush, band);
            }
            // The name is centred in text, which for striped milestones leaves out the band.
            DrawOtherTextInNameStyle(drawer, param, GetDisplayedName(), text, DiagramDrawer.CenterAlignmentFormat);
        }
    }

    /// <summary>
    /// RoadmapPartition has no data of its own, so saving and loading add nothing to the project
    /// file.
    /// </summary>
    [Serializable]
    public class RoadmapPartition : ModelElement<global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapPartition>
    {
        public const string ElementTypeName = "roadmap-partition";

        public override string TypeName => ElementTypeName;

        protected RoadmapPartition() { }

        public RoadmapPartition(Project project, string name) : base(project, name) { }

        public RoadmapPartition(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapPartition CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapPartition(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteRoadmapPartition is drawn entirely by ConcreteEntity and saves no details.
    /// </summary>
    [Serializable]
    public class ConcreteRoadmapPartition : ConcreteEntity<global::ElleRen.Core.DiagramItems.Roadmap.RoadmapPartition>
    {
        protected ConcreteRoadmapPartition() { }

        public ConcreteRoadmapPartition(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapPartition item) : base(item) { }

        public ConcreteRoadmapPartition(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapPartition item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The drawing and the saving of the outline that a roadmap label or milestone takes.
    /// </summary>
    internal static class RoadmapShapes
    {
        /// <summary>
        /// The caller owns the returned path and must dispose it; both DrawElement methods do so
        /// with using.
        /// </summary>
        internal static GraphicsPath Polygon(PointF[] points)
        {
            var path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }

        /// <summary>Draws the outline's shadow, background and border in the style.</summary>
        internal static void Draw(DiagramDrawer drawer, ItemStyle style, GraphicsPath path, RectangleF bounds)
        {
            // The order matters: shadow, then background, then border. Each layer paints over the
            // one before, so the border stays visible on top.
            drawer.DrawPathShadow(style, path, bounds);
            drawer.DrawPathBackground(style, path, bounds);
            drawer.DrawPathBorder(style, path, bounds);
        }

        /// <summary>
        /// Writes the shape as the "shape" attribute of an element of the name, then the attributes
        /// that writeAttributes adds and the description (where set) as its text element.
        /// </summary>
        internal static void SaveShape<T>(XmlTextWriter xw, string name, T shape, string description, Action writeAttributes = null) where T : struct, Enum
        {
            xw.WriteStartElement(name);
            // ToString writes the enum member's name, which is what LoadShape parses back.
            xw.WriteAttributeString("shape", shape.ToString());
            // The extra attributes must be written here, before the description child.
            // XmlTextWriter cannot add attributes to an element once child content has been
            // written.
            writeAttributes?.Invoke();
            // Only null skips the element; an empty string still writes an empty description.
            if (description != null)
                xw.WriteElementString("description", description);
            xw.WriteEndElement();
        }

        /// <summary>The shape that SaveShape wrote, or the given one where the file has none.</summary>
        internal static T LoadShape<T>(XElement elem, string name, T shape) where T : struct, Enum
        {
            // name must be the same element name that SaveShape was given, such as "roadmap-label"
            // or "roadmap-milestone".
            return Parsers.ParseEnum(SimXmlReader.GetValue(elem.Element(name)?.Attribute("shape")), shape);
        }
    }
