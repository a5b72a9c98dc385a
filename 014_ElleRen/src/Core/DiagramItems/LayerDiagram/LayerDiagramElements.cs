// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.LayerDiagram;

    /// <summary>
    /// Model side of a brace, paired with ConcreteBrace through the type argument. The brace's only
    /// setting, its orientation, lives on ConcreteBrace, so the model-level SaveDetail and
    /// SetDetailsFromXElement below have nothing to write or read.
    /// </summary>
    [Serializable]
    public class Brace : ModelElement<global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteBrace>
    {
        /// <summary>
        /// TypeName returns this constant, so the type key can be read from the class without an
        /// instance; each class in this file has its own key with the "ld-" prefix.
        /// </summary>
        public const string ElementTypeName = "ld-brace";

        public override string TypeName => ElementTypeName;

        protected Brace() { }

        public Brace(Project project, string name) : base(project, name) { }

        public Brace(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds the diagram box for this brace at the given bounds through the (item, bounds)
        /// constructor. The global:: prefix starts name lookup at the root namespace, so the name
        /// binds to the class declared in this file and not to some other type of the same name in
        /// scope.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteBrace CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteBrace(this, bounds);

        /// <summary>
        /// Writes nothing. The orientation is written by ConcreteBrace.SaveDetails on the diagram
        /// element, not here on the model element.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram side of a brace: the orientation chooses one of four brace paths in ShapeLibrary,
    /// and the path is fitted to Bounds.
    /// </summary>
    [Serializable]
    public class ConcreteBrace : ConcreteEntity<global::ElleRen.Core.DiagramItems.LayerDiagram.Brace>
    {
        protected ConcreteBrace() { }

        public ConcreteBrace(global::ElleRen.Core.DiagramItems.LayerDiagram.Brace item) : base(item) { }

        public ConcreteBrace(global::ElleRen.Core.DiagramItems.LayerDiagram.Brace item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The side that the brace's point faces; a left brace is the default.</summary>
        public BraceOrientation BraceOrientation { get; set; }

        /// <summary>Draws the brace of its orientation in the bounds.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            using GraphicsPath path = BraceOrientation switch
            {
                BraceOrientation.Right => ShapeLibrary.GetRightBracePath(Bounds),
                BraceOrientation.Top => ShapeLibrary.GetTopBracePath(Bounds),
                BraceOrientation.Bottom => ShapeLibrary.GetBottomBracePath(Bounds),
                _ => ShapeLibrary.GetLeftBracePath(Bounds),
            };
            // param.GetStyle resolves the style to draw with from the element's own Style and the
            // drawing parameters. The path was declared with using, so it is disposed when the
            // method returns, and each redraw builds a new one.
            drawer.DrawPathBorder(param.GetStyle(Style), path, Bounds);
        }

        /// <summary>
        /// Writes a child element named "brace" that holds the orientation. LoadItemDetails looks
        /// for the same element and attribute names, so both methods must be changed together.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            sxw.Writer.WriteStartElement("brace");
            // The enum's name is written as text, for example "Right" or "Top"; LoadItemDetails
            // parses that name back into the enum.
            sxw.Writer.WriteAttributeString("orientation", BraceOrientation.ToString());
            sxw.Writer.WriteEndElement();
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // If there is no "brace" child, the ?. operators give a null attribute instead of
            // throwing. The current BraceOrientation is passed as the value to fall back on, so a
            // file without the element keeps the orientation the object already has.
            BraceOrientation = Parsers.ParseEnum(SimXmlReader.GetValue(elem.Element("brace")?.Attribute("orientation")), BraceOrientation);
        }
    }

    /// <summary>
    /// Model side of a component box. It has no settings of its own, so both detail methods are
    /// empty.
    /// </summary>
    [Serializable]
    public class Component : ModelElement<global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteComponent>
    {
        public const string ElementTypeName = "ld-component";

        public override string TypeName => ElementTypeName;

        protected Component() { }

        public Component(Project project, string name) : base(project, name) { }

        public Component(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the component's diagram box at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteComponent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteComponent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteComponent : ConcreteEntity<global::ElleRen.Core.DiagramItems.LayerDiagram.Component>
    {
        protected ConcreteComponent() { }

        public ConcreteComponent(global::ElleRen.Core.DiagramItems.LayerDiagram.Component item) : base(item) { }

        public ConcreteComponent(global::ElleRen.Core.DiagramItems.LayerDiagram.Component item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own; a component box has no settings beyond those of its base
        /// class.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Unlike the other model classes in this file, a dependency derives from AbstractRelation, and
    /// its diagram element is a line that joins two elements rather than a box.
    /// </summary>
    [Serializable]
    public class Dependency : AbstractRelation<global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteDependency>
    {
        public const string ElementTypeName = "ld-dependency";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Stored under the "ld-dependency" details key with the attribute "type" by SaveDetail,
        /// and read back by SetDetailsFromXElement.
        /// </summary>
        public DependencyType DependencyType { get; set; }

        protected Dependency() { }

        public Dependency(Project project, string name) : base(project, name) { }

        public Dependency(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is not used here. ConcreteDependency derives from ConcreteRelation,
        /// whose line is laid out from its start and end points, so only the item is passed on.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteDependency CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteDependency(this);

        /// <summary>Writes the dependency's direction.</summary>
        public override void SaveDetail(XmlTextWriter xw) => ElementDetails.Save(xw, "ld-dependency", ("type", DependencyType));

        /// <summary>Reads what SaveDetail wrote; a file without it keeps the default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base reader runs before the dependency's own detail is read. In this file, only
            // this class calls the base from SetDetailsFromXElement.
            base.SetDetailsFromXElement(reader, elem);
            // The "ld-dependency" and "type" keys must match the ones that SaveDetail writes. The
            // current DependencyType is passed as the fallback value for the case where the file
            // does not hold it.
            DependencyType = Parsers.ParseEnum(ElementDetails.Get(elem, "ld-dependency", "type"), DependencyType);
        }
    }

    /// <summary>
    /// Has no DrawElement override of its own, so it is drawn in whatever way ConcreteRelation
    /// provides.
    /// </summary>
    [Serializable]
    public class ConcreteDependency : ConcreteRelation<global::ElleRen.Core.DiagramItems.LayerDiagram.Dependency>
    {
        protected ConcreteDependency() { }

        public ConcreteDependency(global::ElleRen.Core.DiagramItems.LayerDiagram.Dependency item) : base(item) { }
    }

    /// <summary>
    /// Model side of a group box; it holds no extra settings, so nothing beyond the base data is
    /// saved or loaded.
    /// </summary>
    [Serializable]
    public class Group : ModelElement<global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteGroup>
    {
        public const string ElementTypeName = "ld-group";

        public override string TypeName => ElementTypeName;

        protected Group() { }

        public Group(Project project, string name) : base(project, name) { }

        public Group(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the group's diagram box at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteGroup CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteGroup(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteGroup : ConcreteEntity<global::ElleRen.Core.DiagramItems.LayerDiagram.Group>
    {
        protected ConcreteGroup() { }

        public ConcreteGroup(global::ElleRen.Core.DiagramItems.LayerDiagram.Group item) : base(item) { }

        public ConcreteGroup(global::ElleRen.Core.DiagramItems.LayerDiagram.Group item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own for the group box.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of a layer box; it stores no details of its own at the model level.
    /// </summary>
    [Serializable]
    public class Layer : ModelElement<global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteLayer>
    {
        public const string ElementTypeName = "ld-layer";

        public override string TypeName => ElementTypeName;

        protected Layer() { }

        public Layer(Project project, string name) : base(project, name) { }

        public Layer(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the layer's diagram box at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteLayer CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteLayer(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteLayer : ConcreteEntity<global::ElleRen.Core.DiagramItems.LayerDiagram.Layer>
    {
        protected ConcreteLayer() { }

        public ConcreteLayer(global::ElleRen.Core.DiagramItems.LayerDiagram.Layer item) : base(item) { }

        public ConcreteLayer(global::ElleRen.Core.DiagramItems.LayerDiagram.Layer item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own for the layer box.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of the "or" separator. Its type key is "ld-or", which is shorter than the class
    /// name, so a search for the key will not find it under "separator".
    /// </summary>
    [Serializable]
    public class OrSeparator : ModelElement<global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteOrSeparator>
    {
        public const string ElementTypeName = "ld-or";

        public override string TypeName => ElementTypeName;

        protected OrSeparator() { }

        public OrSeparator(Project project, string name) : base(project, name) { }

        public OrSeparator(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the separator's diagram box at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteOrSeparator CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteOrSeparator(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteOrSeparator : ConcreteEntity<global::ElleRen.Core.DiagramItems.LayerDiagram.OrSeparator>
    {
        protected ConcreteOrSeparator() { }

        public ConcreteOrSeparator(global::ElleRen.Core.DiagramItems.LayerDiagram.OrSeparator item) : base(item) { }

        public ConcreteOrSeparator(global::ElleRen.Core.DiagramItems.LayerDiagram.OrSeparator item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own for the separator box.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of a responsibility box; like the other plain boxes here, it has no details at
    /// the model level.
    /// </summary>
    [Serializable]
    public class Responsibility : ModelElement<global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteResponsibility>
    {
        public const string ElementTypeName = "ld-responsibility";

        public override string TypeName => ElementTypeName;

        protected Responsibility() { }

        public Responsibility(Project project, string name) : base(project, name) { }

        public Responsibility(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the responsibility's diagram box at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteResponsibility CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteResponsibility(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteResponsibility : ConcreteEntity<global::ElleRen.Core.DiagramItems.LayerDiagram.Responsibility>
    {
        protected ConcreteResponsibility() { }

        public ConcreteResponsibility(global::ElleRen.Core.DiagramItems.LayerDiagram.Responsibility item) : base(item) { }

        public ConcreteResponsibility(global::ElleRen.Core.DiagramItems.LayerDiagram.Responsibility item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own for the responsibility box.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of a tier box, built the same way as Layer and Group: a type key, three
    /// constructors, a factory and empty detail methods.
    /// </summary>
    [Serializable]
    public class Tier : ModelElement<global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteTier>
    {
        public const string ElementTypeName = "ld-tier";

        public override string TypeName => ElementTypeName;

        protected Tier() { }

        public Tier(Project project, string name) : base(project, name) { }

        public Tier(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the tier's diagram box at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteTier CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.LayerDiagram.ConcreteTier(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteTier : ConcreteEntity<global::ElleRen.Core.DiagramItems.LayerDiagram.Tier>
    {
        protected ConcreteTier() { }

        public ConcreteTier(global::ElleRen.Core.DiagramItems.LayerDiagram.Tier item) : base(item) { }

        public ConcreteTier(global::ElleRen.Core.DiagramItems.LayerDiagram.Tier item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own for the tier box.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
