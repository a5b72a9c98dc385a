// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.IStar;

    /// <summary>
    /// Model side of an i* actor: it carries its name and id within a Project and builds a
    /// ConcreteActor whenever a diagram needs a shape for it. It holds no data of its own, so both
    /// detail hooks below are empty.
    /// </summary>
    [Serializable]
    public class Actor : ModelElement<global::ElleRen.Core.DiagramItems.IStar.ConcreteActor>
    {
        /// <summary>
        /// Type key that TypeName reports for every Actor; as a const it can be compared against
        /// without creating an instance.
        /// </summary>
        public const string ElementTypeName = "istar-actor";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected, so outside code must supply at least a Project and a name; derived types can
        /// still call it.
        /// </summary>
        protected Actor() { }

        public Actor(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Passes an explicit id to the base unchanged; the two-argument constructor leaves the id
        /// to ModelElement.
        /// </summary>
        public Actor(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Hands this actor and the caller's bounds to the bounds-taking ConcreteActor constructor,
        /// so the new shape starts at the size the caller asked for.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteActor CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteActor(this, bounds);

        /// <summary>
        /// Writes nothing, since an actor has no attributes beyond those of the base element.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, matching SaveDetail, so a reloaded actor has only what the base element
        /// restores.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram shape of an Actor, typed through ConcreteEntity so its item is an Actor rather than
    /// a general model element.
    /// </summary>
    [Serializable]
    public class ConcreteActor : ConcreteEntity<global::ElleRen.Core.DiagramItems.IStar.Actor>
    {
        protected ConcreteActor() { }

        /// <summary>
        /// Leaves the bounds to ConcreteEntity; CreateTypedDiagramElement uses the other
        /// constructor instead.
        /// </summary>
        public ConcreteActor(global::ElleRen.Core.DiagramItems.IStar.Actor item) : base(item) { }

        public ConcreteActor(global::ElleRen.Core.DiagramItems.IStar.Actor item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Adds nothing to what ConcreteEntity saves for the shape.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of the boundary drawn around an actor; like Actor it keeps no fields of its own
    /// and pairs one-to-one with its ConcreteActorBoundary type.
    /// </summary>
    [Serializable]
    public class ActorBoundary : ModelElement<global::ElleRen.Core.DiagramItems.IStar.ConcreteActorBoundary>
    {
        /// <summary>
        /// Distinct key from "istar-actor", so a boundary and an actor never report the same
        /// TypeName.
        /// </summary>
        public const string ElementTypeName = "istar-actor-boundary";

        public override string TypeName => ElementTypeName;

        protected ActorBoundary() { }

        public ActorBoundary(Project project, string name) : base(project, name) { }

        public ActorBoundary(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the bounds through, as the entity-style elements in this file do.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteActorBoundary CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteActorBoundary(this, bounds);

        /// <summary>
        /// Empty, like its reading counterpart, so save and load stay symmetric.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an ActorBoundary; it is an entity, not a relation, so it is placed by bounds like
    /// any box.
    /// </summary>
    [Serializable]
    public class ConcreteActorBoundary : ConcreteEntity<global::ElleRen.Core.DiagramItems.IStar.ActorBoundary>
    {
        protected ConcreteActorBoundary() { }

        public ConcreteActorBoundary(global::ElleRen.Core.DiagramItems.IStar.ActorBoundary item) : base(item) { }

        public ConcreteActorBoundary(global::ElleRen.Core.DiagramItems.IStar.ActorBoundary item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Nothing to write beyond the base shape's data.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of an i* agent, built the same way as Actor but under its own type key and shape
    /// class.
    /// </summary>
    [Serializable]
    public class Agent : ModelElement<global::ElleRen.Core.DiagramItems.IStar.ConcreteAgent>
    {
        public const string ElementTypeName = "istar-agent";

        public override string TypeName => ElementTypeName;

        protected Agent() { }

        public Agent(Project project, string name) : base(project, name) { }

        public Agent(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The Agent and its shape are paired here; changing the generic argument of the base class
        /// without changing this return type would not compile.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteAgent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteAgent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an Agent; its item is typed as Agent through the generic argument.
    /// </summary>
    [Serializable]
    public class ConcreteAgent : ConcreteEntity<global::ElleRen.Core.DiagramItems.IStar.Agent>
    {
        protected ConcreteAgent() { }

        public ConcreteAgent(global::ElleRen.Core.DiagramItems.IStar.Agent item) : base(item) { }

        public ConcreteAgent(global::ElleRen.Core.DiagramItems.IStar.Agent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A relation rather than an entity: it derives from AbstractRelation, and its shape is a
    /// ConcreteRelation.
    /// </summary>
    [Serializable]
    public class Association : AbstractRelation<global::ElleRen.Core.DiagramItems.IStar.ConcreteAssociation>
    {
        public const string ElementTypeName = "istar-association";

        public override string TypeName => ElementTypeName;

        protected Association() { }

        public Association(Project project, string name) : base(project, name) { }

        public Association(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are ignored because ConcreteAssociation has only an item constructor; every
        /// relation in this file does the same.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteAssociation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteAssociation(this);

        /// <summary>
        /// Nothing extra is saved; there is no SetDetailsFromXElement override here, so loading is
        /// left entirely to AbstractRelation.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line shape of an Association; unlike the entity shapes it has no bounds constructor and no
    /// SaveDetails override.
    /// </summary>
    [Serializable]
    public class ConcreteAssociation : ConcreteRelation<global::ElleRen.Core.DiagramItems.IStar.Association>
    {
        protected ConcreteAssociation() { }

        public ConcreteAssociation(global::ElleRen.Core.DiagramItems.IStar.Association item) : base(item) { }
    }

    /// <summary>
    /// Contribution link between i* elements; structurally identical to Association, differing only
    /// in its type key and shape class.
    /// </summary>
    [Serializable]
    public class ContributionLink : AbstractRelation<global::ElleRen.Core.DiagramItems.IStar.ConcreteContributionLink>
    {
        public const string ElementTypeName = "istar-contribution-link";

        public override string TypeName => ElementTypeName;

        protected ContributionLink() { }

        public ContributionLink(Project project, string name) : base(project, name) { }

        public ContributionLink(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Bounds unused, as for every relation here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteContributionLink CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteContributionLink(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line for a ContributionLink, built only from its item.
    /// </summary>
    [Serializable]
    public class ConcreteContributionLink : ConcreteRelation<global::ElleRen.Core.DiagramItems.IStar.ContributionLink>
    {
        protected ConcreteContributionLink() { }

        public ConcreteContributionLink(global::ElleRen.Core.DiagramItems.IStar.ContributionLink item) : base(item) { }
    }

    /// <summary>
    /// Dependency relation; it stores no dependum or strength, only what AbstractRelation holds.
    /// </summary>
    [Serializable]
    public class Dependency : AbstractRelation<global::ElleRen.Core.DiagramItems.IStar.ConcreteDependency>
    {
        public const string ElementTypeName = "istar-dependency";

        public override string TypeName => ElementTypeName;

        protected Dependency() { }

        public Dependency(Project project, string name) : base(project, name) { }

        public Dependency(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ignores bounds and creates the line from the relation alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteDependency CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteDependency(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteDependency : ConcreteRelation<global::ElleRen.Core.DiagramItems.IStar.Dependency>
    {
        protected ConcreteDependency() { }

        public ConcreteDependency(global::ElleRen.Core.DiagramItems.IStar.Dependency item) : base(item) { }
    }

    /// <summary>
    /// Model side of an i* goal, an entity drawn as a box with the caller's bounds.
    /// </summary>
    [Serializable]
    public class Goal : ModelElement<global::ElleRen.Core.DiagramItems.IStar.ConcreteGoal>
    {
        public const string ElementTypeName = "istar-goal";

        public override string TypeName => ElementTypeName;

        protected Goal() { }

        public Goal(Project project, string name) : base(project, name) { }

        public Goal(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Uses the bounds-taking ConcreteGoal constructor, so the shape does not start at its
        /// default size.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteGoal CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteGoal(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Goal, with an empty SaveDetails like the other entity shapes.
    /// </summary>
    [Serializable]
    public class ConcreteGoal : ConcreteEntity<global::ElleRen.Core.DiagramItems.IStar.Goal>
    {
        protected ConcreteGoal() { }

        public ConcreteGoal(global::ElleRen.Core.DiagramItems.IStar.Goal item) : base(item) { }

        public ConcreteGoal(global::ElleRen.Core.DiagramItems.IStar.Goal item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Needed-by relation; its kind is fixed by the class itself, so no attribute is written to
    /// record it.
    /// </summary>
    [Serializable]
    public class NeededBy : AbstractRelation<global::ElleRen.Core.DiagramItems.IStar.ConcreteNeededBy>
    {
        public const string ElementTypeName = "istar-needed-by";

        public override string TypeName => ElementTypeName;

        protected NeededBy() { }

        public NeededBy(Project project, string name) : base(project, name) { }

        public NeededBy(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Bounds ignored, as for every relation here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteNeededBy CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteNeededBy(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteNeededBy : ConcreteRelation<global::ElleRen.Core.DiagramItems.IStar.NeededBy>
    {
        protected ConcreteNeededBy() { }

        public ConcreteNeededBy(global::ElleRen.Core.DiagramItems.IStar.NeededBy item) : base(item) { }
    }

    /// <summary>
    /// Qualification relation with no extra data, so its saved form is only what AbstractRelation
    /// writes.
    /// </summary>
    [Serializable]
    public class Qualification : AbstractRelation<global::ElleRen.Core.DiagramItems.IStar.ConcreteQualification>
    {
        public const string ElementTypeName = "istar-qualification";

        public override string TypeName => ElementTypeName;

        protected Qualification() { }

        public Qualification(Project project, string name) : base(project, name) { }

        public Qualification(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds the line from the relation alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteQualification CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteQualification(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteQualification : ConcreteRelation<global::ElleRen.Core.DiagramItems.IStar.Qualification>
    {
        protected ConcreteQualification() { }

        public ConcreteQualification(global::ElleRen.Core.DiagramItems.IStar.Qualification item) : base(item) { }
    }

    /// <summary>
    /// Model side of an i* quality, an entity like Goal with its own key and shape class.
    /// </summary>
    [Serializable]
    public class Quality : ModelElement<global::ElleRen.Core.DiagramItems.IStar.ConcreteQuality>
    {
        public const string ElementTypeName = "istar-quality";

        public override string TypeName => ElementTypeName;

        protected Quality() { }

        public Quality(Project project, string name) : base(project, name) { }

        public Quality(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the caller's bounds to the shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteQuality CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteQuality(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Quality, adding nothing to ConcreteEntity's saved data.
    /// </summary>
    [Serializable]
    public class ConcreteQuality : ConcreteEntity<global::ElleRen.Core.DiagramItems.IStar.Quality>
    {
        protected ConcreteQuality() { }

        public ConcreteQuality(global::ElleRen.Core.DiagramItems.IStar.Quality item) : base(item) { }

        public ConcreteQuality(global::ElleRen.Core.DiagramItems.IStar.Quality item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// AND refinement; AND and OR are separate classes whose keys differ only in their last part,
    /// so which kind a refinement is comes from its type, not from a stored property.
    /// </summary>
    [Serializable]
    public class RefinementAnd : AbstractRelation<global::ElleRen.Core.DiagramItems.IStar.ConcreteRefinementAnd>
    {
        public const string ElementTypeName = "istar-refinement-and";

        public override string TypeName => ElementTypeName;

        protected RefinementAnd() { }

        public RefinementAnd(Project project, string name) : base(project, name) { }

        public RefinementAnd(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Bounds ignored, as for every relation here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteRefinementAnd CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteRefinementAnd(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteRefinementAnd : ConcreteRelation<global::ElleRen.Core.DiagramItems.IStar.RefinementAnd>
    {
        protected ConcreteRefinementAnd() { }

        public ConcreteRefinementAnd(global::ElleRen.Core.DiagramItems.IStar.RefinementAnd item) : base(item) { }
    }

    /// <summary>
    /// OR counterpart of RefinementAnd; turning one into the other means replacing the element,
    /// since no property holds the kind.
    /// </summary>
    [Serializable]
    public class RefinementOr : AbstractRelation<global::ElleRen.Core.DiagramItems.IStar.ConcreteRefinementOr>
    {
        public const string ElementTypeName = "istar-refinement-or";

        public override string TypeName => ElementTypeName;

        protected RefinementOr() { }

        public RefinementOr(Project project, string name) : base(project, name) { }

        public RefinementOr(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds the line from the relation alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteRefinementOr CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteRefinementOr(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteRefinementOr : ConcreteRelation<global::ElleRen.Core.DiagramItems.IStar.RefinementOr>
    {
        protected ConcreteRefinementOr() { }

        public ConcreteRefinementOr(global::ElleRen.Core.DiagramItems.IStar.RefinementOr item) : base(item) { }
    }

    /// <summary>
    /// Model side of an i* resource, an entity with no fields of its own.
    /// </summary>
    [Serializable]
    public class Resource : ModelElement<global::ElleRen.Core.DiagramItems.IStar.ConcreteResource>
    {
        public const string ElementTypeName = "istar-resource";

        public override string TypeName => ElementTypeName;

        protected Resource() { }

        public Resource(Project project, string name) : base(project, name) { }

        public Resource(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the caller's bounds to ConcreteResource.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteResource CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteResource(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteResource : ConcreteEntity<global::ElleRen.Core.DiagramItems.IStar.Resource>
    {
        protected ConcreteResource() { }

        public ConcreteResource(global::ElleRen.Core.DiagramItems.IStar.Resource item) : base(item) { }

        public ConcreteResource(global::ElleRen.Core.DiagramItems.IStar.Resource item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of an i* role, built like Actor and Agent under its own key.
    /// </summary>
    [Serializable]
    public class Role : ModelElement<global::ElleRen.Core.DiagramItems.IStar.ConcreteRole>
    {
        public const string ElementTypeName = "istar-role";

        public override string TypeName => ElementTypeName;

        protected Role() { }

        public Role(Project project, string name) : base(project, name) { }

        public Role(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the caller's bounds to ConcreteRole.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteRole CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteRole(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteRole : ConcreteEntity<global::ElleRen.Core.DiagramItems.IStar.Role>
    {
        protected ConcreteRole() { }

        public ConcreteRole(global::ElleRen.Core.DiagramItems.IStar.Role item) : base(item) { }

        public ConcreteRole(global::ElleRen.Core.DiagramItems.IStar.Role item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Declared in this namespace and with no System.Threading.Tasks import in the file, so Task
    /// here always means this i* task element.
    /// </summary>
    [Serializable]
    public class Task : ModelElement<global::ElleRen.Core.DiagramItems.IStar.ConcreteTask>
    {
        public const string ElementTypeName = "istar-task";

        public override string TypeName => ElementTypeName;

        protected Task() { }

        public Task(Project project, string name) : base(project, name) { }

        public Task(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the caller's bounds to ConcreteTask.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.IStar.ConcreteTask CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.IStar.ConcreteTask(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Task; its empty SaveDetails leaves the saved shape to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteTask : ConcreteEntity<global::ElleRen.Core.DiagramItems.IStar.Task>
    {
        protected ConcreteTask() { }

        public ConcreteTask(global::ElleRen.Core.DiagramItems.IStar.Task item) : base(item) { }

        public ConcreteTask(global::ElleRen.Core.DiagramItems.IStar.Task item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
