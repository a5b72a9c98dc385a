// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.ErdChen;

    /// <summary>
    /// The Chen-notation attribute as a model element. Its one setting of its own is AttributeType,
    /// which SaveDetail and SetDetailsFromXElement keep in the project-file entry. Its diagram form
    /// is ConcreteErdChenAttribute.
    /// </summary>
    [Serializable]
    public class ErdChenAttribute : ModelElement<global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenAttribute>
    {
        /// <summary>
        /// TypeName returns this constant, so the constant and the property of an instance of this
        /// class give the same string.
        /// </summary>
        public const string ElementTypeName = "erd-chen-attribute";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Only a value other than Standard leaves a trace in the file; Standard is what an entry
        /// without the attribute-type attribute stands for.
        /// </summary>
        public ErdChenAttributeType AttributeType { get; set; }

        protected ErdChenAttribute() { }

        public ErdChenAttribute(Project project, string name) : base(project, name) { }

        public ErdChenAttribute(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes itself and the bounds to the diagram element's constructor, so the new shape is
        /// built from this model element at the given place.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenAttribute CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenAttribute(this, bounds);

        /// <summary>Writes the attribute's type (key, derived ...) where it is not the standard one.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Standard is left out, so an entry with no attribute-type stands for a standard
            // attribute; any other value is written as its enum name through ToString.
            if (AttributeType != ErdChenAttributeType.Standard)
                xw.WriteAttributeString("attribute-type", AttributeType.ToString());
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Standard is passed as the fallback, so an entry without the attribute (as SaveDetail
            // writes for a standard attribute) reads back as Standard. Unlike the relation types
            // in this namespace, this override does not call the base reading first.
            AttributeType = Parsers.ParseEnum(SimXmlReader.GetValue(elem.Attribute("attribute-type")), ErdChenAttributeType.Standard);
        }
    }

    /// <summary>
    /// The diagram element of an ErdChenAttribute on the ConcreteEntity base; the attribute's type
    /// lives on the model element, not here.
    /// </summary>
    [Serializable]
    public class ConcreteErdChenAttribute : ConcreteEntity<global::ElleRen.Core.DiagramItems.ErdChen.ErdChenAttribute>
    {
        protected ConcreteErdChenAttribute() { }

        public ConcreteErdChenAttribute(global::ElleRen.Core.DiagramItems.ErdChen.ErdChenAttribute item) : base(item) { }

        /// <summary>
        /// The constructor that CreateTypedDiagramElement uses, with the bounds it is given.
        /// </summary>
        public ConcreteErdChenAttribute(global::ElleRen.Core.DiagramItems.ErdChen.ErdChenAttribute item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own: the settings are saved by the model element's SaveDetail.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A relation with no settings of its own. SaveDetail writes nothing, and since
    /// SetDetailsFromXElement is not overridden, reading is left to the base type.
    /// </summary>
    [Serializable]
    public class ErdChenAttributeConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenAttributeConnector>
    {
        public const string ElementTypeName = "erd-chen-attribute-connector";

        public override string TypeName => ElementTypeName;

        protected ErdChenAttributeConnector() { }

        public ErdChenAttributeConnector(Project project, string name) : base(project, name) { }

        public ErdChenAttributeConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are ignored. A relation's diagram element is built from the model element
        /// alone, unlike the entity-based types here, which take the bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenAttributeConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenAttributeConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteErdChenAttributeConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.ErdChen.ErdChenAttributeConnector>
    {
        protected ConcreteErdChenAttributeConnector() { }

        public ConcreteErdChenAttributeConnector(global::ElleRen.Core.DiagramItems.ErdChen.ErdChenAttributeConnector item) : base(item) { }
    }

    /// <summary>
    /// The Chen entity as a model element. Its EntityType reaches the file only where it differs
    /// from Standard.
    /// </summary>
    [Serializable]
    public class ErdChenEntity : ModelElement<global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenEntity>
    {
        public const string ElementTypeName = "erd-chen-entity";

        public override string TypeName => ElementTypeName;

        public ErdChenEntityType EntityType { get; set; }

        protected ErdChenEntity() { }

        public ErdChenEntity(Project project, string name) : base(project, name) { }

        public ErdChenEntity(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenEntity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenEntity(this, bounds);

        /// <summary>Writes a weak entity's type; a standard entity writes none.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // A standard entity writes no entity-type attribute. Any other type writes its enum
            // name, which SetDetailsFromXElement reads back, with Standard as the fallback.
            if (EntityType != ErdChenEntityType.Standard)
                xw.WriteAttributeString("entity-type", EntityType.ToString());
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // As in ErdChenAttribute, no base reading is called, and a missing attribute gives the
            // Standard fallback.
            EntityType = Parsers.ParseEnum(SimXmlReader.GetValue(elem.Attribute("entity-type")), ErdChenEntityType.Standard);
        }
    }

    [Serializable]
    public class ConcreteErdChenEntity : ConcreteEntity<global::ElleRen.Core.DiagramItems.ErdChen.ErdChenEntity>
    {
        protected ConcreteErdChenEntity() { }

        public ConcreteErdChenEntity(global::ElleRen.Core.DiagramItems.ErdChen.ErdChenEntity item) : base(item) { }

        public ConcreteErdChenEntity(global::ElleRen.Core.DiagramItems.ErdChen.ErdChenEntity item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A relation with two settings, both optional in the file: a Mandatory ParticipationType and a
    /// null Multiplicity each leave their attribute out.
    /// </summary>
    [Serializable]
    public class ErdChenParticipation : AbstractRelation<global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenParticipation>
    {
        public const string ElementTypeName = "erd-chen-participation";

        public override string TypeName => ElementTypeName;

        public ErdChenParticipationType ParticipationType { get; set; }

        public string Multiplicity { get; set; }

        protected ErdChenParticipation() { }

        /// <summary>
        /// Builds a participation with no name by passing an empty name to the base constructor.
        /// </summary>
        public ErdChenParticipation(Project project) : base(project, "") { }

        public ErdChenParticipation(Project project, string name) : base(project, name) { }

        public ErdChenParticipation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ignores the bounds, as the other relation types here do.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenParticipation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenParticipation(this);

        /// <summary>Writes the kind where it is not mandatory, and the multiplicity where set.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Example: Mandatory with Multiplicity "N" writes only multiplicity="N". Reading that
            // back gives Mandatory from the fallback and "N" from the attribute.
            if (ParticipationType != ErdChenParticipationType.Mandatory)
                xw.WriteAttributeString("participation-type", ParticipationType.ToString());
            // A null multiplicity writes no attribute. Any other string, including one not in
            // ConcreteErdChenParticipation.Multiplicities, is written as it stands.
            if (Multiplicity != null)
                xw.WriteAttributeString("multiplicity", Multiplicity);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base reading runs first, and the two settings are then read from the same
            // element.
            base.SetDetailsFromXElement(reader, elem);
            ParticipationType = Parsers.ParseEnum(SimXmlReader.GetValue(elem.Attribute("participation-type")), ErdChenParticipationType.Mandatory);
            // A missing attribute gives null, as ElementDetails.Get also expects of GetValue,
            // which matches SaveDetail leaving null out.
            Multiplicity = SimXmlReader.GetValue(elem.Attribute("multiplicity"));
        }
    }

    [Serializable]
    public class ConcreteErdChenParticipation : ConcreteRelation<global::ElleRen.Core.DiagramItems.ErdChen.ErdChenParticipation>
    {
        protected ConcreteErdChenParticipation() { }

        public ConcreteErdChenParticipation(global::ElleRen.Core.DiagramItems.ErdChen.ErdChenParticipation item) : base(item) { }

        /// <summary>The cardinalities that the notation writes at a participation: one, or many (N, M).</summary>
        public static readonly string[] Multiplicities = { "1", "N", "M" };
    }

    /// <summary>
    /// The Chen relationship as a relation. RelationshipType is stored only where it is not
    /// Standard.
    /// </summary>
    [Serializable]
    public class ErdChenRelationship : AbstractRelation<global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenRelationship>
    {
        public const string ElementTypeName = "erd-chen-relationship";

        public override string TypeName => ElementTypeName;

        public ErdChenRelationshipType RelationshipType { get; set; }

        protected ErdChenRelationship() { }

        public ErdChenRelationship(Project project, string name) : base(project, name) { }

        public ErdChenRelationship(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenRelationship CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdChen.ConcreteErdChenRelationship(this);

        /// <summary>Writes a weak or associative relationship's type; a standard one writes none.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Same pattern as the entity: Standard writes nothing, and any other type writes its
            // enum name under relationship-type.
            if (RelationshipType != ErdChenRelationshipType.Standard)
                xw.WriteAttributeString("relationship-type", RelationshipType.ToString());
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base reading runs first, as in ErdChenParticipation, and then the type is read.
            base.SetDetailsFromXElement(reader, elem);
            // Standard is the fallback, so an entry without relationship-type reads back as a
            // standard relationship.
            RelationshipType = Parsers.ParseEnum(SimXmlReader.GetValue(elem.Attribute("relationship-type")), ErdChenRelationshipType.Standard);
        }
    }

    [Serializable]
    public class ConcreteErdChenRelationship : ConcreteRelation<global::ElleRen.Core.DiagramItems.ErdChen.ErdChenRelationship>
    {
        protected ConcreteErdChenRelationship() { }

        public ConcreteErdChenRelationship(global::ElleRen.Core.DiagramItems.ErdChen.ErdChenRelationship item) : base(item) { }
    }
