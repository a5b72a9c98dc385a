// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Orm;

    /// <summary>
    /// Declares the elements of an ORM diagram, each a model class paired with its diagram shape.
    /// The connectors and the equality, subset and subtype constraints derive from AbstractRelation
    /// and build their ConcreteRelation shapes from the model alone, ignoring the bounds they are
    /// handed. Entities, values, predicates, the objectifier, the index annotation and the
    /// remaining constraints derive from ModelElement and pass the bounds to their ConcreteEntity
    /// shapes. No class here overrides a layout or drawing method, so each shape looks as its base
    /// class draws it, and every save and load override is empty.
    /// </summary>
    [Serializable]
    public class OrmConstraintConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmConstraintConnector>
    {
        /// <summary>
        /// TypeName returns this constant for every connector; each element kind in this file has
        /// its own string, all beginning with orm-.
        /// </summary>
        public const string ElementTypeName = "orm-constraint-connector";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Sets up no project, name or id; like every protected parameterless constructor in this
        /// file, it can be called only from this class and its subclasses.
        /// </summary>
        protected OrmConstraintConnector() { }

        public OrmConstraintConnector(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Takes an explicit id as well as a name; the two-argument form above calls the base
        /// constructor without one.
        /// </summary>
        public OrmConstraintConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument goes unused: a relation shape is made from the model only, here and
        /// in the four other AbstractRelation classes of this file.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmConstraintConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmConstraintConnector(this);

        /// <summary>
        /// Nothing of its own is written; as a relation it has no SetDetailsFromXElement override
        /// and reads through the inherited one.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Adds nothing to ConcreteRelation beyond binding it to OrmConstraintConnector, so drawing and
    /// saving come from the inherited code.
    /// </summary>
    [Serializable]
    public class ConcreteOrmConstraintConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Orm.OrmConstraintConnector>
    {
        protected ConcreteOrmConstraintConnector() { }

        /// <summary>
        /// The only public constructor; the relation shapes here take no bounds.
        /// </summary>
        public ConcreteOrmConstraintConnector(global::ElleRen.Core.DiagramItems.Orm.OrmConstraintConnector item) : base(item) { }
    }

    /// <summary>
    /// A constraint placed as a ModelElement, not as a relation, so its shape is a ConcreteEntity
    /// that receives bounds.
    /// </summary>
    [Serializable]
    public class OrmDisjunctiveMandatoryConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmDisjunctiveMandatoryConstraint>
    {
        public const string ElementTypeName = "orm-disjunctive-mandatory-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmDisjunctiveMandatoryConstraint() { }

        /// <summary>
        /// Creates the constraint in the given project under the given name; the base constructor
        /// handles the rest.
        /// </summary>
        public OrmDisjunctiveMandatoryConstraint(Project project, string name) : base(project, name) { }

        public OrmDisjunctiveMandatoryConstraint(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Hands the given bounds to the shape, as each ModelElement class in this file does.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmDisjunctiveMandatoryConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmDisjunctiveMandatoryConstraint(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads no details, in step with the empty SaveDetail.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Holds only the binding to its model class and the constructors; drawing and layout come
    /// unchanged from ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteOrmDisjunctiveMandatoryConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmDisjunctiveMandatoryConstraint>
    {
        /// <summary>
        /// Protected and parameterless, unlike the public constructors, which need a model element.
        /// </summary>
        protected ConcreteOrmDisjunctiveMandatoryConstraint() { }

        /// <summary>
        /// Builds the shape for the given constraint without bounds; the overload below passes
        /// bounds on as well.
        /// </summary>
        public ConcreteOrmDisjunctiveMandatoryConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmDisjunctiveMandatoryConstraint item) : base(item) { }

        public ConcreteOrmDisjunctiveMandatoryConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmDisjunctiveMandatoryConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// An entity kind whose only data are the project, name and optional id passed to its
    /// constructors.
    /// </summary>
    [Serializable]
    public class OrmEntity : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmEntity>
    {
        public const string ElementTypeName = "orm-entity";

        public override string TypeName => ElementTypeName;

        protected OrmEntity() { }

        public OrmEntity(Project project, string name) : base(project, name) { }

        public OrmEntity(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmEntity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmEntity(this, bounds);

        /// <summary>
        /// OrmEntity writes no details and SetDetailsFromXElement below reads none, so there is no
        /// extra data to keep in step.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Its look is wholly ConcreteEntity's, since it overrides neither DrawElement nor
    /// CalculateLayoutInternal.
    /// </summary>
    [Serializable]
    public class ConcreteOrmEntity : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmEntity>
    {
        protected ConcreteOrmEntity() { }

        public ConcreteOrmEntity(global::ElleRen.Core.DiagramItems.Orm.OrmEntity item) : base(item) { }

        public ConcreteOrmEntity(global::ElleRen.Core.DiagramItems.Orm.OrmEntity item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// The shape writes nothing of its own either.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// This equality constraint is a relation with a ConcreteRelation shape, not an entity with
    /// bounds as OrmExternalEqualityConstraint is.
    /// </summary>
    [Serializable]
    public class OrmEqualityConstraint : AbstractRelation<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmEqualityConstraint>
    {
        public const string ElementTypeName = "orm-equality-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmEqualityConstraint() { }

        public OrmEqualityConstraint(Project project, string name) : base(project, name) { }

        public OrmEqualityConstraint(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ignores the bounds, as the relation factories here do.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmEqualityConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmEqualityConstraint(this);

        /// <summary>
        /// A relation here writes no details and has no load override.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Adds nothing to ConcreteRelation, so the constraint is drawn as any relation of that base
    /// is.
    /// </summary>
    [Serializable]
    public class ConcreteOrmEqualityConstraint : ConcreteRelation<global::ElleRen.Core.DiagramItems.Orm.OrmEqualityConstraint>
    {
        protected ConcreteOrmEqualityConstraint() { }

        public ConcreteOrmEqualityConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmEqualityConstraint item) : base(item) { }
    }

    /// <summary>
    /// The exclusion constraint stands as an entity; its shape is built with the bounds it is
    /// given.
    /// </summary>
    [Serializable]
    public class OrmExclusionConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExclusionConstraint>
    {
        public const string ElementTypeName = "orm-exclusion-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmExclusionConstraint() { }

        public OrmExclusionConstraint(Project project, string name) : base(project, name) { }

        public OrmExclusionConstraint(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExclusionConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExclusionConstraint(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads no detail for the exclusion constraint.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Drawing, layout and saving of this shape stay with ConcreteEntity; SaveDetails is overridden
    /// only to write nothing.
    /// </summary>
    [Serializable]
    public class ConcreteOrmExclusionConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmExclusionConstraint>
    {
        protected ConcreteOrmExclusionConstraint() { }

        public ConcreteOrmExclusionConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExclusionConstraint item) : base(item) { }

        public ConcreteOrmExclusionConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExclusionConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The external equality constraint is an entity, whereas OrmEqualityConstraint above is a
    /// relation; the two use different factories and shape bases.
    /// </summary>
    [Serializable]
    public class OrmExternalEqualityConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalEqualityConstraint>
    {
        public const string ElementTypeName = "orm-external-equality-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmExternalEqualityConstraint() { }

        public OrmExternalEqualityConstraint(Project project, string name) : base(project, name) { }

        public OrmExternalEqualityConstraint(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalEqualityConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalEqualityConstraint(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Nothing to read back, as SaveDetail above writes nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Differs from the other ORM entity shapes only in its model type.
    /// </summary>
    [Serializable]
    public class ConcreteOrmExternalEqualityConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmExternalEqualityConstraint>
    {
        protected ConcreteOrmExternalEqualityConstraint() { }

        public ConcreteOrmExternalEqualityConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExternalEqualityConstraint item) : base(item) { }

        /// <summary>
        /// Passes both the model and the bounds to ConcreteEntity.
        /// </summary>
        public ConcreteOrmExternalEqualityConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExternalEqualityConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The external primary constraint: another entity kind with no stored details of its own.
    /// </summary>
    [Serializable]
    public class OrmExternalPrimaryConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalPrimaryConstraint>
    {
        public const string ElementTypeName = "orm-external-primary-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmExternalPrimaryConstraint() { }

        public OrmExternalPrimaryConstraint(Project project, string name) : base(project, name) { }

        public OrmExternalPrimaryConstraint(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalPrimaryConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalPrimaryConstraint(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// A bare ConcreteEntity for the external primary constraint, with no draw or layout overrides.
    /// </summary>
    [Serializable]
    public class ConcreteOrmExternalPrimaryConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmExternalPrimaryConstraint>
    {
        protected ConcreteOrmExternalPrimaryConstraint() { }

        public ConcreteOrmExternalPrimaryConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExternalPrimaryConstraint item) : base(item) { }

        public ConcreteOrmExternalPrimaryConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExternalPrimaryConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The entity counterpart of OrmSubsetConstraint, which is a relation; choosing one or the
    /// other changes how the element's shape is built and drawn.
    /// </summary>
    [Serializable]
    public class OrmExternalSubsetConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalSubsetConstraint>
    {
        public const string ElementTypeName = "orm-external-subset-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmExternalSubsetConstraint() { }

        public OrmExternalSubsetConstraint(Project project, string name) : base(project, name) { }

        public OrmExternalSubsetConstraint(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalSubsetConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalSubsetConstraint(this, bounds);

        /// <summary>
        /// Writes no detail, like every ORM element here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteOrmExternalSubsetConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmExternalSubsetConstraint>
    {
        protected ConcreteOrmExternalSubsetConstraint() { }

        public ConcreteOrmExternalSubsetConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExternalSubsetConstraint item) : base(item) { }

        public ConcreteOrmExternalSubsetConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExternalSubsetConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The external uniqueness constraint, one more entity kind with empty detail overrides.
    /// </summary>
    [Serializable]
    public class OrmExternalUniquenessConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalUniquenessConstraint>
    {
        public const string ElementTypeName = "orm-external-uniqueness-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmExternalUniquenessConstraint() { }

        public OrmExternalUniquenessConstraint(Project project, string name) : base(project, name) { }

        public OrmExternalUniquenessConstraint(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalUniquenessConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmExternalUniquenessConstraint(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteOrmExternalUniquenessConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmExternalUniquenessConstraint>
    {
        protected ConcreteOrmExternalUniquenessConstraint() { }

        public ConcreteOrmExternalUniquenessConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExternalUniquenessConstraint item) : base(item) { }

        /// <summary>
        /// Both model and bounds go through to ConcreteEntity unchanged.
        /// </summary>
        public ConcreteOrmExternalUniquenessConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmExternalUniquenessConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The index annotation is held as an entity too, so it gets bounds like the constraints beside
    /// it.
    /// </summary>
    [Serializable]
    public class OrmIndexAnnotation : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmIndexAnnotation>
    {
        public const string ElementTypeName = "orm-index-annotation";

        public override string TypeName => ElementTypeName;

        protected OrmIndexAnnotation() { }

        public OrmIndexAnnotation(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Passes the given id through to ModelElement, where the shorter overload passes only
        /// project and name.
        /// </summary>
        public OrmIndexAnnotation(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmIndexAnnotation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmIndexAnnotation(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteOrmIndexAnnotation : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmIndexAnnotation>
    {
        protected ConcreteOrmIndexAnnotation() { }

        public ConcreteOrmIndexAnnotation(global::ElleRen.Core.DiagramItems.Orm.OrmIndexAnnotation item) : base(item) { }

        public ConcreteOrmIndexAnnotation(global::ElleRen.Core.DiagramItems.Orm.OrmIndexAnnotation item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The mandatory constraint is an entity like OrmDisjunctiveMandatoryConstraint; the two differ
    /// only in their names and model types.
    /// </summary>
    [Serializable]
    public class OrmMandatoryConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmMandatoryConstraint>
    {
        public const string ElementTypeName = "orm-mandatory-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmMandatoryConstraint() { }

        public OrmMandatoryConstraint(Project project, string name) : base(project, name) { }

        public OrmMandatoryConstraint(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmMandatoryConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmMandatoryConstraint(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteOrmMandatoryConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmMandatoryConstraint>
    {
        protected ConcreteOrmMandatoryConstraint() { }

        public ConcreteOrmMandatoryConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmMandatoryConstraint item) : base(item) { }

        /// <summary>
        /// Gives the shape the requested bounds.
        /// </summary>
        public ConcreteOrmMandatoryConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmMandatoryConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The objectifier is an entity kind with its own shape and bounds.
    /// </summary>
    [Serializable]
    public class OrmObjectifier : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmObjectifier>
    {
        public const string ElementTypeName = "orm-objectifier";

        public override string TypeName => ElementTypeName;

        protected OrmObjectifier() { }

        public OrmObjectifier(Project project, string name) : base(project, name) { }

        public OrmObjectifier(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmObjectifier CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmObjectifier(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteOrmObjectifier : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmObjectifier>
    {
        /// <summary>
        /// Protected and parameterless, as on every shape class in this file.
        /// </summary>
        protected ConcreteOrmObjectifier() { }

        public ConcreteOrmObjectifier(global::ElleRen.Core.DiagramItems.Orm.OrmObjectifier item) : base(item) { }

        public ConcreteOrmObjectifier(global::ElleRen.Core.DiagramItems.Orm.OrmObjectifier item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The predicate is an entity kind built with bounds; its shape draws with ConcreteEntity's
    /// defaults.
    /// </summary>
    [Serializable]
    public class OrmPredicate : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmPredicate>
    {
        public const string ElementTypeName = "orm-predicate";

        public override string TypeName => ElementTypeName;

        protected OrmPredicate() { }

        public OrmPredicate(Project project, string name) : base(project, name) { }

        public OrmPredicate(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmPredicate CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmPredicate(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteOrmPredicate : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmPredicate>
    {
        protected ConcreteOrmPredicate() { }

        public ConcreteOrmPredicate(global::ElleRen.Core.DiagramItems.Orm.OrmPredicate item) : base(item) { }

        /// <summary>
        /// Hands model and bounds to ConcreteEntity, with nothing else set here.
        /// </summary>
        public ConcreteOrmPredicate(global::ElleRen.Core.DiagramItems.Orm.OrmPredicate item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The role connector is a relation; its shape, like the other ORM relation shapes, is built
    /// without bounds.
    /// </summary>
    [Serializable]
    public class OrmRoleConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmRoleConnector>
    {
        public const string ElementTypeName = "orm-role-connector";

        public override string TypeName => ElementTypeName;

        protected OrmRoleConnector() { }

        public OrmRoleConnector(Project project, string name) : base(project, name) { }

        public OrmRoleConnector(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmRoleConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmRoleConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Binds ConcreteRelation to OrmRoleConnector and adds nothing else.
    /// </summary>
    [Serializable]
    public class ConcreteOrmRoleConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Orm.OrmRoleConnector>
    {
        protected ConcreteOrmRoleConnector() { }

        public ConcreteOrmRoleConnector(global::ElleRen.Core.DiagramItems.Orm.OrmRoleConnector item) : base(item) { }
    }

    /// <summary>
    /// The subset constraint as a relation, the counterpart of the entity
    /// OrmExternalSubsetConstraint.
    /// </summary>
    [Serializable]
    public class OrmSubsetConstraint : AbstractRelation<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmSubsetConstraint>
    {
        public const string ElementTypeName = "orm-subset-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmSubsetConstraint() { }

        public OrmSubsetConstraint(Project project, string name) : base(project, name) { }

        public OrmSubsetConstraint(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are dropped here too.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmSubsetConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmSubsetConstraint(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteOrmSubsetConstraint : ConcreteRelation<global::ElleRen.Core.DiagramItems.Orm.OrmSubsetConstraint>
    {
        protected ConcreteOrmSubsetConstraint() { }

        public ConcreteOrmSubsetConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmSubsetConstraint item) : base(item) { }
    }

    /// <summary>
    /// The subtype constraint is the last of the five relations in this file.
    /// </summary>
    [Serializable]
    public class OrmSubtypeConstraint : AbstractRelation<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmSubtypeConstraint>
    {
        public const string ElementTypeName = "orm-subtype-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmSubtypeConstraint() { }

        public OrmSubtypeConstraint(Project project, string name) : base(project, name) { }

        public OrmSubtypeConstraint(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Like the other relations, it builds its shape from the model only.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmSubtypeConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmSubtypeConstraint(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// A bare ConcreteRelation for OrmSubtypeConstraint, with no draw or save overrides.
    /// </summary>
    [Serializable]
    public class ConcreteOrmSubtypeConstraint : ConcreteRelation<global::ElleRen.Core.DiagramItems.Orm.OrmSubtypeConstraint>
    {
        protected ConcreteOrmSubtypeConstraint() { }

        public ConcreteOrmSubtypeConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmSubtypeConstraint item) : base(item) { }
    }

    /// <summary>
    /// A value type is an entity kind with the same pattern as OrmEntity: bounds passed on and no
    /// stored details.
    /// </summary>
    [Serializable]
    public class OrmValue : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmValue>
    {
        public const string ElementTypeName = "orm-value";

        public override string TypeName => ElementTypeName;

        protected OrmValue() { }

        public OrmValue(Project project, string name) : base(project, name) { }

        public OrmValue(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmValue CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmValue(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteOrmValue : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmValue>
    {
        protected ConcreteOrmValue() { }

        public ConcreteOrmValue(global::ElleRen.Core.DiagramItems.Orm.OrmValue item) : base(item) { }

        /// <summary>
        /// The shape starts at the bounds handed over by CreateTypedDiagramElement.
        /// </summary>
        public ConcreteOrmValue(global::ElleRen.Core.DiagramItems.Orm.OrmValue item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The xor constraint, the last entity kind in this file; its factory, like every entity
    /// factory here, passes the bounds on.
    /// </summary>
    [Serializable]
    public class OrmXorConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmXorConstraint>
    {
        public const string ElementTypeName = "orm-xor-constraint";

        public override string TypeName => ElementTypeName;

        protected OrmXorConstraint() { }

        public OrmXorConstraint(Project project, string name) : base(project, name) { }

        public OrmXorConstraint(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmXorConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Orm.ConcreteOrmXorConstraint(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Nothing is read, as nothing is written by SaveDetail above.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Drawn and laid out as ConcreteEntity does; SaveDetails writes nothing of its own.
    /// </summary>
    [Serializable]
    public class ConcreteOrmXorConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Orm.OrmXorConstraint>
    {
        protected ConcreteOrmXorConstraint() { }

        public ConcreteOrmXorConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmXorConstraint item) : base(item) { }

        public ConcreteOrmXorConstraint(global::ElleRen.Core.DiagramItems.Orm.OrmXorConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>One role (part) of an ORM predicate, shown as a box of the fact type.</summary>
    [Serializable]
    public class OrmPredicatePart : global::ElleRen.Core.DiagramItems.Fields.BaseField
    {
        /// <summary>
        /// OrmPredicatePart overrides only TypeName, which returns this constant; everything else
        /// comes from BaseField.
        /// </summary>
        public const string ElementTypeName = "orm-predicate-part";

        /// <summary>
        /// Every predicate part reports this one name through TypeName.
        /// </summary>
        public override string TypeName => ElementTypeName;
    }
