// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.ErdIDEF1X;

    /// <summary>
    /// The IDEF1X category discriminator as a model element, with an entity-based diagram element.
    /// Its only setting is IsComplete.
    /// </summary>
    [Serializable]
    public class Idef1xCategoryDiscriminator : ModelElement<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xCategoryDiscriminator>
    {
        /// <summary>
        /// TypeName returns this constant, so an instance of this class and its type share one
        /// name.
        /// </summary>
        public const string ElementTypeName = "idef1x-category-discriminator";

        public override string TypeName => ElementTypeName;

        protected Idef1xCategoryDiscriminator() { }

        public Idef1xCategoryDiscriminator(Project project, string name) : base(project, name) { }

        public Idef1xCategoryDiscriminator(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Whether the categories cover every instance of the generic entity.</summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// Passes itself and the bounds to the diagram element's constructor.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xCategoryDiscriminator CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xCategoryDiscriminator(this, bounds);

        /// <summary>Writes the flag where the categories are complete.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Only true is written, as BooleanToString(true) under complete. False leaves the
            // attribute out, so the round trip relies on GetBoolean giving false for a missing
            // attribute.
            if (IsComplete)
                xw.WriteAttributeString("complete", SimXmlWriter.BooleanToString(IsComplete));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Overwrites IsComplete on every read, also when the attribute is absent. No base
            // reading is called here.
            IsComplete = SimXmlReader.GetBoolean(elem.Attribute("complete"));
        }
    }

    [Serializable]
    public class ConcreteIdef1xCategoryDiscriminator : ConcreteEntity<global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xCategoryDiscriminator>
    {
        protected ConcreteIdef1xCategoryDiscriminator() { }

        public ConcreteIdef1xCategoryDiscriminator(global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xCategoryDiscriminator item) : base(item) { }

        public ConcreteIdef1xCategoryDiscriminator(global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xCategoryDiscriminator item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own: IsComplete is saved by the model element.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A relation with no settings of its own. SaveDetail writes nothing, and without a
    /// SetDetailsFromXElement override, reading is the base type's.
    /// </summary>
    [Serializable]
    public class Idef1xConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xConnector>
    {
        public const string ElementTypeName = "idef1x-connector";

        public override string TypeName => ElementTypeName;

        protected Idef1xConnector() { }

        public Idef1xConnector(Project project, string name) : base(project, name) { }

        public Idef1xConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are ignored; the relation's diagram element is built from the model element
        /// alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteIdef1xConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xConnector>
    {
        protected ConcreteIdef1xConnector() { }

        public ConcreteIdef1xConnector(global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xConnector item) : base(item) { }
    }

    /// <summary>
    /// The IDEF1X entity as a model element. IsDependant reaches the file only when true.
    /// </summary>
    [Serializable]
    public class Idef1xEntity : ModelElement<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xEntity>
    {
        public const string ElementTypeName = "idef1x-entity";

        public override string TypeName => ElementTypeName;

        protected Idef1xEntity() { }

        public Idef1xEntity(Project project, string name) : base(project, name) { }

        public Idef1xEntity(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Whether the entity depends on another for its identity (drawn with rounded corners).</summary>
        public bool IsDependant { get; set; }

        /// <summary>
        /// Passes the bounds on, as the other entity-based types here do.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xEntity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xEntity(this, bounds);

        /// <summary>Writes the flag where the entity is dependant.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Example: a dependant entity writes dependant with BooleanToString(true), and an
            // independent one writes nothing.
            if (IsDependant)
                xw.WriteAttributeString("dependant", SimXmlWriter.BooleanToString(IsDependant));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Assigns on every read, so an entry without dependant resets the flag to whatever
            // GetBoolean gives for a missing attribute.
            IsDependant = SimXmlReader.GetBoolean(elem.Attribute("dependant"));
        }
    }

    [Serializable]
    public class ConcreteIdef1xEntity : ConcreteEntity<global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xEntity>
    {
        protected ConcreteIdef1xEntity() { }

        public ConcreteIdef1xEntity(global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xEntity item) : base(item) { }

        public ConcreteIdef1xEntity(global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xEntity item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own: IsDependant is saved by the model element.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The IDEF1X relationship as a relation. IsIdentifying is stored only when true.
    /// </summary>
    [Serializable]
    public class Idef1xRelationship : AbstractRelation<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship>
    {
        public const string ElementTypeName = "idef1x-relationship";

        public override string TypeName => ElementTypeName;

        protected Idef1xRelationship() { }

        public Idef1xRelationship(Project project, string name) : base(project, name) { }

        public Idef1xRelationship(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Whether the parent's key is part of the child's key (drawn solid, else dashed).</summary>
        public bool IsIdentifying { get; set; }

        /// <summary>
        /// Ignores the bounds, like Idef1xConnector.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship(this);

        /// <summary>Writes the flag where the relationship is identifying.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // A non-identifying relationship writes no identifying attribute.
            if (IsIdentifying)
                xw.WriteAttributeString("identifying", SimXmlWriter.BooleanToString(IsIdentifying));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base reading runs first, and then the flag is read from the same element.
            base.SetDetailsFromXElement(reader, elem);
            // A missing attribute gives GetBoolean's result for null, which the round trip needs
            // to be false.
            IsIdentifying = SimXmlReader.GetBoolean(elem.Attribute("identifying"));
        }
    }

    [Serializable]
    public class ConcreteIdef1xRelationship : ConcreteRelation<global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>
    {
        protected ConcreteIdef1xRelationship() { }

        public ConcreteIdef1xRelationship(global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship item) : base(item) { }
    }
