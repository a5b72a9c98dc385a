// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Tutorials;

    /// <summary>
    /// Relation with no details: SaveDetail writes nothing, and since SetDetailsFromXElement is not
    /// overridden here, loading is left to AbstractRelation.
    /// </summary>
    [Serializable]
    public class ConnectedLabel : AbstractRelation<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteConnectedLabel>
    {
        /// <summary>
        /// TypeName returns this constant, so the key is written once and can be read without an
        /// instance.
        /// </summary>
        public const string ElementTypeName = "tutorial-connected-label";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected, so only this class and its subclasses can make one without a project and
        /// name.
        /// </summary>
        protected ConnectedLabel() { }

        public ConnectedLabel(Project project, string name) : base(project, name) { }

        public ConnectedLabel(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are dropped, because ConcreteConnectedLabel only has a constructor that takes
        /// the model element.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteConnectedLabel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteConnectedLabel(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Drawn connector of a ConnectedLabel; all its behaviour comes from ConcreteRelation.
    /// </summary>
    [Serializable]
    public class ConcreteConnectedLabel : ConcreteRelation<global::ElleRen.Core.DiagramItems.Tutorials.ConnectedLabel>
    {
        protected ConcreteConnectedLabel() { }

        /// <summary>
        /// The only public constructor; it hands the model element to ConcreteRelation.
        /// </summary>
        public ConcreteConnectedLabel(global::ElleRen.Core.DiagramItems.Tutorials.ConnectedLabel item) : base(item) { }
    }

    /// <summary>
    /// Tutorial cursor element. Like every entity element in this namespace, it stores nothing
    /// beyond what ModelElement handles, since its SaveDetail and SetDetailsFromXElement are empty.
    /// </summary>
    [Serializable]
    public class Cursor : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteCursor>
    {
        public const string ElementTypeName = "tutorial-cursor";

        public override string TypeName => ElementTypeName;

        protected Cursor() { }

        public Cursor(Project project, string name) : base(project, name) { }

        public Cursor(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the bounds on, so the new shape takes the place and size the caller chose.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteCursor CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteCursor(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Cursor; the constructor without bounds leaves placement to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteCursor : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.Cursor>
    {
        protected ConcreteCursor() { }

        public ConcreteCursor(global::ElleRen.Core.DiagramItems.Tutorials.Cursor item) : base(item) { }

        public ConcreteCursor(global::ElleRen.Core.DiagramItems.Tutorials.Cursor item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// The shape writes no details of its own.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Hand element, built like Cursor: type key "tutorial-hand", with no details saved or loaded.
    /// </summary>
    [Serializable]
    public class Hand : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteHand>
    {
        public const string ElementTypeName = "tutorial-hand";

        public override string TypeName => ElementTypeName;

        protected Hand() { }

        public Hand(Project project, string name) : base(project, name) { }

        public Hand(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteHand CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteHand(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Hand, drawn the way ConcreteEntity draws it, since DrawElement is not overridden.
    /// </summary>
    [Serializable]
    public class ConcreteHand : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.Hand>
    {
        protected ConcreteHand() { }

        public ConcreteHand(global::ElleRen.Core.DiagramItems.Tutorials.Hand item) : base(item) { }

        public ConcreteHand(global::ElleRen.Core.DiagramItems.Tutorials.Hand item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Label element that keeps no data besides what ModelElement holds, as SaveDetail and
    /// SetDetailsFromXElement do nothing.
    /// </summary>
    [Serializable]
    public class Label : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteLabel>
    {
        /// <summary>
        /// Not the same key as ConnectedLabel's "tutorial-connected-label": Label is an entity,
        /// ConnectedLabel a relation.
        /// </summary>
        public const string ElementTypeName = "tutorial-label";

        public override string TypeName => ElementTypeName;

        protected Label() { }

        public Label(Project project, string name) : base(project, name) { }

        public Label(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteLabel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteLabel(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Label, with no drawing or saving of its own.
    /// </summary>
    [Serializable]
    public class ConcreteLabel : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.Label>
    {
        protected ConcreteLabel() { }

        public ConcreteLabel(global::ElleRen.Core.DiagramItems.Tutorials.Label item) : base(item) { }

        public ConcreteLabel(global::ElleRen.Core.DiagramItems.Tutorials.Label item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Picture element; no field in it holds image data, so saving and loading add nothing to
    /// ModelElement's.
    /// </summary>
    [Serializable]
    public class Picture : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcretePicture>
    {
        public const string ElementTypeName = "tutorial-picture";

        public override string TypeName => ElementTypeName;

        protected Picture() { }

        public Picture(Project project, string name) : base(project, name) { }

        public Picture(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcretePicture CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcretePicture(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Picture, using ConcreteEntity's drawing.
    /// </summary>
    [Serializable]
    public class ConcretePicture : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.Picture>
    {
        protected ConcretePicture() { }

        public ConcretePicture(global::ElleRen.Core.DiagramItems.Tutorials.Picture item) : base(item) { }

        public ConcretePicture(global::ElleRen.Core.DiagramItems.Tutorials.Picture item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Second relation in this namespace, made like ConnectedLabel: no saved details, and loading
    /// left to AbstractRelation.
    /// </summary>
    [Serializable]
    public class RibbonConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteRibbonConnector>
    {
        public const string ElementTypeName = "tutorial-ribbon-connector";

        public override string TypeName => ElementTypeName;

        protected RibbonConnector() { }

        public RibbonConnector(Project project, string name) : base(project, name) { }

        public RibbonConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// As with ConnectedLabel, the bounds are dropped because the relation shape is built from
        /// the model element alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteRibbonConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteRibbonConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Connector shape of a RibbonConnector; it has no constructor that takes bounds.
    /// </summary>
    [Serializable]
    public class ConcreteRibbonConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Tutorials.RibbonConnector>
    {
        protected ConcreteRibbonConnector() { }

        /// <summary>
        /// Takes only the model element, which RibbonConnector.CreateTypedDiagramElement relies on.
        /// </summary>
        public ConcreteRibbonConnector(global::ElleRen.Core.DiagramItems.Tutorials.RibbonConnector item) : base(item) { }
    }

    /// <summary>
    /// Selection element with no data of its own; its saving and loading overrides are empty.
    /// </summary>
    [Serializable]
    public class Selection : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteSelection>
    {
        public const string ElementTypeName = "tutorial-selection";

        public override string TypeName => ElementTypeName;

        protected Selection() { }

        public Selection(Project project, string name) : base(project, name) { }

        public Selection(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteSelection CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteSelection(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Selection, using ConcreteEntity's drawing and writing no details.
    /// </summary>
    [Serializable]
    public class ConcreteSelection : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.Selection>
    {
        protected ConcreteSelection() { }

        public ConcreteSelection(global::ElleRen.Core.DiagramItems.Tutorials.Selection item) : base(item) { }

        public ConcreteSelection(global::ElleRen.Core.DiagramItems.Tutorials.Selection item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shortcut key element with no stored details.
    /// </summary>
    [Serializable]
    public class ShortcutKey : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteShortcutKey>
    {
        /// <summary>
        /// The key is "tutorial-key", not built from the class name, so code that finds this type
        /// by key must use this string.
        /// </summary>
        public const string ElementTypeName = "tutorial-key";

        public override string TypeName => ElementTypeName;

        protected ShortcutKey() { }

        public ShortcutKey(Project project, string name) : base(project, name) { }

        public ShortcutKey(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteShortcutKey CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteShortcutKey(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a ShortcutKey, with the same two public constructors as the other entity shapes
    /// here.
    /// </summary>
    [Serializable]
    public class ConcreteShortcutKey : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.ShortcutKey>
    {
        protected ConcreteShortcutKey() { }

        public ConcreteShortcutKey(global::ElleRen.Core.DiagramItems.Tutorials.ShortcutKey item) : base(item) { }

        public ConcreteShortcutKey(global::ElleRen.Core.DiagramItems.Tutorials.ShortcutKey item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Stylus element; like the others here, it has a key, three constructors, a factory for its
    /// shape and empty detail overrides.
    /// </summary>
    [Serializable]
    public class Stylus : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteStylus>
    {
        public const string ElementTypeName = "tutorial-stylus";

        public override string TypeName => ElementTypeName;

        protected Stylus() { }

        public Stylus(Project project, string name) : base(project, name) { }

        public Stylus(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteStylus CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteStylus(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Stylus, with no drawing or details of its own.
    /// </summary>
    [Serializable]
    public class ConcreteStylus : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.Stylus>
    {
        protected ConcreteStylus() { }

        public ConcreteStylus(global::ElleRen.Core.DiagramItems.Tutorials.Stylus item) : base(item) { }

        public ConcreteStylus(global::ElleRen.Core.DiagramItems.Tutorials.Stylus item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Tag element, storing nothing beyond what ModelElement holds.
    /// </summary>
    [Serializable]
    public class Tag : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteTag>
    {
        public const string ElementTypeName = "tutorial-tag";

        public override string TypeName => ElementTypeName;

        protected Tag() { }

        public Tag(Project project, string name) : base(project, name) { }

        public Tag(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteTag CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteTag(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Tag; CreateTypedDiagramElement uses the constructor that takes bounds.
    /// </summary>
    [Serializable]
    public class ConcreteTag : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.Tag>
    {
        protected ConcreteTag() { }

        public ConcreteTag(global::ElleRen.Core.DiagramItems.Tutorials.Tag item) : base(item) { }

        public ConcreteTag(global::ElleRen.Core.DiagramItems.Tutorials.Tag item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Wait element; this class keeps no duration or other setting, and its SaveDetail and
    /// SetDetailsFromXElement are empty.
    /// </summary>
    [Serializable]
    public class Wait : ModelElement<global::ElleRen.Core.DiagramItems.Tutorials.ConcreteWait>
    {
        public const string ElementTypeName = "tutorial-wait";

        public override string TypeName => ElementTypeName;

        protected Wait() { }

        public Wait(Project project, string name) : base(project, name) { }

        public Wait(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes the shape at the given bounds, as every entity element in this namespace does.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Tutorials.ConcreteWait CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Tutorials.ConcreteWait(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Wait; its SaveDetails writes nothing.
    /// </summary>
    [Serializable]
    public class ConcreteWait : ConcreteEntity<global::ElleRen.Core.DiagramItems.Tutorials.Wait>
    {
        protected ConcreteWait() { }

        public ConcreteWait(global::ElleRen.Core.DiagramItems.Tutorials.Wait item) : base(item) { }

        public ConcreteWait(global::ElleRen.Core.DiagramItems.Tutorials.Wait item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
