// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Drawing;

    /// <summary>
    /// A drawing arrow as its own element kind, apart from SimpleShape's ArrowRight and the other
    /// arrow ShapeType values; it keeps nothing beyond DrawingModelElement.
    /// </summary>
    [Serializable]
    public class Arrow : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrow>
    {
        public const string ElementTypeName = "drawing-arrow";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Passes no project, name or id to the base; callable only from a subclass or by
        /// reflection.
        /// </summary>
        protected Arrow() { }

        public Arrow(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Same as the two-argument form, but with an id handed to the base.
        /// </summary>
        public Arrow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes one new ConcreteArrow at the given bounds on every call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrow(this, bounds);

        /// <summary>
        /// Empty: no arrow-specific data is written, so there is nothing for SetDetailsFromXElement
        /// to read back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Derives from ConcreteEntity rather than DrawingItem, so unlike ConcreteSimpleShape it
    /// supplies no outline path here.
    /// </summary>
    [Serializable]
    public class ConcreteArrow : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Arrow>
    {
        protected ConcreteArrow() { }

        /// <summary>
        /// Without bounds; the two-argument overload is the one CreateTypedDiagramElement uses.
        /// </summary>
        public ConcreteArrow(global::ElleRen.Core.DiagramItems.Drawing.Arrow item) : base(item) { }

        public ConcreteArrow(global::ElleRen.Core.DiagramItems.Drawing.Arrow item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Arc with an arrowhead; DoubleArrowedArc further down is a separate kind with its own name
    /// and shape class.
    /// </summary>
    [Serializable]
    public class ArrowedArc : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrowedArc>
    {
        public const string ElementTypeName = "drawing-arrowed-arc";

        public override string TypeName => ElementTypeName;

        protected ArrowedArc() { }

        public ArrowedArc(Project project, string name) : base(project, name) { }

        public ArrowedArc(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Bounds pass straight to the new shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrowedArc CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrowedArc(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an ArrowedArc; it overrides neither drawing nor path, leaving both to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteArrowedArc : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.ArrowedArc>
    {
        protected ConcreteArrowedArc() { }

        /// <summary>
        /// The overload without bounds leaves them as ConcreteEntity sets them.
        /// </summary>
        public ConcreteArrowedArc(global::ElleRen.Core.DiagramItems.Drawing.ArrowedArc item) : base(item) { }

        public ConcreteArrowedArc(global::ElleRen.Core.DiagramItems.Drawing.ArrowedArc item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// An art-text drawing element; this class holds no text field of its own.
    /// </summary>
    [Serializable]
    public class ArtText : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteArtText>
    {
        /// <summary>
        /// Must stay distinct from every other kind's name in the element tables.
        /// </summary>
        public const string ElementTypeName = "drawing-art-text";

        public override string TypeName => ElementTypeName;

        protected ArtText() { }

        public ArtText(Project project, string name) : base(project, name) { }

        public ArtText(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// One new ConcreteArtText per call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteArtText CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteArtText(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, matching the empty SaveDetail.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for ArtText with no extra saved details.
    /// </summary>
    [Serializable]
    public class ConcreteArtText : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.ArtText>
    {
        protected ConcreteArtText() { }

        public ConcreteArtText(global::ElleRen.Core.DiagramItems.Drawing.ArtText item) : base(item) { }

        public ConcreteArtText(global::ElleRen.Core.DiagramItems.Drawing.ArtText item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A beveled rectangle kind; its type name shortens "rectangle" to "rect", as the snipped,
    /// rounded and inverted rounded kinds also do.
    /// </summary>
    [Serializable]
    public class BeveledRectangle : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteBeveledRectangle>
    {
        public const string ElementTypeName = "drawing-beveled-rect";

        public override string TypeName => ElementTypeName;

        protected BeveledRectangle() { }

        public BeveledRectangle(Project project, string name) : base(project, name) { }

        public BeveledRectangle(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Every call returns a new shape, so no shape is reused between calls.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteBeveledRectangle CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteBeveledRectangle(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a BeveledRectangle; it draws through ConcreteEntity, with no bevel geometry in this
    /// class.
    /// </summary>
    [Serializable]
    public class ConcreteBeveledRectangle : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.BeveledRectangle>
    {
        protected ConcreteBeveledRectangle() { }

        public ConcreteBeveledRectangle(global::ElleRen.Core.DiagramItems.Drawing.BeveledRectangle item) : base(item) { }

        public ConcreteBeveledRectangle(global::ElleRen.Core.DiagramItems.Drawing.BeveledRectangle item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// An arrow pointing both ways, kept apart from Arrow under its own type name and shape class.
    /// </summary>
    [Serializable]
    public class BidirectionalArrow : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteBidirectionalArrow>
    {
        public const string ElementTypeName = "drawing-bidirectional-arrow";

        public override string TypeName => ElementTypeName;

        protected BidirectionalArrow() { }

        public BidirectionalArrow(Project project, string name) : base(project, name) { }

        public BidirectionalArrow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the shape at bounds; no size is enforced here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteBidirectionalArrow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteBidirectionalArrow(this, bounds);

        /// <summary>
        /// Nothing specific to a bidirectional arrow is stored.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Adds nothing to ConcreteEntity; its SaveDetails writes nothing.
    /// </summary>
    [Serializable]
    public class ConcreteBidirectionalArrow : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.BidirectionalArrow>
    {
        protected ConcreteBidirectionalArrow() { }

        public ConcreteBidirectionalArrow(global::ElleRen.Core.DiagramItems.Drawing.BidirectionalArrow item) : base(item) { }

        public ConcreteBidirectionalArrow(global::ElleRen.Core.DiagramItems.Drawing.BidirectionalArrow item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A block-arc drawing element holding no data of its own.
    /// </summary>
    [Serializable]
    public class BlockArc : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockArc>
    {
        /// <summary>
        /// Like every name here, it must not collide with another kind's.
        /// </summary>
        public const string ElementTypeName = "drawing-block-arc";

        public override string TypeName => ElementTypeName;

        protected BlockArc() { }

        public BlockArc(Project project, string name) : base(project, name) { }

        public BlockArc(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// New shape per call, sized by bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockArc CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockArc(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Ignores elem; nothing was written for this kind.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Unlike ConcreteCylinder or ConcreteWave, this shape derives from ConcreteEntity and gives no
    /// ShapeLibrary path.
    /// </summary>
    [Serializable]
    public class ConcreteBlockArc : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.BlockArc>
    {
        protected ConcreteBlockArc() { }

        public ConcreteBlockArc(global::ElleRen.Core.DiagramItems.Drawing.BlockArc item) : base(item) { }

        public ConcreteBlockArc(global::ElleRen.Core.DiagramItems.Drawing.BlockArc item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A connector between blocks: an AbstractRelation, not a DrawingModelElement, and one of the
    /// few kinds here that saves a value, its ConnectorKind.
    /// </summary>
    [Serializable]
    public class BlockConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockConnector>
    {
        /// <summary>
        /// Has no "drawing-" prefix, unlike the shape kinds around it.
        /// </summary>
        public const string ElementTypeName = "block-connector";

        public override string TypeName => ElementTypeName;

        protected BlockConnector() { }

        public BlockConnector(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Hands the caller's id to the base along with project and name.
        /// </summary>
        public BlockConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The shape of the line between two blocks of an infographic (arrow, chevron ...).</summary>
        public BlockConnectorKind ConnectorKind { get; set; }

        /// <summary>
        /// The bounds are not passed on; the relation shape is built from the element alone, as for
        /// CustomRelationship.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockConnector(this);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Written as an attribute of the element the caller has open, so it must come before
            // any child content, since XmlTextWriter refuses attributes once content is written;
            // ToString gives the member name, such as "Default".
            xw.WriteAttributeString("connector-kind", ConnectorKind.ToString());
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Reads the attribute from elem itself, matching where SaveDetail writes it, so elem
            // must not be null here; a missing or unmatched value gives Default, while a numeric
            // string such as "3" parses even if no member has that value.
            ConnectorKind = Enum.TryParse(SimXmlReader.GetValue(elem.Attribute("connector-kind")), out BlockConnectorKind kind) ? kind : BlockConnectorKind.Default;
        }
    }

    /// <summary>
    /// Line shape of a BlockConnector; its only public constructor takes no bounds.
    /// </summary>
    [Serializable]
    public class ConcreteBlockConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Drawing.BlockConnector>
    {
        /// <summary>
        /// Takes no item; only subclasses or reflection can call it.
        /// </summary>
        protected ConcreteBlockConnector() { }

        public ConcreteBlockConnector(global::ElleRen.Core.DiagramItems.Drawing.BlockConnector item) : base(item) { }
    }

    /// <summary>
    /// A callout arrow element without fields of its own.
    /// </summary>
    [Serializable]
    public class CalloutArrow : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow>
    {
        public const string ElementTypeName = "drawing-callout-arrow";

        public override string TypeName => ElementTypeName;

        protected CalloutArrow() { }

        public CalloutArrow(Project project, string name) : base(project, name) { }

        public CalloutArrow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new ConcreteCalloutArrow placed at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for a callout arrow; nothing of its own is saved.
    /// </summary>
    [Serializable]
    public class ConcreteCalloutArrow : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow>
    {
        /// <summary>
        /// Sets up nothing; only subclasses or reflection can use it.
        /// </summary>
        protected ConcreteCalloutArrow() { }

        public ConcreteCalloutArrow(global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow item) : base(item) { }

        public ConcreteCalloutArrow(global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A chevron kind of its own, apart from SimpleShape with ShapeType.ChevronRight and its
    /// siblings, which draw from fixed fraction tables.
    /// </summary>
    [Serializable]
    public class Chevron : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteChevron>
    {
        public const string ElementTypeName = "drawing-chevron";

        public override string TypeName => ElementTypeName;

        protected Chevron() { }

        public Chevron(Project project, string name) : base(project, name) { }

        public Chevron(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call, a new shape at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteChevron CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteChevron(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a Chevron; no outline is computed in this class, unlike the chevron points
    /// ConcreteSimpleShape uses.
    /// </summary>
    [Serializable]
    public class ConcreteChevron : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Chevron>
    {
        protected ConcreteChevron() { }

        public ConcreteChevron(global::ElleRen.Core.DiagramItems.Drawing.Chevron item) : base(item) { }

        public ConcreteChevron(global::ElleRen.Core.DiagramItems.Drawing.Chevron item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A chord drawing element; no geometry settings are held here.
    /// </summary>
    [Serializable]
    public class Chord : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteChord>
    {
        public const string ElementTypeName = "drawing-chord";

        public override string TypeName => ElementTypeName;

        protected Chord() { }

        public Chord(Project project, string name) : base(project, name) { }

        public Chord(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a fresh ConcreteChord tied to this element.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteChord CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteChord(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Nothing to read for this kind.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Chord, leaving drawing to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteChord : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Chord>
    {
        protected ConcreteChord() { }

        public ConcreteChord(global::ElleRen.Core.DiagramItems.Drawing.Chord item) : base(item) { }

        public ConcreteChord(global::ElleRen.Core.DiagramItems.Drawing.Chord item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A hollow circle kind; ShapeType.Ellipse in SimpleShape is a separate kind under a different
    /// type name.
    /// </summary>
    [Serializable]
    public class CircleHollow : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCircleHollow>
    {
        public const string ElementTypeName = "drawing-circle-hollow";

        public override string TypeName => ElementTypeName;

        protected CircleHollow() { }

        public CircleHollow(Project project, string name) : base(project, name) { }

        public CircleHollow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// New shape per call, at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteCircleHollow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteCircleHollow(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for CircleHollow; the hollow is not drawn by any code in this class.
    /// </summary>
    [Serializable]
    public class ConcreteCircleHollow : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.CircleHollow>
    {
        protected ConcreteCircleHollow() { }

        public ConcreteCircleHollow(global::ElleRen.Core.DiagramItems.Drawing.CircleHollow item) : base(item) { }

        public ConcreteCircleHollow(global::ElleRen.Core.DiagramItems.Drawing.CircleHollow item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A cross drawing element, distinct from SimpleShape's Plus and Multiply outlines.
    /// </summary>
    [Serializable]
    public class Cross : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCross>
    {
        /// <summary>
        /// Must differ from every other kind's name, as the element tables tell kinds apart by it.
        /// </summary>
        public const string ElementTypeName = "drawing-cross";

        public override string TypeName => ElementTypeName;

        protected Cross() { }

        public Cross(Project project, string name) : base(project, name) { }

        public Cross(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Bounds go to the new shape unchanged.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteCross CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteCross(this, bounds);

        /// <summary>
        /// Empty; the cross has no settings to write.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Cross with no saved details.
    /// </summary>
    [Serializable]
    public class ConcreteCross : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Cross>
    {
        protected ConcreteCross() { }

        public ConcreteCross(global::ElleRen.Core.DiagramItems.Drawing.Cross item) : base(item) { }

        public ConcreteCross(global::ElleRen.Core.DiagramItems.Drawing.Cross item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A cube drawing kind with no stored settings of its own.
    /// </summary>
    [Serializable]
    public class Cube : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCube>
    {
        public const string ElementTypeName = "drawing-cube";

        public override string TypeName => ElementTypeName;

        protected Cube() { }

        public Cube(Project project, string name) : base(project, name) { }

        public Cube(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Every call yields a new ConcreteCube.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteCube CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteCube(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for a Cube; unlike ConcreteCylinder it has no ShapeLibrary outline here.
    /// </summary>
    [Serializable]
    public class ConcreteCube : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Cube>
    {
        protected ConcreteCube() { }

        public ConcreteCube(global::ElleRen.Core.DiagramItems.Drawing.Cube item) : base(item) { }

        public ConcreteCube(global::ElleRen.Core.DiagramItems.Drawing.Cube item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A shape drawn from a user graphic held in its CustomShape member; that graphic is the only
    /// detail this kind saves and loads.
    /// </summary>
    [Serializable]
    public class CustomShape : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCustomShape>
    {
        /// <summary>
        /// Shares the "custom-" prefix with CustomRelationship's name rather than "drawing-".
        /// </summary>
        public const string ElementTypeName = "custom-shape";

        public override string TypeName => ElementTypeName;

        protected CustomShape() { }

        public CustomShape(Project project, string name) : base(project, name) { }

        public CustomShape(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds the shape that draws this graphic inside the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteCustomShape CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteCustomShape(this, bounds);

        /// <summary>Writes the shape's graphic.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Base details first, then the graphic.
            base.SaveDetail(xw);
            // Nothing is written for the graphic when none is set.
            CustomShape?.Save(xw, false);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Base details are read before the graphic, in the order SaveDetail wrote them.
            base.SetDetailsFromXElement(reader, elem);
            // Passes the child named graphic, or null when elem or that child is missing, to
            // Graphic.Load, and its result replaces any graphic held before.
            CustomShape = ElleRen.Core.CustomGraphics.Graphic.Load(elem?.Element("graphic"));
        }
    }

    /// <summary>
    /// Shape for a CustomShape: it replaces the entity drawing with the model's graphic.
    /// </summary>
    [Serializable]
    public class ConcreteCustomShape : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.CustomShape>
    {
        protected ConcreteCustomShape() { }

        public ConcreteCustomShape(global::ElleRen.Core.DiagramItems.Drawing.CustomShape item) : base(item) { }

        public ConcreteCustomShape(global::ElleRen.Core.DiagramItems.Drawing.CustomShape item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>Draws the model's graphic stretched over the bounds, in its own colours.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Draws nothing when the model has no graphic; the shape itself is passed along with
            // the bounds.
            ModelElement.CustomShape?.Draw(drawer, param, Bounds, this, false);
        }

        /// <summary>
        /// The graphic is saved with the model element, so the shape adds nothing.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// An arc with arrowheads at both ends, kept as a kind apart from ArrowedArc.
    /// </summary>
    [Serializable]
    public class DoubleArrowedArc : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleArrowedArc>
    {
        public const string ElementTypeName = "drawing-double-arrowed-arc";

        public override string TypeName => ElementTypeName;

        protected DoubleArrowedArc() { }

        public DoubleArrowedArc(Project project, string name) : base(project, name) { }

        public DoubleArrowedArc(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a new shape at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleArrowedArc CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleArrowedArc(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a DoubleArrowedArc; no arc or arrowhead geometry lives in this class.
    /// </summary>
    [Serializable]
    public class ConcreteDoubleArrowedArc : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.DoubleArrowedArc>
    {
        protected ConcreteDoubleArrowedArc() { }

        public ConcreteDoubleArrowedArc(global::ElleRen.Core.DiagramItems.Drawing.DoubleArrowedArc item) : base(item) { }

        public ConcreteDoubleArrowedArc(global::ElleRen.Core.DiagramItems.Drawing.DoubleArrowedArc item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A double wave; unlike ConcreteWave, whose path comes from ShapeLibrary.GetWavePath with
    /// WaveSize and Slope, this kind keeps no wave settings.
    /// </summary>
    [Serializable]
    public class DoubleWave : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleWave>
    {
        public const string ElementTypeName = "drawing-double-wave";

        public override string TypeName => ElementTypeName;

        protected DoubleWave() { }

        public DoubleWave(Project project, string name) : base(project, name) { }

        public DoubleWave(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates its shape at bounds, one per call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleWave CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleWave(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Derives from ConcreteEntity, not DrawingItem, so no GetGraphicsPath is given for it here.
    /// </summary>
    [Serializable]
    public class ConcreteDoubleWave : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.DoubleWave>
    {
        protected ConcreteDoubleWave() { }

        public ConcreteDoubleWave(global::ElleRen.Core.DiagramItems.Drawing.DoubleWave item) : base(item) { }

        public ConcreteDoubleWave(global::ElleRen.Core.DiagramItems.Drawing.DoubleWave item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A picture element; the picture is held by its ConcreteImage shape (its Image member), which
    /// saves and loads it, while this model element saves nothing.
    /// </summary>
    [Serializable]
    public class DrawingImage : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteImage>
    {
        /// <summary>
        /// Unlike the other drawing kinds, the name has no "drawing-" prefix.
        /// </summary>
        public const string ElementTypeName = "image";

        public override string TypeName => ElementTypeName;

        protected DrawingImage() { }

        public DrawingImage(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Hands the caller's id to the base.
        /// </summary>
        public DrawingImage(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteImage CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteImage(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape that shows its Image within its bounds through ImageItem.DrawPicture, in place of the
    /// entity drawing.
    /// </summary>
    [Serializable]
    public class ConcreteImage : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.DrawingImage>
    {
        protected ConcreteImage() { }

        public ConcreteImage(global::ElleRen.Core.DiagramItems.Drawing.DrawingImage item) : base(item) { }

        public ConcreteImage(global::ElleRen.Core.DiagramItems.Drawing.DrawingImage item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Only the picture is painted, with the current bounds; nothing of the entity drawing is
        /// added.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ImageItem.DrawPicture(drawer, Image, Bounds);
        }

        /// <summary>Writes the picture as the saving settings say (linked, copied beside the project or embedded).</summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            sxw.WriteImage(Image);
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // Base details are read first; the picture then comes from the child named image.
            base.LoadItemDetails(reader, elem);
            // When elem or that child is missing, ReadImage gets null, and its result replaces the
            // current Image either way.
            Image = reader.ReadImage(elem?.Element("image"));
        }
    }

    /// <summary>
    /// Shape of a DrawingLine; it keeps and saves nothing beyond ConcreteEntity, and derives from
    /// the entity base rather than ConcreteRelation.
    /// </summary>
    [Serializable]
    public class ConcreteLine : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.DrawingLine>
    {
        /// <summary>
        /// Passes nothing to the base; only subclasses or reflection reach it.
        /// </summary>
        protected ConcreteLine() { }

        public ConcreteLine(global::ElleRen.Core.DiagramItems.Drawing.DrawingLine item) : base(item) { }

        /// <summary>
        /// Takes bounds like a box shape, unlike ConcreteUniversalConnector, whose constructor has
        /// none.
        /// </summary>
        public ConcreteLine(global::ElleRen.Core.DiagramItems.Drawing.DrawingLine item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Entity shape for a DrawingStroke with no details of its own.
    /// </summary>
    [Serializable]
    public class ConcreteStroke : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.DrawingStroke>
    {
        protected ConcreteStroke() { }

        public ConcreteStroke(global::ElleRen.Core.DiagramItems.Drawing.DrawingStroke item) : base(item) { }

        public ConcreteStroke(global::ElleRen.Core.DiagramItems.Drawing.DrawingStroke item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing; no stroke data is kept by this class.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of a FormattedTextItem; it saves nothing itself.
    /// </summary>
    [Serializable]
    public class ConcreteFormattedTextItem : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.FormattedTextItem>
    {
        protected ConcreteFormattedTextItem() { }

        /// <summary>
        /// Leaves the bounds as ConcreteEntity sets them.
        /// </summary>
        public ConcreteFormattedTextItem(global::ElleRen.Core.DiagramItems.Drawing.FormattedTextItem item) : base(item) { }

        public ConcreteFormattedTextItem(global::ElleRen.Core.DiagramItems.Drawing.FormattedTextItem item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A gear drawing element; this class holds no settings of its own.
    /// </summary>
    [Serializable]
    public class Gear : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteGear>
    {
        public const string ElementTypeName = "drawing-gear";

        public override string TypeName => ElementTypeName;

        protected Gear() { }

        public Gear(Project project, string name) : base(project, name) { }

        public Gear(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new ConcreteGear per call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteGear CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteGear(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Gear shape drawn by ConcreteEntity, since no drawing is overridden here.
    /// </summary>
    [Serializable]
    public class ConcreteGear : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Gear>
    {
        protected ConcreteGear() { }

        public ConcreteGear(global::ElleRen.Core.DiagramItems.Drawing.Gear item) : base(item) { }

        public ConcreteGear(global::ElleRen.Core.DiagramItems.Drawing.Gear item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A half frame, a kind apart from Frame, whose ConcreteFrame uses its Thickness; HalfFrame
    /// keeps no thickness here.
    /// </summary>
    [Serializable]
    public class HalfFrame : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteHalfFrame>
    {
        public const string ElementTypeName = "drawing-half-frame";

        public override string TypeName => ElementTypeName;

        protected HalfFrame() { }

        public HalfFrame(Project project, string name) : base(project, name) { }

        public HalfFrame(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Shape at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteHalfFrame CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteHalfFrame(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for a HalfFrame, without the frame path ConcreteFrame builds.
    /// </summary>
    [Serializable]
    public class ConcreteHalfFrame : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.HalfFrame>
    {
        protected ConcreteHalfFrame() { }

        public ConcreteHalfFrame(global::ElleRen.Core.DiagramItems.Drawing.HalfFrame item) : base(item) { }

        public ConcreteHalfFrame(global::ElleRen.Core.DiagramItems.Drawing.HalfFrame item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A rectangle with inverted rounded corners; its type name abbreviates both "inverted" and
    /// "rectangle".
    /// </summary>
    [Serializable]
    public class InvertedRoundedRectangle : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteInvertedRoundedRectangle>
    {
        public const string ElementTypeName = "drawing-inv-rounded-rect";

        public override string TypeName => ElementTypeName;

        protected InvertedRoundedRectangle() { }

        public InvertedRoundedRectangle(Project project, string name) : base(project, name) { }

        public InvertedRoundedRectangle(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a fresh shape placed at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteInvertedRoundedRectangle CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteInvertedRoundedRectangle(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for this kind with no corner radius or drawing of its own.
    /// </summary>
    [Serializable]
    public class ConcreteInvertedRoundedRectangle : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.InvertedRoundedRectangle>
    {
        protected ConcreteInvertedRoundedRectangle() { }

        public ConcreteInvertedRoundedRectangle(global::ElleRen.Core.DiagramItems.Drawing.InvertedRoundedRectangle item) : base(item) { }

        public ConcreteInvertedRoundedRectangle(global::ElleRen.Core.DiagramItems.Drawing.InvertedRoundedRectangle item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A moon kind with no settings, unlike Sun, whose ConcreteSun reads Repetitions, SunSize and
    /// RayOffset from its model.
    /// </summary>
    [Serializable]
    public class Moon : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteMoon>
    {
        /// <summary>
        /// Like the other names here, it identifies this kind and must not be reused.
        /// </summary>
        public const string ElementTypeName = "drawing-moon";

        public override string TypeName => ElementTypeName;

        protected Moon() { }

        public Moon(Project project, string name) : base(project, name) { }

        public Moon(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a new ConcreteMoon at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteMoon CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteMoon(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for a Moon; nothing is saved for it here.
    /// </summary>
    [Serializable]
    public class ConcreteMoon : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Moon>
    {
        protected ConcreteMoon() { }

        public ConcreteMoon(global::ElleRen.Core.DiagramItems.Drawing.Moon item) : base(item) { }

        public ConcreteMoon(global::ElleRen.Core.DiagramItems.Drawing.Moon item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A notched arrow, another arrow kind beside Arrow, StripedArrow and CalloutArrow.
    /// </summary>
    [Serializable]
    public class NotchedArrow : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteNotchedArrow>
    {
        public const string ElementTypeName = "drawing-notched-arrow";

        public override string TypeName => ElementTypeName;

        protected NotchedArrow() { }

        public NotchedArrow(Project project, string name) : base(project, name) { }

        public NotchedArrow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// One new shape per call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteNotchedArrow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteNotchedArrow(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a NotchedArrow, drawn by ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteNotchedArrow : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.NotchedArrow>
    {
        protected ConcreteNotchedArrow() { }

        public ConcreteNotchedArrow(global::ElleRen.Core.DiagramItems.Drawing.NotchedArrow item) : base(item) { }

        public ConcreteNotchedArrow(global::ElleRen.Core.DiagramItems.Drawing.NotchedArrow item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A paper drawing element with nothing stored beyond DrawingModelElement.
    /// </summary>
    [Serializable]
    public class Paper : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcretePaper>
    {
        public const string ElementTypeName = "drawing-paper";

        public override string TypeName => ElementTypeName;

        protected Paper() { }

        public Paper(Project project, string name) : base(project, name) { }

        public Paper(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Shape created at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcretePaper CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcretePaper(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Nothing to restore from elem.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for Paper; SaveDetails writes nothing.
    /// </summary>
    [Serializable]
    public class ConcretePaper : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Paper>
    {
        protected ConcretePaper() { }

        public ConcretePaper(global::ElleRen.Core.DiagramItems.Drawing.Paper item) : base(item) { }

        public ConcretePaper(global::ElleRen.Core.DiagramItems.Drawing.Paper item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A parallelogram kind of its own; SimpleShape with ShapeType.Parallelogram draws a fixed
    /// outline with the top edge moved right by a quarter of the width, and the two kinds are saved
    /// under different names.
    /// </summary>
    [Serializable]
    public class Parallelogram : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteParallelogram>
    {
        public const string ElementTypeName = "drawing-parallelogram";

        public override string TypeName => ElementTypeName;

        protected Parallelogram() { }

        public Parallelogram(Project project, string name) : base(project, name) { }

        public Parallelogram(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// New shape per call, sized by bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteParallelogram CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteParallelogram(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// No slope setting is read here, unlike ConcreteTrapezium, which takes its Slope from the
    /// model.
    /// </summary>
    [Serializable]
    public class ConcreteParallelogram : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Parallelogram>
    {
        protected ConcreteParallelogram() { }

        public ConcreteParallelogram(global::ElleRen.Core.DiagramItems.Drawing.Parallelogram item) : base(item) { }

        public ConcreteParallelogram(global::ElleRen.Core.DiagramItems.Drawing.Parallelogram item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A pie drawing element; this class stores no angles or other settings.
    /// </summary>
    [Serializable]
    public class Pie : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcretePie>
    {
        /// <summary>
        /// Identifies this kind; must not match any other kind's name.
        /// </summary>
        public const string ElementTypeName = "drawing-pie";

        public override string TypeName => ElementTypeName;

        protected Pie() { }

        public Pie(Project project, string name) : base(project, name) { }

        public Pie(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a new ConcretePie at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcretePie CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcretePie(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape of a Pie with no saved details.
    /// </summary>
    [Serializable]
    public class ConcretePie : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Pie>
    {
        protected ConcretePie() { }

        public ConcretePie(global::ElleRen.Core.DiagramItems.Drawing.Pie item) : base(item) { }

        public ConcretePie(global::ElleRen.Core.DiagramItems.Drawing.Pie item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A polygon kind with no points of its own, unlike PolygonPath below, which stores its
    /// polygons and saves them.
    /// </summary>
    [Serializable]
    public class Polygon : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcretePolygon>
    {
        public const string ElementTypeName = "drawing-polygon";

        public override string TypeName => ElementTypeName;

        protected Polygon() { }

        public Polygon(Project project, string name) : base(project, name) { }

        public Polygon(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes a shape at bounds on each call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcretePolygon CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcretePolygon(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a Polygon; no point list is kept or mapped here.
    /// </summary>
    [Serializable]
    public class ConcretePolygon : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Polygon>
    {
        protected ConcretePolygon() { }

        public ConcretePolygon(global::ElleRen.Core.DiagramItems.Drawing.Polygon item) : base(item) { }

        public ConcretePolygon(global::ElleRen.Core.DiagramItems.Drawing.Polygon item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A shape made of free polygons: the points are kept in drawing coordinates in
    /// OriginalPolygons, saved as nested XML elements and read back the same way.
    /// </summary>
    [Serializable]
    public class PolygonPath : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcretePolygonPath>
    {
        /// <summary>
        /// Also the name of the child element that holds the polygons.
        /// </summary>
        public const string ElementTypeName = "drawing-polygon-path";

        public override string TypeName => ElementTypeName;

        protected PolygonPath() { }

        public PolygonPath(Project project, string name) : base(project, name) { }

        public PolygonPath(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes bounds to the shape; the polygons stay with this element, not the shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcretePolygonPath CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcretePolygonPath(this, bounds);

        /// <summary>
        /// The only backing store for OriginalBounds; reset to null on load.
        /// </summary>
        private RectangleF? originalBounds;

        /// <summary>The polygons in the coordinates they were drawn in; diagram elements map them onto their bounds.</summary>
        public PolygonList OriginalPolygons { get; } = new PolygonList();

        /// <summary>The bounds the original polygons were drawn in; those of their points until set.</summary>
        public RectangleF OriginalBounds
        {
            // Recomputed on every read while unset, so adding points moves the bounds; once set,
            // the value stays fixed as points change.
            get { return originalBounds ?? OriginalPolygons.GetBoundsOfPolygons(); }
            set { originalBounds = value; }
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            xw.WriteStartElement(ElementTypeName);
            // Writes one polygon element per array, each holding point elements with x and y
            // attributes, all inside one element named by ElementTypeName.
            foreach (PointF[] polygon in OriginalPolygons)
            {
                xw.WriteStartElement("polygon");
                foreach (PointF point in polygon)
                {
                    xw.WriteStartElement("point");
                    // Invariant culture keeps the decimal point a dot, so 2.5 is written as "2.5"
                    // and not "2,5" under a comma-decimal culture, matching the invariant parse on
                    // load.
                    xw.WriteAttributeString("x", point.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    xw.WriteAttributeString("y", point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
            // OriginalBounds is not written, so a loaded element always takes its bounds from its
            // points.
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Base details are read before the polygons.
            base.SetDetailsFromXElement(reader, elem);
            XElement polygonsElem = elem?.Element(ElementTypeName);
            // Without the polygons element, the current polygons and bounds are kept as they are.
            if (polygonsElem == null)
                return;
            OriginalPolygons.BeginUpdate();
            // Loaded polygons replace the old ones rather than being added to them.
            OriginalPolygons.Clear();
            foreach (XElement polygonElem in polygonsElem.Elements("polygon"))
            {
                // Each point element becomes one PointF in document order; a polygon element with
                // no points adds an empty array.
                OriginalPolygons.Add(polygonElem.Elements("point").Select(x => new PointF(
                    SimXmlReader.GetValue(x.Attribute("x")).ParseFloatInvariant(),
                    SimXmlReader.GetValue(x.Attribute("y")).ParseFloatInvariant())).ToArray());
            }
            OriginalPolygons.EndUpdate();
            // Drops any set bounds so they come from the loaded points, since they were never
            // saved.
            originalBounds = null;
        }
    }

    /// <summary>
    /// A rounded rectangle kind holding no corner radius of its own.
    /// </summary>
    [Serializable]
    public class RoundedRectangle : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteRoundedRectangle>
    {
        public const string ElementTypeName = "drawing-rounded-rect";

        public override string TypeName => ElementTypeName;

        protected RoundedRectangle() { }

        public RoundedRectangle(Project project, string name) : base(project, name) { }

        public RoundedRectangle(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// New shape at bounds for each call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteRoundedRectangle CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteRoundedRectangle(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for a RoundedRectangle, with no rounding done in this class.
    /// </summary>
    [Serializable]
    public class ConcreteRoundedRectangle : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.RoundedRectangle>
    {
        protected ConcreteRoundedRectangle() { }

        public ConcreteRoundedRectangle(global::ElleRen.Core.DiagramItems.Drawing.RoundedRectangle item) : base(item) { }

        public ConcreteRoundedRectangle(global::ElleRen.Core.DiagramItems.Drawing.RoundedRectangle item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A scroll drawing element; no settings of its own.
    /// </summary>
    [Serializable]
    public class Scroll : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteScroll>
    {
        public const string ElementTypeName = "drawing-scroll";

        public override string TypeName => ElementTypeName;

        protected Scroll() { }

        public Scroll(Project project, string name) : base(project, name) { }

        public Scroll(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates its shape at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteScroll CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteScroll(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Scroll; nothing is overridden beyond an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteScroll : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Scroll>
    {
        protected ConcreteScroll() { }

        public ConcreteScroll(global::ElleRen.Core.DiagramItems.Drawing.Scroll item) : base(item) { }

        public ConcreteScroll(global::ElleRen.Core.DiagramItems.Drawing.Scroll item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>A plain shape (rectangle, ellipse, triangle, arrow, polygon, chevron ...) chosen by its shape type.</summary>
    [Serializable]
    public class SimpleShape : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape>
    {
        /// <summary>
        /// Also names the child element that carries the type attribute.
        /// </summary>
        public const string ElementTypeName = "drawing-shape";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Picks the outline ConcreteSimpleShape draws; it is saved and loaded by name.
        /// </summary>
        public ShapeType ShapeType { get; set; }

        /// <summary>
        /// Leaves ShapeType at the enum's zero value until it is set or loaded.
        /// </summary>
        protected SimpleShape() { }

        public SimpleShape(Project project, string name) : base(project, name) { }

        public SimpleShape(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The shape reads ShapeType from this element each time it builds its path.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Base details are written first, then a child element holding the type.
            base.SaveDetail(xw);
            xw.WriteStartElement(ElementTypeName);
            // ToString writes the member name, such as "Hexagon", which Enum.TryParse reads back.
            xw.WriteAttributeString("type", ShapeType.ToString());
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // A missing element, missing attribute or unknown name falls back to Rectangle;
            // matching is case-sensitive, and a numeric string parses even if no member has its
            // value.
            ShapeType = Enum.TryParse(SimXmlReader.GetValue(elem?.Element(ElementTypeName)?.Attribute("type")), out ShapeType shapeType) ? shapeType : ShapeType.Rectangle;
        }
    }

    /// <summary>Draws its shape's outline in the bounds; the outline's points are fractions of the bounds.</summary>
    [Serializable]
    public class ConcreteSimpleShape : DrawingItem<global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>
    {
        protected ConcreteSimpleShape() { }

        /// <summary>
        /// No bounds here; the path then follows whatever Bounds the base starts with.
        /// </summary>
        public ConcreteSimpleShape(global::ElleRen.Core.DiagramItems.Drawing.SimpleShape item) : base(item) { }

        public ConcreteSimpleShape(global::ElleRen.Core.DiagramItems.Drawing.SimpleShape item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Rectangle, ellipse and diamond come from ShapeLibrary; every other type becomes a
        /// polygon from fractions of the bounds.
        /// </summary>
        public override System.Drawing.Drawing2D.GraphicsPath GetGraphicsPath()
        {
            RectangleF b = Bounds;
            // Read on every call, so a changed ShapeType shows in the next path built.
            switch (ModelElement.ShapeType)
            {
                case ShapeType.Rectangle:
                    return ShapeLibrary.GetRectanglePath(b);
                case ShapeType.Ellipse:
                    return ShapeLibrary.GetEllipsePath(b);
                case ShapeType.Diamond:
                    return ShapeLibrary.GetDiamondShape(b);
                case ShapeType.Pentagon:
                    // Pentagon, hexagon and octagon are regular polygons computed on the fly
                    // rather than listed.
                    return GetPolygonPath(b, GetRegularPolygon(5));
                case ShapeType.Hexagon:
                    return GetPolygonPath(b, GetRegularPolygon(6));
                case ShapeType.Octagon:
                    return GetPolygonPath(b, GetRegularPolygon(8));
                default:
                    // Any type not named above goes through GetRelativePoints, whose default is
                    // the full rectangle.
                    return GetPolygonPath(b, GetRelativePoints(ModelElement.ShapeType));
            }
        }

        /// <summary>
        /// The outline as fractions of the bounds. An arrow's shaft is the middle half of its
        /// width and its head the last quarter of its length, pointing the way the type names.
        /// </summary>
        private static float[] GetRelativePoints(ShapeType shapeType)
        {
            // Each array is x, y pairs in order around the outline, with 0 and 1 the bounds'
            // left/top and right/bottom edges.
            switch (shapeType)
            {
                // Apex at the top middle; RightTriangle's right angle is the bottom-left corner.
                case ShapeType.Triangle: return [0.5f, 0, 1, 1, 0, 1];
                case ShapeType.RightTriangle: return [0, 0, 1, 1, 0, 1];
                // For bounds 0,0,100,40 this gives (0,10) (75,10) (75,0) (100,20) (75,40) (75,30)
                // (0,30): shaft from y 10 to 30, head from x 75 to 100.
                case ShapeType.ArrowRight: return [0, 0.25f, 0.75f, 0.25f, 0.75f, 0, 1, 0.5f, 0.75f, 1, 0.75f, 0.75f, 0, 0.75f];
                case ShapeType.ArrowLeft: return [1, 0.25f, 0.25f, 0.25f, 0.25f, 0, 0, 0.5f, 0.25f, 1, 0.25f, 0.75f, 1, 0.75f];
                // For ArrowDown in bounds 0,0,40,100 the shaft spans x 10 to 30 and the head y 75
                // to 100, its tip at (20,100).
                case ShapeType.ArrowDown: return [0.25f, 0, 0.25f, 0.75f, 0, 0.75f, 0.5f, 1, 1, 0.75f, 0.75f, 0.75f, 0.75f, 0];
                case ShapeType.ArrowUp: return [0.25f, 1, 0.25f, 0.25f, 0, 0.25f, 0.5f, 0, 1, 0.25f, 0.75f, 0.25f, 0.75f, 1];
                // Chevrons are a quarter deep: the point sticks out a quarter of the bounds and
                // the notch on the far side cuts in a quarter.
                case ShapeType.ChevronRight: return [0, 0, 0.75f, 0, 1, 0.5f, 0.75f, 1, 0, 1, 0.25f, 0.5f];
                case ShapeType.ChevronLeft: return [1, 0, 0.25f, 0, 0, 0.5f, 0.25f, 1, 1, 1, 0.75f, 0.5f];
                case ShapeType.ChevronDown: return [0, 0, 0.5f, 0.25f, 1, 0, 1, 0.75f, 0.5f, 1, 0, 0.75f];
                case ShapeType.ChevronUp: return [0, 1, 0.5f, 0.75f, 1, 1, 1, 0.25f, 0.5f, 0, 0, 0.25f];
                // The top edge starts a quarter in and the bottom edge ends a quarter short,
                // slanting both sides the same way.
                case ShapeType.Parallelogram: return [0.25f, 0, 1, 0, 0.75f, 1, 0, 1];
                // Twelve corners on thirds of the bounds: each arm is the middle third wide.
                case ShapeType.Plus: return [1 / 3f, 0, 2 / 3f, 0, 2 / 3f, 1 / 3f, 1, 1 / 3f, 1, 2 / 3f, 2 / 3f, 2 / 3f, 2 / 3f, 1, 1 / 3f, 1, 1 / 3f, 2 / 3f, 0, 2 / 3f, 0, 1 / 3f, 1 / 3f, 1 / 3f];
                // An X of twelve corners: each arm ends in a diagonal cut across its corner, and
                // the four inner corners lie 0.2 from the centre.
                case ShapeType.Multiply: return [0.2f, 0, 0.5f, 0.3f, 0.8f, 0, 1, 0.2f, 0.7f, 0.5f, 1, 0.8f, 0.8f, 1, 0.5f, 0.7f, 0.2f, 1, 0, 0.8f, 0.3f, 0.5f, 0, 0.2f];
                // Unlisted types fall back to the whole bounds as a rectangle.
                default: return [0, 0, 1, 0, 1, 1, 0, 1];
            }
        }

        /// <summary>A regular polygon with a corner at the top, as fractions of the bounds.</summary>
        private static float[] GetRegularPolygon(int corners)
        {
            float[] result = new float[corners * 2];
            for (int i = 0; i < corners; i++)
            {
                // Starts at -π/2, straight up because y grows downward, and steps a full turn
                // divided by the corner count; for 6 corners the second corner is at -π/6, giving
                // about (0.933, 0.25).
                double angle = -Math.PI / 2 + i * 2 * Math.PI / corners;
                // Corners lie on the ellipse inscribed in the bounds, so not every edge is
                // touched: a hexagon spans x 0.067 to 0.933, and a pentagon's lowest corners sit
                // near y 0.905.
                result[i * 2] = (float)(0.5 + Math.Cos(angle) / 2);
                result[i * 2 + 1] = (float)(0.5 + Math.Sin(angle) / 2);
            }
            return result;
        }

        private static System.Drawing.Drawing2D.GraphicsPath GetPolygonPath(RectangleF bounds, float[] relativePoints)
        {
            // Values are taken two at a time; with an odd count the last is left out.
            PointF[] points = new PointF[relativePoints.Length / 2];
            // Scales each fraction by the bounds and adds their origin: 0.75 across bounds at x 20
            // with width 100 lands at x 95.
            for (int i = 0; i < points.Length; i++)
                points[i] = new PointF(bounds.X + relativePoints[i * 2] * bounds.Width, bounds.Y + relativePoints[i * 2 + 1] * bounds.Height);
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            // AddPolygon closes the figure, so the last point joins back to the first.
            path.AddPolygon(points);
            return path;
        }
    }

    /// <summary>
    /// A rectangle with snipped corners, its type name using "rect" like the beveled and rounded
    /// kinds.
    /// </summary>
    [Serializable]
    public class SnippedRectangle : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSnippedRectangle>
    {
        public const string ElementTypeName = "drawing-snipped-rect";

        public override string TypeName => ElementTypeName;

        protected SnippedRectangle() { }

        public SnippedRectangle(Project project, string name) : base(project, name) { }

        public SnippedRectangle(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a new shape at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteSnippedRectangle CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteSnippedRectangle(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for a SnippedRectangle; no snip size is kept or drawn here.
    /// </summary>
    [Serializable]
    public class ConcreteSnippedRectangle : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.SnippedRectangle>
    {
        protected ConcreteSnippedRectangle() { }

        public ConcreteSnippedRectangle(global::ElleRen.Core.DiagramItems.Drawing.SnippedRectangle item) : base(item) { }

        public ConcreteSnippedRectangle(global::ElleRen.Core.DiagramItems.Drawing.SnippedRectangle item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A star drawing element with no point count or radius stored in this class.
    /// </summary>
    [Serializable]
    public class Star : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteStar>
    {
        /// <summary>
        /// Distinct from every other kind's name, as each kind needs its own.
        /// </summary>
        public const string ElementTypeName = "drawing-star";

        public override string TypeName => ElementTypeName;

        protected Star() { }

        public Star(Project project, string name) : base(project, name) { }

        public Star(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// New ConcreteStar per call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteStar CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteStar(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Star shape drawn by ConcreteEntity; SaveDetails adds nothing.
    /// </summary>
    [Serializable]
    public class ConcreteStar : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.Star>
    {
        protected ConcreteStar() { }

        public ConcreteStar(global::ElleRen.Core.DiagramItems.Drawing.Star item) : base(item) { }

        public ConcreteStar(global::ElleRen.Core.DiagramItems.Drawing.Star item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A striped arrow, another of the arrow kinds, with no stripe settings here.
    /// </summary>
    [Serializable]
    public class StripedArrow : DrawingModelElement<global::ElleRen.Core.DiagramItems.Drawing.ConcreteStripedArrow>
    {
        public const string ElementTypeName = "drawing-striped-arrow";

        public override string TypeName => ElementTypeName;

        protected StripedArrow() { }

        public StripedArrow(Project project, string name) : base(project, name) { }

        public StripedArrow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// One shape per call at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Drawing.ConcreteStripedArrow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Drawing.ConcreteStripedArrow(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape of a StripedArrow; nothing extra is drawn or saved in this class.
    /// </summary>
    [Serializable]
    public class ConcreteStripedArrow : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.StripedArrow>
    {
        protected ConcreteStripedArrow() { }

        public ConcreteStripedArrow(global::ElleRen.Core.DiagramItems.Drawing.StripedArrow item) : base(item) { }

        public ConcreteStripedArrow(global::ElleRen.Core.DiagramItems.Drawing.StripedArrow item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape for a TextItem; ConcreteFormattedTextItem is a separate shape class that likewise
    /// saves nothing.
    /// </summary>
    [Serializable]
    public class ConcreteTextItem : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.TextItem>
    {
        protected ConcreteTextItem() { }

        public ConcreteTextItem(global::ElleRen.Core.DiagramItems.Drawing.TextItem item) : base(item) { }

        public ConcreteTextItem(global::ElleRen.Core.DiagramItems.Drawing.TextItem item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Entity shape for a UniversalBlock, placed by bounds and saving no details.
    /// </summary>
    [Serializable]
    public class ConcreteUniversalBlock : ConcreteEntity<global::ElleRen.Core.DiagramItems.Drawing.UniversalBlock>
    {
        protected ConcreteUniversalBlock() { }

        public ConcreteUniversalBlock(global::ElleRen.Core.DiagramItems.Drawing.UniversalBlock item) : base(item) { }

        public ConcreteUniversalBlock(global::ElleRen.Core.DiagramItems.Drawing.UniversalBlock item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Relation shape for a UniversalConnector; like ConcreteBlockConnector, it has no bounds
    /// constructor and adds nothing to ConcreteRelation.
    /// </summary>
    [Serializable]
    public class ConcreteUniversalConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Drawing.UniversalConnector>
    {
        protected ConcreteUniversalConnector() { }

        public ConcreteUniversalConnector(global::ElleRen.Core.DiagramItems.Drawing.UniversalConnector item) : base(item) { }
    }
