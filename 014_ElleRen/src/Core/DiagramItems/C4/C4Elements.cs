// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.C4;

    /// <summary>
    /// Component element; its shape is a ConcreteC4Component and it saves and loads no details of
    /// its own.
    /// </summary>
    [Serializable]
    public class C4Component : ModelElement<global::ElleRen.Core.DiagramItems.C4.ConcreteC4Component>
    {
        /// <summary>
        /// Constant that TypeName returns, usable without an instance; each class here has its own,
        /// and changing one changes the type name its elements report.
        /// </summary>
        public const string ElementTypeName = "c4-component";

        public override string TypeName => ElementTypeName;

        protected C4Component() { }

        public C4Component(Project project, string name) : base(project, name) { }

        public C4Component(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new shape is made on each call at the given bounds, and this method keeps no reference
        /// to it.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.C4.ConcreteC4Component CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.C4.ConcreteC4Component(this, bounds);

        /// <summary>
        /// Empty, so a component writes no detail of its own.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for a component, made from the item alone or from the item and its bounds.
    /// </summary>
    [Serializable]
    public class ConcreteC4Component : ConcreteEntity<global::ElleRen.Core.DiagramItems.C4.C4Component>
    {
        protected ConcreteC4Component() { }

        public ConcreteC4Component(global::ElleRen.Core.DiagramItems.C4.C4Component item) : base(item) { }

        public ConcreteC4Component(global::ElleRen.Core.DiagramItems.C4.C4Component item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Empty, so the shape adds no detail state of its own.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Container element, set up the same way as C4Component but with its own type name and shape
    /// class.
    /// </summary>
    [Serializable]
    public class C4Container : ModelElement<global::ElleRen.Core.DiagramItems.C4.ConcreteC4Container>
    {
        public const string ElementTypeName = "c4-container";

        public override string TypeName => ElementTypeName;

        protected C4Container() { }

        public C4Container(Project project, string name) : base(project, name) { }

        public C4Container(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a ConcreteC4Container at the given bounds, a new one on each call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.C4.ConcreteC4Container CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.C4.ConcreteC4Container(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a container; it writes no detail state of its own.
    /// </summary>
    [Serializable]
    public class ConcreteC4Container : ConcreteEntity<global::ElleRen.Core.DiagramItems.C4.C4Container>
    {
        protected ConcreteC4Container() { }

        public ConcreteC4Container(global::ElleRen.Core.DiagramItems.C4.C4Container item) : base(item) { }

        public ConcreteC4Container(global::ElleRen.Core.DiagramItems.C4.C4Container item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Deployment node element with the same structure as the other entity elements here: no
    /// details saved or loaded, and a ConcreteC4DeploymentNode as its shape.
    /// </summary>
    [Serializable]
    public class C4DeploymentNode : ModelElement<global::ElleRen.Core.DiagramItems.C4.ConcreteC4DeploymentNode>
    {
        public const string ElementTypeName = "c4-deployment-node";

        public override string TypeName => ElementTypeName;

        protected C4DeploymentNode() { }

        public C4DeploymentNode(Project project, string name) : base(project, name) { }

        public C4DeploymentNode(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds passed here go to the new node shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.C4.ConcreteC4DeploymentNode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.C4.ConcreteC4DeploymentNode(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Node shape; its parameterless constructor is protected, so outside code must pass the
    /// C4DeploymentNode.
    /// </summary>
    [Serializable]
    public class ConcreteC4DeploymentNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.C4.C4DeploymentNode>
    {
        protected ConcreteC4DeploymentNode() { }

        public ConcreteC4DeploymentNode(global::ElleRen.Core.DiagramItems.C4.C4DeploymentNode item) : base(item) { }

        public ConcreteC4DeploymentNode(global::ElleRen.Core.DiagramItems.C4.C4DeploymentNode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Person element: its shape is a ConcreteC4Person made at the requested bounds, and it has no
    /// details of its own.
    /// </summary>
    [Serializable]
    public class C4Person : ModelElement<global::ElleRen.Core.DiagramItems.C4.ConcreteC4Person>
    {
        public const string ElementTypeName = "c4-person";

        public override string TypeName => ElementTypeName;

        protected C4Person() { }

        public C4Person(Project project, string name) : base(project, name) { }

        public C4Person(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.C4.ConcreteC4Person CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.C4.ConcreteC4Person(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so loading reads no person details from the element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape for a person; the one-argument constructor passes no bounds to the base.
    /// </summary>
    [Serializable]
    public class ConcreteC4Person : ConcreteEntity<global::ElleRen.Core.DiagramItems.C4.C4Person>
    {
        protected ConcreteC4Person() { }

        public ConcreteC4Person(global::ElleRen.Core.DiagramItems.C4.C4Person item) : base(item) { }

        public ConcreteC4Person(global::ElleRen.Core.DiagramItems.C4.C4Person item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Relationship element; unlike the entity classes here it derives from AbstractRelation and
    /// overrides only SaveDetail among the detail methods.
    /// </summary>
    [Serializable]
    public class C4Relationship : AbstractRelation<global::ElleRen.Core.DiagramItems.C4.ConcreteC4Relationship>
    {
        public const string ElementTypeName = "c4-relationship";

        public override string TypeName => ElementTypeName;

        protected C4Relationship() { }

        public C4Relationship(Project project, string name) : base(project, name) { }

        public C4Relationship(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are ignored: ConcreteC4Relationship is built from the relationship alone, as
        /// its only public constructor takes just the item.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.C4.ConcreteC4Relationship CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.C4.ConcreteC4Relationship(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line shape for a relationship; it has no bounds constructor and no SaveDetails override.
    /// </summary>
    [Serializable]
    public class ConcreteC4Relationship : ConcreteRelation<global::ElleRen.Core.DiagramItems.C4.C4Relationship>
    {
        protected ConcreteC4Relationship() { }

        public ConcreteC4Relationship(global::ElleRen.Core.DiagramItems.C4.C4Relationship item) : base(item) { }
    }

    /// <summary>
    /// Software system element, with no details of its own and a ConcreteC4SoftwareSystem as its
    /// shape.
    /// </summary>
    [Serializable]
    public class C4SoftwareSystem : ModelElement<global::ElleRen.Core.DiagramItems.C4.ConcreteC4SoftwareSystem>
    {
        public const string ElementTypeName = "c4-software-system";

        public override string TypeName => ElementTypeName;

        protected C4SoftwareSystem() { }

        public C4SoftwareSystem(Project project, string name) : base(project, name) { }

        public C4SoftwareSystem(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a fresh ConcreteC4SoftwareSystem at the given bounds each time it is called.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.C4.ConcreteC4SoftwareSystem CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.C4.ConcreteC4SoftwareSystem(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a software system, created with or without explicit bounds.
    /// </summary>
    [Serializable]
    public class ConcreteC4SoftwareSystem : ConcreteEntity<global::ElleRen.Core.DiagramItems.C4.C4SoftwareSystem>
    {
        protected ConcreteC4SoftwareSystem() { }

        public ConcreteC4SoftwareSystem(global::ElleRen.Core.DiagramItems.C4.C4SoftwareSystem item) : base(item) { }

        public ConcreteC4SoftwareSystem(global::ElleRen.Core.DiagramItems.C4.C4SoftwareSystem item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Empty, so no detail state is written for this shape.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
