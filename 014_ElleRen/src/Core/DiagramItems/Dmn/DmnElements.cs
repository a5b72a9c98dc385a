// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Dmn;

    /// <summary>
    /// Though named a requirement, this is a ModelElement whose shape is a ConcreteEntity placed by
    /// bounds, not an AbstractRelation drawn between two ends like CustomRelationship.
    /// </summary>
    [Serializable]
    public class DmnAuthorityRequirement : ModelElement<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnAuthorityRequirement>
    {
        /// <summary>
        /// Public and constant, so code can compare against it without an instance; TypeName
        /// returns the same text.
        /// </summary>
        public const string ElementTypeName = "dmn-authority-requirement";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Passes no project or name to the base; only subclasses or reflection can call it.
        /// </summary>
        protected DmnAuthorityRequirement() { }

        public DmnAuthorityRequirement(Project project, string name) : base(project, name) { }

        public DmnAuthorityRequirement(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call makes a fresh shape at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnAuthorityRequirement CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnAuthorityRequirement(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, as SaveDetail writes nothing for this kind.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram shape of one DmnAuthorityRequirement; it keeps nothing of its own and saves no
    /// details.
    /// </summary>
    [Serializable]
    public class ConcreteDmnAuthorityRequirement : ConcreteEntity<global::ElleRen.Core.DiagramItems.Dmn.DmnAuthorityRequirement>
    {
        protected ConcreteDmnAuthorityRequirement() { }

        public ConcreteDmnAuthorityRequirement(global::ElleRen.Core.DiagramItems.Dmn.DmnAuthorityRequirement item) : base(item) { }

        public ConcreteDmnAuthorityRequirement(global::ElleRen.Core.DiagramItems.Dmn.DmnAuthorityRequirement item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The business-knowledge model element; its kind name is shorter than the class name and drops
    /// "model".
    /// </summary>
    [Serializable]
    public class DmnBusinessKnowledgeModel : ModelElement<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnBusinessKnowledgeModel>
    {
        public const string ElementTypeName = "dmn-business-knowledge";

        public override string TypeName => ElementTypeName;

        protected DmnBusinessKnowledgeModel() { }

        public DmnBusinessKnowledgeModel(Project project, string name) : base(project, name) { }

        public DmnBusinessKnowledgeModel(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Same pattern as the other DMN kinds: one new ConcreteDmnBusinessKnowledgeModel per call,
        /// tied to this element.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnBusinessKnowledgeModel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnBusinessKnowledgeModel(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reading ignores elem entirely, so nothing extra is expected in the saved details.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteDmnBusinessKnowledgeModel : ConcreteEntity<global::ElleRen.Core.DiagramItems.Dmn.DmnBusinessKnowledgeModel>
    {
        protected ConcreteDmnBusinessKnowledgeModel() { }

        /// <summary>
        /// This overload takes no bounds and leaves them as ConcreteEntity sets them.
        /// </summary>
        public ConcreteDmnBusinessKnowledgeModel(global::ElleRen.Core.DiagramItems.Dmn.DmnBusinessKnowledgeModel item) : base(item) { }

        public ConcreteDmnBusinessKnowledgeModel(global::ElleRen.Core.DiagramItems.Dmn.DmnBusinessKnowledgeModel item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A decision node; it holds no fields beyond ModelElement, so two decisions differ only in
    /// what the base keeps, such as name and id.
    /// </summary>
    [Serializable]
    public class DmnDecision : ModelElement<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecision>
    {
        /// <summary>
        /// Must stay distinct from "dmn-decision-service", which starts with the same text.
        /// </summary>
        public const string ElementTypeName = "dmn-decision";

        public override string TypeName => ElementTypeName;

        protected DmnDecision() { }

        public DmnDecision(Project project, string name) : base(project, name) { }

        public DmnDecision(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecision CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecision(this, bounds);

        /// <summary>
        /// Leaves xw untouched.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a DmnDecision; it adds no drawing of its own, so its look comes from
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteDmnDecision : ConcreteEntity<global::ElleRen.Core.DiagramItems.Dmn.DmnDecision>
    {
        protected ConcreteDmnDecision() { }

        public ConcreteDmnDecision(global::ElleRen.Core.DiagramItems.Dmn.DmnDecision item) : base(item) { }

        /// <summary>
        /// The overload CreateTypedDiagramElement calls, passing the bounds on.
        /// </summary>
        public ConcreteDmnDecision(global::ElleRen.Core.DiagramItems.Dmn.DmnDecision item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A decision service, a separate kind from DmnDecision with its own type name and shape class,
    /// though both store nothing extra.
    /// </summary>
    [Serializable]
    public class DmnDecisionService : ModelElement<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecisionService>
    {
        public const string ElementTypeName = "dmn-decision-service";

        public override string TypeName => ElementTypeName;

        protected DmnDecisionService() { }

        public DmnDecisionService(Project project, string name) : base(project, name) { }

        public DmnDecisionService(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Bounds go straight to the new shape; no size is checked or adjusted here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecisionService CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecisionService(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Nothing to read, matching the empty SaveDetail above.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a DmnDecisionService; its empty SaveDetails gives the writer no data of its own.
    /// </summary>
    [Serializable]
    public class ConcreteDmnDecisionService : ConcreteEntity<global::ElleRen.Core.DiagramItems.Dmn.DmnDecisionService>
    {
        protected ConcreteDmnDecisionService() { }

        public ConcreteDmnDecisionService(global::ElleRen.Core.DiagramItems.Dmn.DmnDecisionService item) : base(item) { }

        public ConcreteDmnDecisionService(global::ElleRen.Core.DiagramItems.Dmn.DmnDecisionService item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Like the authority and knowledge requirements, kept as a stand-alone entity element rather
    /// than a connector between two DMN elements.
    /// </summary>
    [Serializable]
    public class DmnInformationRequirement : ModelElement<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInformationRequirement>
    {
        public const string ElementTypeName = "dmn-information-requirement";

        public override string TypeName => ElementTypeName;

        protected DmnInformationRequirement() { }

        public DmnInformationRequirement(Project project, string name) : base(project, name) { }

        public DmnInformationRequirement(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds a ConcreteEntity-based shape sized by bounds, which a connector kind such as
        /// CustomRelationship does not take.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInformationRequirement CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInformationRequirement(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Leaves the element as it was before reading.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an information requirement, shown as an entity inside its bounds.
    /// </summary>
    [Serializable]
    public class ConcreteDmnInformationRequirement : ConcreteEntity<global::ElleRen.Core.DiagramItems.Dmn.DmnInformationRequirement>
    {
        protected ConcreteDmnInformationRequirement() { }

        public ConcreteDmnInformationRequirement(global::ElleRen.Core.DiagramItems.Dmn.DmnInformationRequirement item) : base(item) { }

        public ConcreteDmnInformationRequirement(global::ElleRen.Core.DiagramItems.Dmn.DmnInformationRequirement item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Distinct from DmnInputDataField below, which is a field rather than a model element and has
    /// its own type name.
    /// </summary>
    [Serializable]
    public class DmnInputData : ModelElement<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInputData>
    {
        /// <summary>
        /// The field kind below adds "-field" to this name.
        /// </summary>
        public const string ElementTypeName = "dmn-input-data";

        public override string TypeName => ElementTypeName;

        protected DmnInputData() { }

        public DmnInputData(Project project, string name) : base(project, name) { }

        public DmnInputData(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInputData CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInputData(this, bounds);

        /// <summary>
        /// Nothing extra is written for this kind.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a DmnInputData; it saves nothing beyond its base.
    /// </summary>
    [Serializable]
    public class ConcreteDmnInputData : ConcreteEntity<global::ElleRen.Core.DiagramItems.Dmn.DmnInputData>
    {
        protected ConcreteDmnInputData() { }

        /// <summary>
        /// Bounds are left to ConcreteEntity in this overload.
        /// </summary>
        public ConcreteDmnInputData(global::ElleRen.Core.DiagramItems.Dmn.DmnInputData item) : base(item) { }

        public ConcreteDmnInputData(global::ElleRen.Core.DiagramItems.Dmn.DmnInputData item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A knowledge requirement, the third of the requirement kinds here; all three store no details
    /// and follow the same entity-shaped pattern.
    /// </summary>
    [Serializable]
    public class DmnKnowledgeRequirement : ModelElement<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeRequirement>
    {
        public const string ElementTypeName = "dmn-knowledge-requirement";

        public override string TypeName => ElementTypeName;

        protected DmnKnowledgeRequirement() { }

        public DmnKnowledgeRequirement(Project project, string name) : base(project, name) { }

        public DmnKnowledgeRequirement(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new shape on every call, so two calls give two independent shapes of this one element.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeRequirement CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeRequirement(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing from elem.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity shape of a knowledge requirement, with no details to save.
    /// </summary>
    [Serializable]
    public class ConcreteDmnKnowledgeRequirement : ConcreteEntity<global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeRequirement>
    {
        protected ConcreteDmnKnowledgeRequirement() { }

        public ConcreteDmnKnowledgeRequirement(global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeRequirement item) : base(item) { }

        public ConcreteDmnKnowledgeRequirement(global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeRequirement item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A knowledge source element; like the other DMN kinds here it pairs one model class with one
    /// ConcreteEntity shape class and stores nothing extra.
    /// </summary>
    [Serializable]
    public class DmnKnowledgeSource : ModelElement<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeSource>
    {
        public const string ElementTypeName = "dmn-knowledge-source";

        public override string TypeName => ElementTypeName;

        protected DmnKnowledgeSource() { }

        public DmnKnowledgeSource(Project project, string name) : base(project, name) { }

        public DmnKnowledgeSource(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Shape placement comes from bounds alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeSource CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeSource(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Leaves the element unchanged; there is nothing of this kind to restore.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a DmnKnowledgeSource; saves no details.
    /// </summary>
    [Serializable]
    public class ConcreteDmnKnowledgeSource : ConcreteEntity<global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeSource>
    {
        protected ConcreteDmnKnowledgeSource() { }

        public ConcreteDmnKnowledgeSource(global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeSource item) : base(item) { }

        public ConcreteDmnKnowledgeSource(global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeSource item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>An input of a DMN decision.</summary>
    [Serializable]
    public class DmnInputDataField : global::ElleRen.Core.DiagramItems.Fields.BaseField
    {
        /// <summary>
        /// Only the "-field" suffix tells it apart from the name DmnInputData reports.
        /// </summary>
        public const string ElementTypeName = "dmn-input-data-field";

        /// <summary>
        /// Derived from BaseField, not ModelElement, so no diagram shape or
        /// CreateTypedDiagramElement is given for it here.
        /// </summary>
        public override string TypeName => ElementTypeName;
    }
