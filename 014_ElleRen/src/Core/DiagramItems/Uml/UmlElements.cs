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
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Uml;

    /// <summary>
    /// Accept call action element. TypeName reports the ElementTypeName constant, and
    /// CreateTypedDiagramElement pairs this element with a new ConcreteUmlAcceptCallAction, the
    /// shape class that follows. SaveDetail and SetDetailsFromXElement are empty, so the element
    /// writes and reads no detail of its own.
    /// </summary>
    [Serializable]
    public class UmlAcceptCallAction : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAcceptCallAction>
    {
        /// <summary>
        /// Public and const, so the type name is available without an instance. TypeName returns
        /// this same value, which keeps the two from drifting apart.
        /// </summary>
        public const string ElementTypeName = "accept-call-action";

        /// <summary>
        /// Returns the constant, so TypeName and ElementTypeName always agree for this class.
        /// </summary>
        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected and empty, so outside code must use a constructor that takes a project.
        /// </summary>
        protected UmlAcceptCallAction() { }

        public UmlAcceptCallAction(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Passes a given id to the base, whereas the two-argument form leaves the id to the base
        /// constructor.
        /// </summary>
        public UmlAcceptCallAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds a new shape on every call, handing it this element and the bounds unchanged.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAcceptCallAction CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAcceptCallAction(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram shape for UmlAcceptCallAction. It overrides no drawing or layout, so
    /// ConcreteEntity's behaviour applies, and its SaveDetails writes no shape-specific detail.
    /// </summary>
    [Serializable]
    public class ConcreteUmlAcceptCallAction : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlAcceptCallAction>
    {
        protected ConcreteUmlAcceptCallAction() { }

        /// <summary>
        /// Leaves position and size to ConcreteEntity. CreateTypedDiagramElement uses the overload
        /// with bounds instead.
        /// </summary>
        public ConcreteUmlAcceptCallAction(global::ElleRen.Core.DiagramItems.Uml.UmlAcceptCallAction item) : base(item) { }

        /// <summary>
        /// The overload the element's CreateTypedDiagramElement calls, with the requested bounds.
        /// </summary>
        public ConcreteUmlAcceptCallAction(global::ElleRen.Core.DiagramItems.Uml.UmlAcceptCallAction item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// SaveDetails takes a SimXmlWriter and is the shape-side counterpart of the element's
        /// SaveDetail; here it writes nothing.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Accept event action element, built like the accept call action: it has its own type name, a
    /// ConcreteUmlAcceptEventAction shape at the given bounds, and empty detail saving and loading.
    /// </summary>
    [Serializable]
    public class UmlAcceptEventAction : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAcceptEventAction>
    {
        public const string ElementTypeName = "accept-event-action";

        public override string TypeName => ElementTypeName;

        protected UmlAcceptEventAction() { }

        public UmlAcceptEventAction(Project project, string name) : base(project, name) { }

        public UmlAcceptEventAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Repeated calls give separate shape objects for the same element, each at the bounds
        /// passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAcceptEventAction CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAcceptEventAction(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Ignores both the reader and the element, so a load restores nothing of this class.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an accept event action. Like the accept call shape, it adds no drawing code and
    /// writes nothing in SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlAcceptEventAction : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlAcceptEventAction>
    {
        protected ConcreteUmlAcceptEventAction() { }

        public ConcreteUmlAcceptEventAction(global::ElleRen.Core.DiagramItems.Uml.UmlAcceptEventAction item) : base(item) { }

        /// <summary>
        /// The overload CreateTypedDiagramElement calls, with the requested bounds.
        /// </summary>
        public ConcreteUmlAcceptEventAction(global::ElleRen.Core.DiagramItems.Uml.UmlAcceptEventAction item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Add structural feature value action, kept as a model element with no diagram form. Its shape
    /// type argument is ConcreteUmlAction from UmlObjects, yet CreateTypedDiagramElement throws
    /// NotSupportedException, so any caller that asks it for a shape must expect that exception. It
    /// saves and reads no detail of its own.
    /// </summary>
    [Serializable]
    public class UmlAddStructuralFeatureValueAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "add-structural-feature-value-action";

        public override string TypeName => ElementTypeName;

        protected UmlAddStructuralFeatureValueAction() { }

        public UmlAddStructuralFeatureValueAction(Project project, string name) : base(project, name) { }

        public UmlAddStructuralFeatureValueAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Throws whatever the bounds are, so no ConcreteUmlAction is ever built here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        /// <summary>
        /// Nothing specific to this action is written, and the matching load below reads nothing.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Add variable action (in UML it adds a value to a variable). It has the same model-only form
    /// as the action above: ConcreteUmlAction only fills the type parameter, since
    /// CreateTypedDiagramElement throws NotSupportedException.
    /// </summary>
    [Serializable]
    public class UmlAddVariableAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "add-variable-action";

        public override string TypeName => ElementTypeName;

        protected UmlAddVariableAction() { }

        public UmlAddVariableAction(Project project, string name) : base(project, name) { }

        public UmlAddVariableAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally, so the bounds are never read.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing from elem, so no state of this class comes back from a load.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Broadcast signal action, model-only. It reports its own type name and can be built with a
    /// project, name and id, but asking it for a diagram shape throws NotSupportedException. No
    /// details are written or read.
    /// </summary>
    [Serializable]
    public class UmlBroadcastSignalAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "broadcast-signal-action";

        public override string TypeName => ElementTypeName;

        protected UmlBroadcastSignalAction() { }

        public UmlBroadcastSignalAction(Project project, string name) : base(project, name) { }

        public UmlBroadcastSignalAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The body is a throw expression, so even an empty rectangle triggers the exception.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Call operation action. Its generic argument ConcreteUmlAction meets ModelElement's type
    /// constraint, yet CreateTypedDiagramElement never returns one and throws NotSupportedException
    /// instead.
    /// </summary>
    [Serializable]
    public class UmlCallOperationAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "call-operation-action";

        public override string TypeName => ElementTypeName;

        protected UmlCallOperationAction() { }

        public UmlCallOperationAction(Project project, string name) : base(project, name) { }

        public UmlCallOperationAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The call always ends in NotSupportedException, so no shape comes back under any input.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        /// <summary>
        /// Empty body, so the XML writer receives nothing from this override.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Clear association action (in UML it removes the links of an association for an object), kept
    /// in the model only. Asking it for a shape throws NotSupportedException, and its save and load
    /// overrides do nothing.
    /// </summary>
    [Serializable]
    public class UmlClearAssociationAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "clear-association-action";

        public override string TypeName => ElementTypeName;

        protected UmlClearAssociationAction() { }

        public UmlClearAssociationAction(Project project, string name) : base(project, name) { }

        public UmlClearAssociationAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The declared return type is met only nominally, because the body throws before building
        /// anything.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Clear structural feature action. It is model-only, with the same throwing
    /// CreateTypedDiagramElement and no detail of its own to write or read.
    /// </summary>
    [Serializable]
    public class UmlClearStructuralFeatureAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "clear-structural-feature-action";

        public override string TypeName => ElementTypeName;

        protected UmlClearStructuralFeatureAction() { }

        public UmlClearStructuralFeatureAction(Project project, string name) : base(project, name) { }

        public UmlClearStructuralFeatureAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ends in NotSupportedException before anything is built.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Clear variable action, another model-only action. TypeName is its ElementTypeName constant,
    /// and the shape request throws NotSupportedException.
    /// </summary>
    [Serializable]
    public class UmlClearVariableAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "clear-variable-action";

        public override string TypeName => ElementTypeName;

        protected UmlClearVariableAction() { }

        public UmlClearVariableAction(Project project, string name) : base(project, name) { }

        public UmlClearVariableAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A caller that walks elements to create shapes has to handle this exception or skip this
        /// type.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Create link action. It reports its own type name, has no shape on diagrams because
    /// CreateTypedDiagramElement throws NotSupportedException, and has empty save and load
    /// overrides.
    /// </summary>
    [Serializable]
    public class UmlCreateLinkAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "create-link-action";

        public override string TypeName => ElementTypeName;

        protected UmlCreateLinkAction() { }

        public UmlCreateLinkAction(Project project, string name) : base(project, name) { }

        public UmlCreateLinkAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally; the bounds play no part.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Create link object action, model-only like the create link action above. Its shape type
    /// argument is shared with the other model-only actions and is never instantiated here.
    /// </summary>
    [Serializable]
    public class UmlCreateLinkObjectAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "create-link-object-action";

        public override string TypeName => ElementTypeName;

        protected UmlCreateLinkObjectAction() { }

        public UmlCreateLinkObjectAction(Project project, string name) : base(project, name) { }

        public UmlCreateLinkObjectAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// No shape is built here: the call ends in NotSupportedException for any bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Create object action. Code that places elements on diagrams can't use
    /// CreateTypedDiagramElement here, because it throws NotSupportedException for any bounds.
    /// </summary>
    [Serializable]
    public class UmlCreateObjectAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "create-object-action";

        public override string TypeName => ElementTypeName;

        protected UmlCreateObjectAction() { }

        public UmlCreateObjectAction(Project project, string name) : base(project, name) { }

        public UmlCreateObjectAction(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        /// <summary>
        /// Writes nothing of its own to the XML writer.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Destroy link action, a model-only action. Its SetDetailsFromXElement reads nothing from the
    /// element it is given, and its SaveDetail writes nothing.
    /// </summary>
    [Serializable]
    public class UmlDestroyLinkAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "destroy-link-action";

        public override string TypeName => ElementTypeName;

        protected UmlDestroyLinkAction() { }

        public UmlDestroyLinkAction(Project project, string name) : base(project, name) { }

        public UmlDestroyLinkAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Throws NotSupportedException without looking at the bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Destroy object action, model-only. Its type name comes from ElementTypeName, and any attempt
    /// to create its shape throws NotSupportedException.
    /// </summary>
    [Serializable]
    public class UmlDestroyObjectAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "destroy-object-action";

        public override string TypeName => ElementTypeName;

        protected UmlDestroyObjectAction() { }

        public UmlDestroyObjectAction(Project project, string name) : base(project, name) { }

        public UmlDestroyObjectAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The throw expression satisfies the ConcreteUmlAction return type without creating one.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Opaque action element. Unlike the actions around it, it has a diagram shape:
    /// CreateTypedDiagramElement creates a ConcreteUmlOpaqueAction, the class that follows, at the
    /// given bounds. Neither save nor load handles any detail.
    /// </summary>
    [Serializable]
    public class UmlOpaqueAction : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlOpaqueAction>
    {
        public const string ElementTypeName = "opaque-action";

        public override string TypeName => ElementTypeName;

        protected UmlOpaqueAction() { }

        public UmlOpaqueAction(Project project, string name) : base(project, name) { }

        public UmlOpaqueAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a new shape on each call, placed at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlOpaqueAction CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlOpaqueAction(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an opaque action, with ConcreteEntity's drawing unchanged and an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlOpaqueAction : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlOpaqueAction>
    {
        protected ConcreteUmlOpaqueAction() { }

        public ConcreteUmlOpaqueAction(global::ElleRen.Core.DiagramItems.Uml.UmlOpaqueAction item) : base(item) { }

        /// <summary>
        /// Used by UmlOpaqueAction.CreateTypedDiagramElement with the requested bounds.
        /// </summary>
        public ConcreteUmlOpaqueAction(global::ElleRen.Core.DiagramItems.Uml.UmlOpaqueAction item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Raise exception action, model-only. CreateTypedDiagramElement throws NotSupportedException,
    /// and no detail is saved or read.
    /// </summary>
    [Serializable]
    public class UmlRaiseExceptionAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "raise-exception-action";

        public override string TypeName => ElementTypeName;

        protected UmlRaiseExceptionAction() { }

        public UmlRaiseExceptionAction(Project project, string name) : base(project, name) { }

        public UmlRaiseExceptionAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ends in NotSupportedException whatever the caller passes.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Read extend action, kept in the model only. TypeName reports the constant below verbatim,
    /// and creating a shape throws NotSupportedException.
    /// </summary>
    [Serializable]
    public class UmlReadExtendAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "read-extend-action";

        public override string TypeName => ElementTypeName;

        protected UmlReadExtendAction() { }

        public UmlReadExtendAction(Project project, string name) : base(project, name) { }

        public UmlReadExtendAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally, so nothing is ever drawn for this element through here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Read is classified object action. It is a model-only action with empty details and a
    /// CreateTypedDiagramElement that throws NotSupportedException.
    /// </summary>
    [Serializable]
    public class UmlReadIsClassifiedObjectAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "read-is-classified-object-action";

        public override string TypeName => ElementTypeName;

        protected UmlReadIsClassifiedObjectAction() { }

        public UmlReadIsClassifiedObjectAction(Project project, string name) : base(project, name) { }

        public UmlReadIsClassifiedObjectAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The call always ends in NotSupportedException.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Read link action, model-only. Its parameterless constructor is protected, so outside code
    /// builds one through the constructors that take a project.
    /// </summary>
    [Serializable]
    public class UmlReadLinkAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "read-link-action";

        public override string TypeName => ElementTypeName;

        protected UmlReadLinkAction() { }

        public UmlReadLinkAction(Project project, string name) : base(project, name) { }

        public UmlReadLinkAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are never read, because the body is a single throw.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Read link object end action. It has no diagram shape, since the create call throws
    /// NotSupportedException, and puts no detail of its own into the saved XML.
    /// </summary>
    [Serializable]
    public class UmlReadLinkObjectEndAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "read-link-object-end-action";

        public override string TypeName => ElementTypeName;

        protected UmlReadLinkObjectEndAction() { }

        public UmlReadLinkObjectEndAction(Project project, string name) : base(project, name) { }

        public UmlReadLinkObjectEndAction(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Read link object end qualifier action, model-only like the read link object end action
    /// before it.
    /// </summary>
    [Serializable]
    public class UmlReadLinkObjectEndQualifierAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "read-link-object-end-qualifier-action";

        public override string TypeName => ElementTypeName;

        protected UmlReadLinkObjectEndQualifierAction() { }

        public UmlReadLinkObjectEndQualifierAction(Project project, string name) : base(project, name) { }

        public UmlReadLinkObjectEndQualifierAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// No shape for this element: the call throws NotSupportedException.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Read self action (in UML it outputs the context object), model-only. TypeName is its
    /// constant, its shape request throws NotSupportedException, and save and load do nothing.
    /// </summary>
    [Serializable]
    public class UmlReadSelfAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "read-self-action";

        public override string TypeName => ElementTypeName;

        protected UmlReadSelfAction() { }

        public UmlReadSelfAction(Project project, string name) : base(project, name) { }

        public UmlReadSelfAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Throws before anything is built, for any bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Read structural feature action. The overrides exist because ModelElement declares these
    /// members abstract or virtual; here they yield no shape and no details.
    /// </summary>
    [Serializable]
    public class UmlReadStructuralFeatureAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "read-structural-feature-action";

        public override string TypeName => ElementTypeName;

        protected UmlReadStructuralFeatureAction() { }

        public UmlReadStructuralFeatureAction(Project project, string name) : base(project, name) { }

        public UmlReadStructuralFeatureAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A caller has to expect NotSupportedException here rather than a shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Read variable action, model-only. CreateTypedDiagramElement throws NotSupportedException
    /// without looking at the bounds.
    /// </summary>
    [Serializable]
    public class UmlReadVariableAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "read-variable-action";

        public override string TypeName => ElementTypeName;

        protected UmlReadVariableAction() { }

        public UmlReadVariableAction(Project project, string name) : base(project, name) { }

        public UmlReadVariableAction(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        /// <summary>
        /// Empty, so nothing of this action reaches the XML writer.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Reclassify object action. It reports its own type name, can't produce a diagram shape, and
    /// keeps no details.
    /// </summary>
    [Serializable]
    public class UmlReclassifyObjectAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "reclassify-object-action";

        public override string TypeName => ElementTypeName;

        protected UmlReclassifyObjectAction() { }

        public UmlReclassifyObjectAction(Project project, string name) : base(project, name) { }

        public UmlReclassifyObjectAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally; the ConcreteUmlAction return type is never instantiated.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Reduce action (in UML it combines the values of a collection into one), model-only. Shape
    /// creation throws NotSupportedException.
    /// </summary>
    [Serializable]
    public class UmlReduceAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "reduce-action";

        public override string TypeName => ElementTypeName;

        protected UmlReduceAction() { }

        public UmlReduceAction(Project project, string name) : base(project, name) { }

        public UmlReduceAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ends in NotSupportedException for any input.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Remove structural feature value action, model-only. It is the counterpart of the add
    /// structural feature value action near the top and has the same throwing shape factory.
    /// </summary>
    [Serializable]
    public class UmlRemoveStructuralFeatureValueAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "remove-structural-feature-value-action";

        public override string TypeName => ElementTypeName;

        protected UmlRemoveStructuralFeatureValueAction() { }

        public UmlRemoveStructuralFeatureValueAction(Project project, string name) : base(project, name) { }

        public UmlRemoveStructuralFeatureValueAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are ignored; the call always throws.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Remove variable action, the counterpart of the add variable action, with no shape and empty
    /// save and load.
    /// </summary>
    [Serializable]
    public class UmlRemoveVariableAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "remove-variable-action";

        public override string TypeName => ElementTypeName;

        protected UmlRemoveVariableAction() { }

        public UmlRemoveVariableAction(Project project, string name) : base(project, name) { }

        public UmlRemoveVariableAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Throws instead of returning a shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Reply action, model-only. Its shape type is ConcreteUmlAction, but CreateTypedDiagramElement
    /// throws NotSupportedException rather than creating one.
    /// </summary>
    [Serializable]
    public class UmlReplyAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "reply-action";

        public override string TypeName => ElementTypeName;

        protected UmlReplyAction() { }

        public UmlReplyAction(Project project, string name) : base(project, name) { }

        public UmlReplyAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// No shape is ever returned from here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Send object action. Unlike the send signal action below, which extends UmlSignalSending, it
    /// is a bare model-only element with a throwing shape factory.
    /// </summary>
    [Serializable]
    public class UmlSendObjectAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "send-object-action";

        public override string TypeName => ElementTypeName;

        protected UmlSendObjectAction() { }

        public UmlSendObjectAction(Project project, string name) : base(project, name) { }

        public UmlSendObjectAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally, so the bounds are never read.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>The send signal action that the element tables name: the signal sending of the activity diagrams (saved and drawn as one).</summary>
    [Serializable]
    public class UmlSendSignalAction : global::ElleRen.Core.DiagramItems.UmlObjects.UmlSignalSending
    {
        /// <summary>
        /// The class doesn't override TypeName, so instances report what UmlSignalSending's
        /// TypeName returns. This constant holds the name for code that has no instance.
        /// </summary>
        public const string ElementTypeName = "signal-sending";

        protected UmlSendSignalAction() { }

        public UmlSendSignalAction(Project project, string name) : base(project, name) { }

        public UmlSendSignalAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The signal that the action sends.</summary>
        public UmlSignal Signal { get; set; }
    }

    /// <summary>
    /// Start classifier behavior action, model-only. Its shape type is never created, because
    /// CreateTypedDiagramElement throws NotSupportedException.
    /// </summary>
    [Serializable]
    public class UmlStartClassifierBehaviorAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "start-classifier-behavior-action";

        public override string TypeName => ElementTypeName;

        protected UmlStartClassifierBehaviorAction() { }

        public UmlStartClassifierBehaviorAction(Project project, string name) : base(project, name) { }

        public UmlStartClassifierBehaviorAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ends in NotSupportedException before anything is built.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Start object behavior action, model-only, with the same empty detail handling as the start
    /// classifier behavior action above.
    /// </summary>
    [Serializable]
    public class UmlStartObjectBehaviorAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "start-object-behavior-action";

        public override string TypeName => ElementTypeName;

        protected UmlStartObjectBehaviorAction() { }

        public UmlStartObjectBehaviorAction(Project project, string name) : base(project, name) { }

        public UmlStartObjectBehaviorAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The call always throws, whatever the bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Test identity action, model-only. TypeName returns the ElementTypeName constant verbatim, so
    /// the constant's exact text is what instances report.
    /// </summary>
    [Serializable]
    public class UmlTestIdentityAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "test-identify-action";

        public override string TypeName => ElementTypeName;

        protected UmlTestIdentityAction() { }

        public UmlTestIdentityAction(Project project, string name) : base(project, name) { }

        public UmlTestIdentityAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Throws NotSupportedException; no shape exists for this element here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Unmarshall action. It has no diagram shape, since creating one throws NotSupportedException,
    /// and no saved or loaded detail.
    /// </summary>
    [Serializable]
    public class UmlUnmarshallAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "unmarshall-action";

        public override string TypeName => ElementTypeName;

        protected UmlUnmarshallAction() { }

        public UmlUnmarshallAction(Project project, string name) : base(project, name) { }

        public UmlUnmarshallAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally; the bounds play no part.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Value specification action, model-only. It is a separate type from UmlValueSpecification
    /// further down and has its own type name.
    /// </summary>
    [Serializable]
    public class UmlValueSpecificationAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "value-specification-action";

        public override string TypeName => ElementTypeName;

        protected UmlValueSpecificationAction() { }

        public UmlValueSpecificationAction(Project project, string name) : base(project, name) { }

        public UmlValueSpecificationAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The body is a throw expression, so no ConcreteUmlAction is built.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Write variable action, the last action of this kind in the file. Each of its overrides
    /// either returns the constant, throws NotSupportedException or does nothing.
    /// </summary>
    [Serializable]
    public class UmlWriteVariableAction : ModelElement<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction>
    {
        public const string ElementTypeName = "write-variable-action";

        public override string TypeName => ElementTypeName;

        protected UmlWriteVariableAction() { }

        public UmlWriteVariableAction(Project project, string name) : base(project, name) { }

        public UmlWriteVariableAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Throws for any bounds, as the other model-only actions here do.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Abstraction relation. As an AbstractRelation, its shape is a ConcreteUmlAbstraction built
    /// from the element alone, so the bounds argument goes unused. It saves and reads no details.
    /// </summary>
    [Serializable]
    public class UmlAbstraction : AbstractRelation<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAbstraction>
    {
        public const string ElementTypeName = "abstraction";

        public override string TypeName => ElementTypeName;

        protected UmlAbstraction() { }

        public UmlAbstraction(Project project, string name) : base(project, name) { }

        public UmlAbstraction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The relation shape's constructor takes no bounds, but each call still builds a new
        /// shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAbstraction CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAbstraction(this);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an abstraction. It is a ConcreteRelation with only constructors, so its drawing and
    /// saving are ConcreteRelation's.
    /// </summary>
    [Serializable]
    public class ConcreteUmlAbstraction : ConcreteRelation<global::ElleRen.Core.DiagramItems.Uml.UmlAbstraction>
    {
        protected ConcreteUmlAbstraction() { }

        public ConcreteUmlAbstraction(global::ElleRen.Core.DiagramItems.Uml.UmlAbstraction item) : base(item) { }
    }

    /// <summary>
    /// Activity element with a precondition and a postcondition, both saved as optional child
    /// elements. CreateTypedDiagramElement places a new ConcreteUmlActivity at the given bounds.
    /// </summary>
    [Serializable]
    public class UmlActivity : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity>
    {
        public const string ElementTypeName = "activity";

        public override string TypeName => ElementTypeName;

        protected UmlActivity() { }

        public UmlActivity(Project project, string name) : base(project, name) { }

        public UmlActivity(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>What must hold before the activity starts; shown as «precondition» under its name.</summary>
        public string Precondition { get; set; }

        /// <summary>What holds once the activity ends; shown as «postcondition».</summary>
        public string Postcondition { get; set; }

        /// <summary>The activity's parameter nodes: those it owns (placed on its border).</summary>
        public System.Collections.Generic.IEnumerable<global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivityParameterNode> Parameters =>
            System.Linq.Enumerable.OfType<global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivityParameterNode>(OwnedItems);

        /// <summary>
        /// Each call builds a new shape at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity(this, bounds);

        /// <summary>
        /// Each condition is written only when it has text, so an empty string and null both leave
        /// no element in the XML.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            if (!string.IsNullOrEmpty(Precondition))
                xw.WriteElementString("precondition", Precondition);
            if (!string.IsNullOrEmpty(Postcondition))
                xw.WriteElementString("postcondition", Postcondition);
        }

        /// <summary>
        /// A missing element casts to null, so a condition that was empty or never set comes back
        /// as null, not as the empty string. Example: Precondition "" is skipped on save and reads
        /// back as null.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            Precondition = (string)elem.Element("precondition");
            // Both properties are assigned on every load, so values set before the load are
            // replaced, by null where the element is absent.
            Postcondition = (string)elem.Element("postcondition");
        }
    }

    /// <summary>
    /// Central buffer node element. Its shape, a ConcreteUmlCentralBufferNode, is created at the
    /// given bounds, and it stores no details.
    /// </summary>
    [Serializable]
    public class UmlCentralBufferNode : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCentralBufferNode>
    {
        public const string ElementTypeName = "central-buffer-node";

        public override string TypeName => ElementTypeName;

        protected UmlCentralBufferNode() { }

        public UmlCentralBufferNode(Project project, string name) : base(project, name) { }

        public UmlCentralBufferNode(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new shape for each call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCentralBufferNode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCentralBufferNode(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a central buffer node, relying on ConcreteEntity for everything but its empty
    /// SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlCentralBufferNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlCentralBufferNode>
    {
        protected ConcreteUmlCentralBufferNode() { }

        public ConcreteUmlCentralBufferNode(global::ElleRen.Core.DiagramItems.Uml.UmlCentralBufferNode item) : base(item) { }

        /// <summary>
        /// The overload the element's factory uses, with the requested bounds.
        /// </summary>
        public ConcreteUmlCentralBufferNode(global::ElleRen.Core.DiagramItems.Uml.UmlCentralBufferNode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Choice pseudo state element. It creates a ConcreteUmlChoice at the given bounds and has no
    /// details to save or load.
    /// </summary>
    [Serializable]
    public class UmlChoice : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlChoice>
    {
        public const string ElementTypeName = "choice";

        public override string TypeName => ElementTypeName;

        protected UmlChoice() { }

        public UmlChoice(Project project, string name) : base(project, name) { }

        public UmlChoice(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Repeated calls give separate shape objects for the same choice.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlChoice CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlChoice(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a choice. It overrides only SaveDetails, with an empty body.
    /// </summary>
    [Serializable]
    public class ConcreteUmlChoice : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlChoice>
    {
        protected ConcreteUmlChoice() { }

        public ConcreteUmlChoice(global::ElleRen.Core.DiagramItems.Uml.UmlChoice item) : base(item) { }

        /// <summary>
        /// The bounds go to ConcreteEntity unchanged; no check is made on them here.
        /// </summary>
        public ConcreteUmlChoice(global::ElleRen.Core.DiagramItems.Uml.UmlChoice item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Classifier template parameter. It derives from the non-generic ModelElement and overrides
    /// CreateDiagramElement to return null, so callers get no shape rather than an exception,
    /// unlike the throwing actions above.
    /// </summary>
    [Serializable]
    public class UmlClassifierTemplateParameter : ModelElement
    {
        public const string ElementTypeName = "classifier-template-parameter";

        public override string TypeName => ElementTypeName;

        protected UmlClassifierTemplateParameter() { }

        public UmlClassifierTemplateParameter(Project project, string name) : base(project, name) { }

        public UmlClassifierTemplateParameter(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns null for any bounds, so a caller gets nothing to place and must test for null.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Clause element (of a conditional node, in UML). It is model-only like the template
    /// parameter, with CreateDiagramElement returning null and no details.
    /// </summary>
    [Serializable]
    public class UmlClause : ModelElement
    {
        public const string ElementTypeName = "clause";

        public override string TypeName => ElementTypeName;

        protected UmlClause() { }

        public UmlClause(Project project, string name) : base(project, name) { }

        public UmlClause(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Null again, not an exception; a caller that skips null results handles this type without
        /// a try block.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Collaboration use element. CreateTypedDiagramElement creates a ConcreteUmlCollaborationUse
    /// at the given bounds, and neither save nor load adds detail.
    /// </summary>
    [Serializable]
    public class UmlCollaborationUse : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCollaborationUse>
    {
        public const string ElementTypeName = "collaboration-use";

        public override string TypeName => ElementTypeName;

        protected UmlCollaborationUse() { }

        public UmlCollaborationUse(Project project, string name) : base(project, name) { }

        public UmlCollaborationUse(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds a new shape on every call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCollaborationUse CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCollaborationUse(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a collaboration use, with ConcreteEntity's behaviour and an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlCollaborationUse : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlCollaborationUse>
    {
        protected ConcreteUmlCollaborationUse() { }

        public ConcreteUmlCollaborationUse(global::ElleRen.Core.DiagramItems.Uml.UmlCollaborationUse item) : base(item) { }

        /// <summary>
        /// The overload used with the requested bounds; the one without bounds leaves position and
        /// size to ConcreteEntity.
        /// </summary>
        public ConcreteUmlCollaborationUse(global::ElleRen.Core.DiagramItems.Uml.UmlCollaborationUse item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Communication path relation (between deployment nodes, in UML). Its
    /// ConcreteUmlCommunicationPath shape gets the element but not the bounds, and the empty
    /// overrides keep no details.
    /// </summary>
    [Serializable]
    public class UmlCommunicationPath : AbstractRelation<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCommunicationPath>
    {
        public const string ElementTypeName = "communication-path";

        public override string TypeName => ElementTypeName;

        protected UmlCommunicationPath() { }

        public UmlCommunicationPath(Project project, string name) : base(project, name) { }

        public UmlCommunicationPath(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are not used, because the relation shape's constructor takes the element
        /// only.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCommunicationPath CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCommunicationPath(this);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Relation shape for a communication path, adding nothing to ConcreteRelation but its
    /// constructors.
    /// </summary>
    [Serializable]
    public class ConcreteUmlCommunicationPath : ConcreteRelation<global::ElleRen.Core.DiagramItems.Uml.UmlCommunicationPath>
    {
        protected ConcreteUmlCommunicationPath() { }

        public ConcreteUmlCommunicationPath(global::ElleRen.Core.DiagramItems.Uml.UmlCommunicationPath item) : base(item) { }
    }

    /// <summary>
    /// Shape of the UmlObjects conditional node. Besides an empty SaveDetails, its one change is
    /// the larger default bounds explained in its summary.
    /// </summary>
    [Serializable]
    public class ConcreteUmlConditionalNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlConditionalNode>
    {
        protected ConcreteUmlConditionalNode() { }

        public ConcreteUmlConditionalNode(global::ElleRen.Core.DiagramItems.UmlObjects.UmlConditionalNode item) : base(item) { }

        /// <summary>
        /// Given bounds take the place of the 100 by 120 default.
        /// </summary>
        public ConcreteUmlConditionalNode(global::ElleRen.Core.DiagramItems.UmlObjects.UmlConditionalNode item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>High enough for the three activity regions that its tool nests in it, each at least 40 high.</summary>
        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 100, 120);

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of the UmlObjects connector, a ConcreteEntity whose only override is an empty
    /// SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlConnector : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlConnector>
    {
        protected ConcreteUmlConnector() { }

        public ConcreteUmlConnector(global::ElleRen.Core.DiagramItems.UmlObjects.UmlConnector item) : base(item) { }

        /// <summary>
        /// Bounds pass straight to ConcreteEntity.
        /// </summary>
        public ConcreteUmlConnector(global::ElleRen.Core.DiagramItems.UmlObjects.UmlConnector item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Connector end element. It is a non-generic ModelElement whose CreateDiagramElement returns
    /// null, so it gets no shape of its own, and it keeps no details.
    /// </summary>
    [Serializable]
    public class UmlConnectorEnd : ModelElement
    {
        public const string ElementTypeName = "connector-end";

        public override string TypeName => ElementTypeName;

        protected UmlConnectorEnd() { }

        public UmlConnectorEnd(Project project, string name) : base(project, name) { }

        public UmlConnectorEnd(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns null whatever the bounds.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a UmlObjects constraint. It keeps ConcreteEntity's behaviour and writes nothing in
    /// SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlConstraint>
    {
        protected ConcreteUmlConstraint() { }

        public ConcreteUmlConstraint(global::ElleRen.Core.DiagramItems.UmlObjects.UmlConstraint item) : base(item) { }

        public ConcreteUmlConstraint(global::ElleRen.Core.DiagramItems.UmlObjects.UmlConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Constraint connector relation whose shape is a ConcreteUmlConstraintConnector made from the
    /// element alone. It overrides SaveDetail with an empty body but not SetDetailsFromXElement, so
    /// loading uses the inherited method.
    /// </summary>
    [Serializable]
    public class UmlConstraintConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlConstraintConnector>
    {
        public const string ElementTypeName = "constraint-connector";

        public override string TypeName => ElementTypeName;

        protected UmlConstraintConnector() { }

        public UmlConstraintConnector(Project project, string name) : base(project, name) { }

        public UmlConstraintConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument goes unused; relation shapes take the element only.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlConstraintConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlConstraintConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Relation shape for the constraint connector, with constructors only.
    /// </summary>
    [Serializable]
    public class ConcreteUmlConstraintConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Uml.UmlConstraintConnector>
    {
        protected ConcreteUmlConstraintConnector() { }

        public ConcreteUmlConstraintConnector(global::ElleRen.Core.DiagramItems.Uml.UmlConstraintConnector item) : base(item) { }
    }

    /// <summary>
    /// Shape of a UmlObjects control element, with ConcreteEntity's drawing and an empty
    /// SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlControl : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlControl>
    {
        protected ConcreteUmlControl() { }

        public ConcreteUmlControl(global::ElleRen.Core.DiagramItems.UmlObjects.UmlControl item) : base(item) { }

        public ConcreteUmlControl(global::ElleRen.Core.DiagramItems.UmlObjects.UmlControl item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Relation shape of a UmlObjects control flow that declares nothing beyond its constructors.
    /// </summary>
    [Serializable]
    public class ConcreteUmlControlFlow : ConcreteRelation<global::ElleRen.Core.DiagramItems.UmlObjects.UmlControlFlow>
    {
        protected ConcreteUmlControlFlow() { }

        public ConcreteUmlControlFlow(global::ElleRen.Core.DiagramItems.UmlObjects.UmlControlFlow item) : base(item) { }
    }

    /// <summary>
    /// Data store node element. It creates a ConcreteUmlDataStoreNode at the given bounds and has
    /// empty save and load overrides.
    /// </summary>
    [Serializable]
    public class UmlDataStoreNode : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDataStoreNode>
    {
        public const string ElementTypeName = "data-store-node";

        public override string TypeName => ElementTypeName;

        protected UmlDataStoreNode() { }

        public UmlDataStoreNode(Project project, string name) : base(project, name) { }

        public UmlDataStoreNode(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call gives a new shape, placed at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDataStoreNode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDataStoreNode(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a data store node, adding only an empty SaveDetails to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteUmlDataStoreNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlDataStoreNode>
    {
        protected ConcreteUmlDataStoreNode() { }

        public ConcreteUmlDataStoreNode(global::ElleRen.Core.DiagramItems.Uml.UmlDataStoreNode item) : base(item) { }

        /// <summary>
        /// The overload the element's factory uses with the requested bounds.
        /// </summary>
        public ConcreteUmlDataStoreNode(global::ElleRen.Core.DiagramItems.Uml.UmlDataStoreNode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of the non-generic UmlDataType. The generic UmlDataType&lt;T&gt; is a different type
    /// and is not what this shape takes.
    /// </summary>
    [Serializable]
    public class ConcreteUmlDataType : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlDataType>
    {
        protected ConcreteUmlDataType() { }

        public ConcreteUmlDataType(global::ElleRen.Core.DiagramItems.Uml.UmlDataType item) : base(item) { }

        /// <summary>
        /// Bounds go to ConcreteEntity unchanged.
        /// </summary>
        public ConcreteUmlDataType(global::ElleRen.Core.DiagramItems.Uml.UmlDataType item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Deployment relation (an artifact deployed to a node, in UML). Its shape is a
    /// ConcreteUmlDeployment built from the element only, and no details are kept.
    /// </summary>
    [Serializable]
    public class UmlDeployment : AbstractRelation<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeployment>
    {
        public const string ElementTypeName = "deployment";

        public override string TypeName => ElementTypeName;

        protected UmlDeployment() { }

        public UmlDeployment(Project project, string name) : base(project, name) { }

        public UmlDeployment(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are not used; the shape takes only the relation.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeployment CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeployment(this);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Relation shape of a deployment, with only its constructors.
    /// </summary>
    [Serializable]
    public class ConcreteUmlDeployment : ConcreteRelation<global::ElleRen.Core.DiagramItems.Uml.UmlDeployment>
    {
        protected ConcreteUmlDeployment() { }

        public ConcreteUmlDeployment(global::ElleRen.Core.DiagramItems.Uml.UmlDeployment item) : base(item) { }
    }

    /// <summary>
    /// Deployment specification element, shown through a ConcreteUmlDeploymentSpecification created
    /// at the given bounds. Save and load are empty.
    /// </summary>
    [Serializable]
    public class UmlDeploymentSpecification : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeploymentSpecification>
    {
        public const string ElementTypeName = "deployment-specification";

        public override string TypeName => ElementTypeName;

        protected UmlDeploymentSpecification() { }

        public UmlDeploymentSpecification(Project project, string name) : base(project, name) { }

        public UmlDeploymentSpecification(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new shape for each call, at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeploymentSpecification CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeploymentSpecification(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a deployment specification, ConcreteEntity with an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlDeploymentSpecification : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlDeploymentSpecification>
    {
        protected ConcreteUmlDeploymentSpecification() { }

        public ConcreteUmlDeploymentSpecification(global::ElleRen.Core.DiagramItems.Uml.UmlDeploymentSpecification item) : base(item) { }

        public ConcreteUmlDeploymentSpecification(global::ElleRen.Core.DiagramItems.Uml.UmlDeploymentSpecification item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Device element, a kind of UmlNode. It reports its own type name and creates a
    /// ConcreteUmlDevice at the given bounds, but overrides neither save nor load, so UmlNode's
    /// handling applies.
    /// </summary>
    [Serializable]
    public class UmlDevice : UmlNode<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDevice>
    {
        public const string ElementTypeName = "device";

        public override string TypeName => ElementTypeName;

        protected UmlDevice() { }

        public UmlDevice(Project project, string name) : base(project, name) { }

        public UmlDevice(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds a new device shape on every call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDevice CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDevice(this, bounds);
    }

    /// <summary>
    /// Duration element. Its shape type argument is the IConcreteDiagramElement interface itself,
    /// and CreateTypedDiagramElement throws NotSupportedException, so it has no shape of its own.
    /// </summary>
    [Serializable]
    public class UmlDuration : ModelElement<global::ElleRen.Core.Projecting.IConcreteDiagramElement>
    {
        public const string ElementTypeName = "duration";

        public override string TypeName => ElementTypeName;

        protected UmlDuration() { }

        public UmlDuration(Project project, string name) : base(project, name) { }

        public UmlDuration(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally, so the interface-typed return is never produced.
        /// </summary>
        public override global::ElleRen.Core.Projecting.IConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a UmlObjects duration constraint, with ConcreteEntity's behaviour and an empty
    /// SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlDurationConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlDurationConstraint>
    {
        protected ConcreteUmlDurationConstraint() { }

        public ConcreteUmlDurationConstraint(global::ElleRen.Core.DiagramItems.UmlObjects.UmlDurationConstraint item) : base(item) { }

        /// <summary>
        /// The overload with bounds, which are passed to ConcreteEntity as given.
        /// </summary>
        public ConcreteUmlDurationConstraint(global::ElleRen.Core.DiagramItems.UmlObjects.UmlDurationConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Duration observation element. Its type argument is the ConcreteDiagramElement class rather
    /// than the interface UmlDuration uses, but it too throws NotSupportedException when asked for
    /// a shape.
    /// </summary>
    [Serializable]
    public class UmlDurationObservation : ModelElement<global::ElleRen.Core.Projecting.ConcreteDiagramElement>
    {
        public const string ElementTypeName = "duration-observation";

        public override string TypeName => ElementTypeName;

        protected UmlDurationObservation() { }

        public UmlDurationObservation(Project project, string name) : base(project, name) { }

        public UmlDurationObservation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ends in NotSupportedException for any bounds.
        /// </summary>
        public override global::ElleRen.Core.Projecting.ConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a UmlObjects enumeration that does its own layout, drawing and automatic sizing. It
    /// shows a keyword line, the usual stereotype, name and tagged value header, a separator, then
    /// one line for each enumeration item.
    /// </summary>
    [Serializable]
    public class ConcreteUmlEnumeration : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlEnumeration>
    {
        protected ConcreteUmlEnumeration() { }

        public ConcreteUmlEnumeration(global::ElleRen.Core.DiagramItems.UmlObjects.UmlEnumeration item) : base(item) { }

        public ConcreteUmlEnumeration(global::ElleRen.Core.DiagramItems.UmlObjects.UmlEnumeration item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }

        /// <summary>
        /// The enumeration keyword between guillemets, drawn above the name in the stereotype text
        /// style.
        /// </summary>
        private const string Keyword = "\u00ABenumeration\u00BB";

        /// <summary>The keyword on top, then the stereotypes, the name and the tagged values, as a class lays them out.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // Measures the keyword at the full shape width and hands its height to
            // CalculateStandardTopLayout, so the header layout accounts for the keyword line.
            return CalculateStandardTopLayout(drawer, drawer.MeasureString(Style.StereotypeTextStyle, Keyword, Bounds.Width).Height);
        }

        /// <summary>A box with the keyword and the name, and below a line the items, one a line.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Shadow, background and border are painted in that order, each over the one before,
            // so the border ends up on top.
            drawer.DrawRectangleShadow(Style, Bounds);
            drawer.DrawRectangleBackground(Style, Bounds);
            drawer.DrawRectangleBorder(Style, Bounds);
            // The keyword and the items are placed within this padded inner rectangle; the
            // separator line is not.
            RectangleF inner = GarreTix.Common.Drawing.DrawingUtils.GetInnerBounds(Bounds, Style.Padding);
            // The keyword sits at the inner top, in a rectangle exactly as high as the keyword
            // measures at the inner width.
            drawer.DrawString(Keyword, Style.StereotypeTextStyle, new RectangleF(inner.Left, inner.Top, inner.Width, drawer.MeasureString(Style.StereotypeTextStyle, Keyword, inner.Width).Height));
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
            DrawTaggedValues(drawer, param);
            // The separator runs edge to edge across the shape at afterNameLineY and ignores the
            // padding.
            drawer.DrawLine(Style, new PointF(Bounds.Left, afterNameLineY), new PointF(Bounds.Right, afterNameLineY));
            // Items start one top padding below the separator.
            float y = afterNameLineY + Style.Padding.Top;
            foreach (var item in ModelElement.EnumerationItems)
            {
                SizeF size = drawer.MeasureString(Style.TextStyle, item.Name, inner.Width);
                // Items are drawn while they fit. The first item whose bottom would pass
                // Bounds.Bottom ends the loop, so it and every later item are left out, not
                // clipped. Example: y 180, height 25 and bottom 200 give 205 > 200, so drawing
                // stops there.
                if (y + size.Height > Bounds.Bottom) break;
                drawer.DrawString(item.Name, Style.TextStyle, new RectangleF(inner.Left, y, inner.Width, size.Height));
                y += size.Height;
            }
        }

        /// <summary>The size that shows the keyword, the name and every item.</summary>
        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested, int maxWidth)
        {
            // Width starts at 60. Height starts from the standard layout measured in a box 1000
            // high and maxWidth wide (350 when maxWidth is 0), plus the vertical padding.
            float width = 60, height = GetHeightOfStandardLayout(drawer, new RectangleF(Location, new SizeF(maxWidth == 0 ? 350 : maxWidth, 1000))) + Style.Padding.Vertical;
            // The keyword, the displayed name and every item name all count towards the width.
            foreach (string text in new[] { Keyword, GetDisplayedName() }.Concat(ModelElement.EnumerationItems.Select(x => x.Name)))
            {
                SizeF size = drawer.MeasureString(Style.TextStyle, text, maxWidth == 0 ? 350 : maxWidth);
                // Each text needs its width plus the horizontal padding plus 5. Example: 4 padding
                // on each side and a widest text of 121 give 121 + 8 + 5 = 134, which beats the 60
                // minimum.
                width = Math.Max(width, size.Width + Style.Padding.Horizontal + 5);
                // The heights of the keyword and the items are added; the displayed name adds
                // width only.
                if (text != GetDisplayedName()) height += size.Height;
            }
            // Both dimensions are rounded up to whole units, and the current location is kept.
            return new RectangleF(Location, new SizeF((float)Math.Ceiling(width), (float)Math.Ceiling(height)));
        }
    }

    /// <summary>
    /// Relation shape of a UmlObjects exception handler that declares only its constructors.
    /// </summary>
    [Serializable]
    public class ConcreteUmlExceptionHandler : ConcreteRelation<global::ElleRen.Core.DiagramItems.UmlObjects.UmlExceptionHandler>
    {
        protected ConcreteUmlExceptionHandler() { }

        public ConcreteUmlExceptionHandler(global::ElleRen.Core.DiagramItems.UmlObjects.UmlExceptionHandler item) : base(item) { }
    }

    /// <summary>
    /// Execution environment element, a plain ModelElement here rather than a UmlNode like
    /// UmlDevice. It creates a ConcreteUmlExecutionEnvironment at the given bounds and stores no
    /// details.
    /// </summary>
    [Serializable]
    public class UmlExecutionEnvironment : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExecutionEnvironment>
    {
        public const string ElementTypeName = "execution-environment";

        public override string TypeName => ElementTypeName;

        protected UmlExecutionEnvironment() { }

        public UmlExecutionEnvironment(Project project, string name) : base(project, name) { }

        public UmlExecutionEnvironment(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call gives a new shape at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExecutionEnvironment CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExecutionEnvironment(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an execution environment, ConcreteEntity plus an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlExecutionEnvironment : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlExecutionEnvironment>
    {
        protected ConcreteUmlExecutionEnvironment() { }

        public ConcreteUmlExecutionEnvironment(global::ElleRen.Core.DiagramItems.Uml.UmlExecutionEnvironment item) : base(item) { }

        public ConcreteUmlExecutionEnvironment(global::ElleRen.Core.DiagramItems.Uml.UmlExecutionEnvironment item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of a UmlObjects expansion node, with no drawing of its own and an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlExpansionNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionNode>
    {
        protected ConcreteUmlExpansionNode() { }

        public ConcreteUmlExpansionNode(global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionNode item) : base(item) { }

        public ConcreteUmlExpansionNode(global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionNode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of a UmlObjects expansion region. Unlike the conditional and loop node shapes, it
    /// keeps ConcreteEntity's default bounds.
    /// </summary>
    [Serializable]
    public class ConcreteUmlExpansionRegion : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionRegion>
    {
        protected ConcreteUmlExpansionRegion() { }

        public ConcreteUmlExpansionRegion(global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionRegion item) : base(item) { }

        public ConcreteUmlExpansionRegion(global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionRegion item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Extension point element (of a use case, in UML). Like UmlDuration, it names
    /// IConcreteDiagramElement as its shape type and throws NotSupportedException when asked for
    /// one.
    /// </summary>
    [Serializable]
    public class UmlExtensionPoint : ModelElement<global::ElleRen.Core.Projecting.IConcreteDiagramElement>
    {
        public const string ElementTypeName = "extension-point";

        public override string TypeName => ElementTypeName;

        protected UmlExtensionPoint() { }

        public UmlExtensionPoint(Project project, string name) : base(project, name) { }

        public UmlExtensionPoint(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally; the bounds are never read.
        /// </summary>
        public override global::ElleRen.Core.Projecting.IConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a UmlObjects fork or join that overrides Draw as a whole, so no name or other text
    /// is drawn, whatever the element holds.
    /// </summary>
    [Serializable]
    public class ConcreteUmlForkJoin : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlForkJoin>
    {
        protected ConcreteUmlForkJoin() { }

        public ConcreteUmlForkJoin(global::ElleRen.Core.DiagramItems.UmlObjects.UmlForkJoin item) : base(item) { }

        public ConcreteUmlForkJoin(global::ElleRen.Core.DiagramItems.UmlObjects.UmlForkJoin item, RectangleF bounds) : base(item, bounds) { }

        // 020's fork/join: a solid bar in the border colour, no text or separate background.
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Selection and hover outlines go on the bounds rectangle first, and both can show at
            // once.
            if (param.IsSelected)
                drawer.DrawRectangle(drawer.SelectionPen, Bounds);
            if (param.IsHover)
                drawer.DrawRectangle(drawer.HoverPen, Bounds);
            // Then the shadow, then the fill, so the bar lies over its shadow.
            drawer.DrawRectangleShadow(this, Style, Bounds);
            // The brush takes the style's border colour, and the using statement disposes it right
            // after the one fill.
            using (var brush = new SolidBrush(Style.Border.BorderColor))
                drawer.FillRectangle(brush, Bounds);
        }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Fork pseudo state of state machines, a type apart from the fork/join shape above. It creates
    /// a ConcreteUmlForkState at the given bounds and stores no details.
    /// </summary>
    [Serializable]
    public class UmlForkState : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlForkState>
    {
        public const string ElementTypeName = "fork-state";

        public override string TypeName => ElementTypeName;

        protected UmlForkState() { }

        public UmlForkState(Project project, string name) : base(project, name) { }

        public UmlForkState(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds a new shape on every call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlForkState CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlForkState(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a fork state. It overrides no drawing, so the bar look of the fork/join shape
    /// doesn't apply to it.
    /// </summary>
    [Serializable]
    public class ConcreteUmlForkState : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlForkState>
    {
        protected ConcreteUmlForkState() { }

        public ConcreteUmlForkState(global::ElleRen.Core.DiagramItems.Uml.UmlForkState item) : base(item) { }

        public ConcreteUmlForkState(global::ElleRen.Core.DiagramItems.Uml.UmlForkState item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of a UmlObjects frame, with an empty SaveDetails and nothing else overridden.
    /// </summary>
    [Serializable]
    public class ConcreteUmlFrame : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>
    {
        protected ConcreteUmlFrame() { }

        public ConcreteUmlFrame(global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame item) : base(item) { }

        public ConcreteUmlFrame(global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Function behavior element. It creates a ConcreteUmlFunctionBehavior at the given bounds, and
    /// its save and load overrides are empty.
    /// </summary>
    [Serializable]
    public class UmlFunctionBehavior : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFunctionBehavior>
    {
        public const string ElementTypeName = "function-behavior";

        public override string TypeName => ElementTypeName;

        protected UmlFunctionBehavior() { }

        public UmlFunctionBehavior(Project project, string name) : base(project, name) { }

        public UmlFunctionBehavior(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Repeated calls give separate shapes for the same behavior.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFunctionBehavior CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFunctionBehavior(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a function behavior, ConcreteEntity with an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlFunctionBehavior : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlFunctionBehavior>
    {
        protected ConcreteUmlFunctionBehavior() { }

        public ConcreteUmlFunctionBehavior(global::ElleRen.Core.DiagramItems.Uml.UmlFunctionBehavior item) : base(item) { }

        public ConcreteUmlFunctionBehavior(global::ElleRen.Core.DiagramItems.Uml.UmlFunctionBehavior item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of a UmlObjects gate, keeping ConcreteEntity's behaviour and writing no details.
    /// </summary>
    [Serializable]
    public class ConcreteUmlGate : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlGate>
    {
        protected ConcreteUmlGate() { }

        public ConcreteUmlGate(global::ElleRen.Core.DiagramItems.UmlObjects.UmlGate item) : base(item) { }

        public ConcreteUmlGate(global::ElleRen.Core.DiagramItems.UmlObjects.UmlGate item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Generalization group element. It is a non-generic ModelElement with no shape, since
    /// CreateDiagramElement returns null, and it has no details.
    /// </summary>
    [Serializable]
    public class UmlGeneralizationGroup : ModelElement
    {
        public const string ElementTypeName = "generalization-group";

        public override string TypeName => ElementTypeName;

        protected UmlGeneralizationGroup() { }

        public UmlGeneralizationGroup(Project project, string name) : base(project, name) { }

        public UmlGeneralizationGroup(Project project, string name, string id) : base(project, name, id) { }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// History pseudo state with a HistoryType. The type is saved through ElementDetails as a
    /// "type" value under "history" and read back with the current value as fallback. Its shape is
    /// a ConcreteUmlHistory at the given bounds.
    /// </summary>
    [Serializable]
    public class UmlHistory : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlHistory>
    {
        public const string ElementTypeName = "history";

        public override string TypeName => ElementTypeName;

        protected UmlHistory() { }

        public UmlHistory(Project project, string name) : base(project, name) { }

        public UmlHistory(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Sets the history type after the base constructor has run; the other constructors leave
        /// HistoryType at its default.
        /// </summary>
        public UmlHistory(Project project, UmlHistoryType historyType, string name, string id) : base(project, name, id)
        {
            HistoryType = historyType;
        }

        /// <summary>Shallow or deep history.</summary>
        public UmlHistoryType HistoryType { get; set; }

        /// <summary>
        /// A new shape for each call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlHistory CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlHistory(this, bounds);

        /// <summary>Writes whether the history is shallow or deep.</summary>
        public override void SaveDetail(XmlTextWriter xw) => ElementDetails.Save(xw, "history", ("type", HistoryType));

        /// <summary>Reads what SaveDetail wrote; a file without it keeps the default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The names "history" and "type" must match those SaveDetail writes, or a saved
            // history type isn't found on load.
            HistoryType = Parsers.ParseEnum(ElementDetails.Get(elem, "history", "type"), HistoryType);
        }
    }

    /// <summary>
    /// Shape of a history state. It doesn't read HistoryType itself, because nothing but an empty
    /// SaveDetails is overridden.
    /// </summary>
    [Serializable]
    public class ConcreteUmlHistory : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlHistory>
    {
        protected ConcreteUmlHistory() { }

        public ConcreteUmlHistory(global::ElleRen.Core.DiagramItems.Uml.UmlHistory item) : base(item) { }

        public ConcreteUmlHistory(global::ElleRen.Core.DiagramItems.Uml.UmlHistory item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Information flow relation whose shape is built from the element alone. SaveDetail is empty,
    /// and with no load override the inherited one applies.
    /// </summary>
    [Serializable]
    public class UmlInformationFlow : AbstractRelation<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationFlow>
    {
        public const string ElementTypeName = "information-flow";

        public override string TypeName => ElementTypeName;

        protected UmlInformationFlow() { }

        public UmlInformationFlow(Project project, string name) : base(project, name) { }

        public UmlInformationFlow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are not passed on; the relation shape takes only the element.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationFlow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationFlow(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Relation shape for an information flow, with constructors only.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInformationFlow : ConcreteRelation<global::ElleRen.Core.DiagramItems.Uml.UmlInformationFlow>
    {
        protected ConcreteUmlInformationFlow() { }

        public ConcreteUmlInformationFlow(global::ElleRen.Core.DiagramItems.Uml.UmlInformationFlow item) : base(item) { }
    }

    /// <summary>
    /// Information item element, put on diagrams as a ConcreteUmlInformationItem at the given
    /// bounds. No details are saved or loaded.
    /// </summary>
    [Serializable]
    public class UmlInformationItem : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationItem>
    {
        public const string ElementTypeName = "information-item";

        public override string TypeName => ElementTypeName;

        protected UmlInformationItem() { }

        public UmlInformationItem(Project project, string name) : base(project, name) { }

        public UmlInformationItem(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call builds a new shape at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationItem CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationItem(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an information item, ConcreteEntity plus an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInformationItem : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlInformationItem>
    {
        protected ConcreteUmlInformationItem() { }

        public ConcreteUmlInformationItem(global::ElleRen.Core.DiagramItems.Uml.UmlInformationItem item) : base(item) { }

        public ConcreteUmlInformationItem(global::ElleRen.Core.DiagramItems.Uml.UmlInformationItem item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of a UmlObjects initial node, with no drawing or layout overrides and an empty
    /// SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInitialNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlInitialNode>
    {
        protected ConcreteUmlInitialNode() { }

        public ConcreteUmlInitialNode(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInitialNode item) : base(item) { }

        public ConcreteUmlInitialNode(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInitialNode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Input pin element. It creates a ConcreteUmlInputPin at the given bounds and keeps no
    /// details.
    /// </summary>
    [Serializable]
    public class UmlInputPin : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInputPin>
    {
        public const string ElementTypeName = "input-pin";

        public override string TypeName => ElementTypeName;

        protected UmlInputPin() { }

        public UmlInputPin(Project project, string name) : base(project, name) { }

        public UmlInputPin(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds a new pin shape on every call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInputPin CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInputPin(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an input pin, with ConcreteEntity's behaviour and an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInputPin : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlInputPin>
    {
        protected ConcreteUmlInputPin() { }

        public ConcreteUmlInputPin(global::ElleRen.Core.DiagramItems.Uml.UmlInputPin item) : base(item) { }

        public ConcreteUmlInputPin(global::ElleRen.Core.DiagramItems.Uml.UmlInputPin item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>The instance specification that XMI names: the object of the object diagrams (saved and drawn as one).</summary>
    [Serializable]
    public class UmlInstanceSpecification : global::ElleRen.Core.DiagramItems.UmlObjects.UmlObject
    {
        /// <summary>
        /// There is no TypeName override, so instances report UmlObject's TypeName. This constant
        /// holds the name for code that has no instance.
        /// </summary>
        public const string ElementTypeName = "object";

        protected UmlInstanceSpecification() { }

        public UmlInstanceSpecification(Project project, string name) : base(project, name) { }

        public UmlInstanceSpecification(Project project, string name, string id) : base(project, name, id) { }
    }

    /// <summary>
    /// Shape of a UmlObjects interaction, keeping ConcreteEntity's behaviour with an empty
    /// SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInteraction : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteraction>
    {
        protected ConcreteUmlInteraction() { }

        public ConcreteUmlInteraction(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteraction item) : base(item) { }

        public ConcreteUmlInteraction(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteraction item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of an interaction operand, with nothing overridden but an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInteractionOperand : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionOperand>
    {
        protected ConcreteUmlInteractionOperand() { }

        public ConcreteUmlInteractionOperand(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionOperand item) : base(item) { }

        public ConcreteUmlInteractionOperand(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionOperand item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of an interaction use, ConcreteEntity with an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInteractionUse : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionUse>
    {
        protected ConcreteUmlInteractionUse() { }

        public ConcreteUmlInteractionUse(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionUse item) : base(item) { }

        public ConcreteUmlInteractionUse(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionUse item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Interface classifier element. It creates a ConcreteUmlInterfaceClassifier at the given
    /// bounds and stores no details.
    /// </summary>
    [Serializable]
    public class UmlInterfaceClassifier : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInterfaceClassifier>
    {
        public const string ElementTypeName = "uml-interface-classifier";

        public override string TypeName => ElementTypeName;

        protected UmlInterfaceClassifier() { }

        public UmlInterfaceClassifier(Project project, string name) : base(project, name) { }

        public UmlInterfaceClassifier(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new shape on each call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInterfaceClassifier CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInterfaceClassifier(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of the interface classifier, with ConcreteEntity's drawing and an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInterfaceClassifier : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlInterfaceClassifier>
    {
        protected ConcreteUmlInterfaceClassifier() { }

        public ConcreteUmlInterfaceClassifier(global::ElleRen.Core.DiagramItems.Uml.UmlInterfaceClassifier item) : base(item) { }

        public ConcreteUmlInterfaceClassifier(global::ElleRen.Core.DiagramItems.Uml.UmlInterfaceClassifier item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of a UmlObjects interruptible activity region, adding nothing to ConcreteEntity but an
    /// empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInterruptibleActivityRegion : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterruptibleActivityRegion>
    {
        protected ConcreteUmlInterruptibleActivityRegion() { }

        public ConcreteUmlInterruptibleActivityRegion(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterruptibleActivityRegion item) : base(item) { }

        public ConcreteUmlInterruptibleActivityRegion(global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterruptibleActivityRegion item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Join element with its own shape, a ConcreteUmlJoin created at the given bounds. It is a type
    /// apart from both the fork/join shape and UmlJoinState below.
    /// </summary>
    [Serializable]
    public class UmlJoin : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoin>
    {
        public const string ElementTypeName = "join";

        public override string TypeName => ElementTypeName;

        protected UmlJoin() { }

        public UmlJoin(Project project, string name) : base(project, name) { }

        public UmlJoin(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Repeated calls give separate join shapes, each at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoin CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoin(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a join. Unlike the fork/join shape, it keeps the inherited Draw.
    /// </summary>
    [Serializable]
    public class ConcreteUmlJoin : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlJoin>
    {
        protected ConcreteUmlJoin() { }

        public ConcreteUmlJoin(global::ElleRen.Core.DiagramItems.Uml.UmlJoin item) : base(item) { }

        public ConcreteUmlJoin(global::ElleRen.Core.DiagramItems.Uml.UmlJoin item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Join pseudo state of state machines, the counterpart of UmlForkState. It creates a
    /// ConcreteUmlJoinState at the given bounds and has no details.
    /// </summary>
    [Serializable]
    public class UmlJoinState : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoinState>
    {
        public const string ElementTypeName = "join-state";

        public override string TypeName => ElementTypeName;

        protected UmlJoinState() { }

        public UmlJoinState(Project project, string name) : base(project, name) { }

        public UmlJoinState(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call builds a new shape at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoinState CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoinState(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a join state, ConcreteEntity plus an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlJoinState : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlJoinState>
    {
        protected ConcreteUmlJoinState() { }

        public ConcreteUmlJoinState(global::ElleRen.Core.DiagramItems.Uml.UmlJoinState item) : base(item) { }

        public ConcreteUmlJoinState(global::ElleRen.Core.DiagramItems.Uml.UmlJoinState item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of a UmlJunction, overriding only SaveDetails, with an empty body.
    /// </summary>
    [Serializable]
    public class ConcreteUmlJunction : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlJunction>
    {
        protected ConcreteUmlJunction() { }

        public ConcreteUmlJunction(global::ElleRen.Core.DiagramItems.Uml.UmlJunction item) : base(item) { }

        public ConcreteUmlJunction(global::ElleRen.Core.DiagramItems.Uml.UmlJunction item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Loop node element. Its shape, a ConcreteUmlLoopNode, is created at the given bounds, and the
    /// element itself stores no details.
    /// </summary>
    [Serializable]
    public class UmlLoopNode : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLoopNode>
    {
        public const string ElementTypeName = "loop-node";

        public override string TypeName => ElementTypeName;

        protected UmlLoopNode() { }

        public UmlLoopNode(Project project, string name) : base(project, name) { }

        public UmlLoopNode(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Given bounds here take the place of the shape's 100 by 120 default.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLoopNode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLoopNode(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a loop node. Apart from the default bounds its summary explains, it adds only an
    /// empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlLoopNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlLoopNode>
    {
        protected ConcreteUmlLoopNode() { }

        public ConcreteUmlLoopNode(global::ElleRen.Core.DiagramItems.Uml.UmlLoopNode item) : base(item) { }

        public ConcreteUmlLoopNode(global::ElleRen.Core.DiagramItems.Uml.UmlLoopNode item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>High enough for the three activity regions that its tool nests in it, each at least 40 high.</summary>
        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 100, 120);

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Manifestation relation (an artifact manifesting an element, in UML). The
    /// ConcreteUmlManifestation shape gets the element only, and the empty overrides keep no
    /// details.
    /// </summary>
    [Serializable]
    public class UmlManifestation : AbstractRelation<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlManifestation>
    {
        public const string ElementTypeName = "manifestation";

        public override string TypeName => ElementTypeName;

        protected UmlManifestation() { }

        public UmlManifestation(Project project, string name) : base(project, name) { }

        public UmlManifestation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument goes unused, as for the other relation shapes here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlManifestation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlManifestation(this);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Relation shape of a manifestation, with constructors only.
    /// </summary>
    [Serializable]
    public class ConcreteUmlManifestation : ConcreteRelation<global::ElleRen.Core.DiagramItems.Uml.UmlManifestation>
    {
        protected ConcreteUmlManifestation() { }

        public ConcreteUmlManifestation(global::ElleRen.Core.DiagramItems.Uml.UmlManifestation item) : base(item) { }
    }

    /// <summary>
    /// Shape of a UmlMerge, with ConcreteEntity's behaviour and an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlMerge : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlMerge>
    {
        protected ConcreteUmlMerge() { }

        public ConcreteUmlMerge(global::ElleRen.Core.DiagramItems.Uml.UmlMerge item) : base(item) { }

        public ConcreteUmlMerge(global::ElleRen.Core.DiagramItems.Uml.UmlMerge item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model element. It creates a ConcreteUmlModel at the given bounds and has empty save and load
    /// overrides.
    /// </summary>
    [Serializable]
    public class UmlModel : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlModel>
    {
        public const string ElementTypeName = "model";

        public override string TypeName => ElementTypeName;

        protected UmlModel() { }

        public UmlModel(Project project, string name) : base(project, name) { }

        public UmlModel(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds a new shape on every call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlModel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlModel(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a model, ConcreteEntity with an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlModel : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlModel>
    {
        protected ConcreteUmlModel() { }

        public ConcreteUmlModel(global::ElleRen.Core.DiagramItems.Uml.UmlModel item) : base(item) { }

        public ConcreteUmlModel(global::ElleRen.Core.DiagramItems.Uml.UmlModel item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Shape of an n-ary association. It draws a diamond itself and gives border points on that
    /// same diamond.
    /// </summary>
    [Serializable]
    public class ConcreteUmlNaryAssociation : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlNaryAssociation>
    {
        protected ConcreteUmlNaryAssociation() { }

        public ConcreteUmlNaryAssociation(global::ElleRen.Core.DiagramItems.Uml.UmlNaryAssociation item) : base(item) { }

        public ConcreteUmlNaryAssociation(global::ElleRen.Core.DiagramItems.Uml.UmlNaryAssociation item, RectangleF bounds) : base(item, bounds) { }

        // 020's n-ary association: a diamond through the midpoints of the four sides, clockwise from the top.
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The path is built anew on each draw from the current Bounds. Example: x 10, y 20, 40
            // wide and 30 high give the corners (30,20), (50,35), (30,50) and (10,35).
            var borderPath = new System.Drawing.Drawing2D.GraphicsPath();
            borderPath.AddPolygon(new[] { new PointF(Bounds.X + Bounds.Width / 2, Bounds.Y), new PointF(Bounds.Right, Bounds.Y + Bounds.Height / 2),
                new PointF(Bounds.X + Bounds.Width / 2, Bounds.Bottom), new PointF(Bounds.X, Bounds.Y + Bounds.Height / 2) });
            // Selection and hover are traced along the diamond, not around the bounding rectangle.
            if (param.IsSelected)
                drawer.DrawPath(drawer.SelectionPen, borderPath);
            if (param.IsHover)
                drawer.DrawPath(drawer.HoverPen, borderPath);
            // Shadow, background and border follow in that order, so the border is painted last.
            drawer.DrawPathShadow(Style, borderPath, Bounds);
            drawer.DrawPathBackground(Style, borderPath, Bounds);
            drawer.DrawPathBorder(Style, borderPath, Bounds);
        }

        // a point on the diamond's border, as Core's other diamonds find it
        public override Point GetPointOnBorder(double perimeterPosition) => PathUtils.GetPointOnDiamond(Bounds, perimeterPosition);

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Relation shape of a UmlObjects object flow, with constructors only, as for the control flow
    /// shape.
    /// </summary>
    [Serializable]
    public class ConcreteUmlObjectFlow : ConcreteRelation<global::ElleRen.Core.DiagramItems.UmlObjects.UmlObjectFlow>
    {
        protected ConcreteUmlObjectFlow() { }

        public ConcreteUmlObjectFlow(global::ElleRen.Core.DiagramItems.UmlObjects.UmlObjectFlow item) : base(item) { }
    }

    /// <summary>
    /// Shape of a UmlOutputPin, with an empty SaveDetails and nothing else overridden.
    /// </summary>
    [Serializable]
    public class ConcreteUmlOutputPin : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlOutputPin>
    {
        protected ConcreteUmlOutputPin() { }

        public ConcreteUmlOutputPin(global::ElleRen.Core.DiagramItems.Uml.UmlOutputPin item) : base(item) { }

        public ConcreteUmlOutputPin(global::ElleRen.Core.DiagramItems.Uml.UmlOutputPin item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Parameter element with no diagram form. Its shape type is IConcreteDiagramElement,
    /// CreateTypedDiagramElement throws NotSupportedException, and no details are saved or read.
    /// </summary>
    [Serializable]
    public class UmlParameter : ModelElement<global::ElleRen.Core.Projecting.IConcreteDiagramElement>
    {
        public const string ElementTypeName = "parameter";

        public override string TypeName => ElementTypeName;

        protected UmlParameter() { }

        public UmlParameter(Project project, string name) : base(project, name) { }

        public UmlParameter(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally, so the bounds are never read.
        /// </summary>
        public override global::ElleRen.Core.Projecting.IConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of the UmlProperty declared next, with ConcreteEntity's behaviour and an empty
    /// SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlProperty : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlProperty>
    {
        protected ConcreteUmlProperty() { }

        public ConcreteUmlProperty(global::ElleRen.Core.DiagramItems.Uml.UmlProperty item) : base(item) { }

        public ConcreteUmlProperty(global::ElleRen.Core.DiagramItems.Uml.UmlProperty item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Property element built on the generic UmlObjects.UmlProperty&lt;T&gt;. It adds a copying
    /// constructor, parses new properties from their notation, and hands saving and loading to the
    /// base's SaveUmlPropertyDetail and LoadUmlPropertyFromXElement.
    /// </summary>
    [Serializable]
    public class UmlProperty : global::ElleRen.Core.DiagramItems.UmlObjects.UmlProperty<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlProperty>
    {
        public const string ElementTypeName = "property";

        public override string TypeName => ElementTypeName;

        protected UmlProperty() { }

        public UmlProperty(Project project, string name) : base(project, name) { }

        public UmlProperty(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>A property with the values of the given one (an attribute's copy) and an identity of its own.</summary>
        public UmlProperty(UmlProperty property) : base(property?.Project, property?.Name)
        {
            // With no source, the base constructor got a null project and a null name, and nothing
            // further is set.
            if (property == null)
                return;
            // CopyPropertiesTo runs first, and the assignments after it then set each listed
            // member from the source.
            property.CopyPropertiesTo(this, false);
            Visibility = property.Visibility;
            IsStatic = property.IsStatic;
            Type = property.Type;
            DefaultValue = property.DefaultValue;
            Multiplicity = property.Multiplicity;
            Ordering = property.Ordering;
            Uniqueness = property.Uniqueness;
            IsReadOnly = property.IsReadOnly;
            IsDerived = property.IsDerived;
            IsDerivedUnion = property.IsDerivedUnion;
            IsID = property.IsID;
            AggregationKind = property.AggregationKind;
            Constraint = property.Constraint;
        }

        /// <summary>
        /// A new ConcreteUmlProperty at the given bounds on each call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlProperty CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlProperty(this, bounds);

        /// <summary>A new property parsed from its notation (name : Type [multiplicity] = default).</summary>
        public override ISyntacticItem GetNewItem(Project project, string definition)
        {
            // ParsePartIn gets a new property with an empty name plus the definition text. Its
            // result is cast to ISyntacticItem, which throws InvalidCastException if that object
            // doesn't implement the interface.
            return (ISyntacticItem)ParsePartIn(project, new UmlProperty(project, ""), definition);
        }

        /// <summary>
        /// Saving and loading delegate to the base helpers, so this class writes exactly what
        /// SaveUmlPropertyDetail writes.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) => SaveUmlPropertyDetail(xw);

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) => LoadUmlPropertyFromXElement(reader, elem);
    }

    /// <summary>
    /// Protocol state machine element without a diagram shape. CreateTypedDiagramElement throws
    /// NotSupportedException, and save and load do nothing.
    /// </summary>
    [Serializable]
    public class UmlProtocolStateMachine : ModelElement<global::ElleRen.Core.Projecting.IConcreteDiagramElement>
    {
        public const string ElementTypeName = "protocol-state-machine";

        public override string TypeName => ElementTypeName;

        protected UmlProtocolStateMachine() { }

        public UmlProtocolStateMachine(Project project, string name) : base(project, name) { }

        public UmlProtocolStateMachine(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ends in NotSupportedException for any bounds.
        /// </summary>
        public override global::ElleRen.Core.Projecting.IConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a UmlReception, with nothing but an empty SaveDetails overridden.
    /// </summary>
    [Serializable]
    public class ConcreteUmlReception : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlReception>
    {
        protected ConcreteUmlReception() { }

        public ConcreteUmlReception(global::ElleRen.Core.DiagramItems.Uml.UmlReception item) : base(item) { }

        public ConcreteUmlReception(global::ElleRen.Core.DiagramItems.Uml.UmlReception item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Representation element. It creates a ConcreteUmlRepresentation at the given bounds and
    /// stores no details.
    /// </summary>
    [Serializable]
    public class UmlRepresentation : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRepresentation>
    {
        public const string ElementTypeName = "representation";

        public override string TypeName => ElementTypeName;

        protected UmlRepresentation() { }

        public UmlRepresentation(Project project, string name) : base(project, name) { }

        public UmlRepresentation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call builds a new shape at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRepresentation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRepresentation(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a representation, ConcreteEntity with an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlRepresentation : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlRepresentation>
    {
        protected ConcreteUmlRepresentation() { }

        public ConcreteUmlRepresentation(global::ElleRen.Core.DiagramItems.Uml.UmlRepresentation item) : base(item) { }

        public ConcreteUmlRepresentation(global::ElleRen.Core.DiagramItems.Uml.UmlRepresentation item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Required interface connector relation whose shape type is declared in UmlObjects. The shape
    /// is built from the element alone, SaveDetail is empty, and loading is inherited.
    /// </summary>
    [Serializable]
    public class UmlRequiredInterfaceConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlRequiredInterfaceConnector>
    {
        public const string ElementTypeName = "uml-required-interface-connector";

        public override string TypeName => ElementTypeName;

        protected UmlRequiredInterfaceConnector() { }

        public UmlRequiredInterfaceConnector(Project project, string name) : base(project, name) { }

        public UmlRequiredInterfaceConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are not used; the shape's constructor takes only the relation.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlRequiredInterfaceConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlRequiredInterfaceConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Role binding relation. Its ConcreteUmlRoleBinding shape takes only the element, SaveDetail
    /// writes nothing, and loading is left to the inherited method.
    /// </summary>
    [Serializable]
    public class UmlRoleBinding : AbstractRelation<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRoleBinding>
    {
        public const string ElementTypeName = "role-binding";

        public override string TypeName => ElementTypeName;

        protected UmlRoleBinding() { }

        public UmlRoleBinding(Project project, string name) : base(project, name) { }

        public UmlRoleBinding(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument goes unused for this relation shape too.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRoleBinding CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRoleBinding(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Relation shape of a role binding, with constructors only.
    /// </summary>
    [Serializable]
    public class ConcreteUmlRoleBinding : ConcreteRelation<global::ElleRen.Core.DiagramItems.Uml.UmlRoleBinding>
    {
        protected ConcreteUmlRoleBinding() { }

        public ConcreteUmlRoleBinding(global::ElleRen.Core.DiagramItems.Uml.UmlRoleBinding item) : base(item) { }
    }

    /// <summary>
    /// Shape of a UmlSignal, the type of the Signal property of the send signal action above. It
    /// overrides only SaveDetails, with an empty body.
    /// </summary>
    [Serializable]
    public class ConcreteUmlSignal : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlSignal>
    {
        protected ConcreteUmlSignal() { }

        public ConcreteUmlSignal(global::ElleRen.Core.DiagramItems.Uml.UmlSignal item) : base(item) { }

        public ConcreteUmlSignal(global::ElleRen.Core.DiagramItems.Uml.UmlSignal item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// State machine element with no shape here. CreateTypedDiagramElement throws
    /// NotSupportedException, as it does for the protocol state machine above.
    /// </summary>
    [Serializable]
    public class UmlStateMachine : ModelElement<global::ElleRen.Core.Projecting.IConcreteDiagramElement>
    {
        public const string ElementTypeName = "state-machine";

        public override string TypeName => ElementTypeName;

        protected UmlStateMachine() { }

        public UmlStateMachine(Project project, string name) : base(project, name) { }

        public UmlStateMachine(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally; no shape exists for a state machine through this method.
        /// </summary>
        public override global::ElleRen.Core.Projecting.IConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Stereotype element. It creates a ConcreteUmlStereotype at the given bounds and keeps no
    /// details of its own in save or load.
    /// </summary>
    [Serializable]
    public class UmlStereotype : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlStereotype>
    {
        public const string ElementTypeName = "stereotype";

        public override string TypeName => ElementTypeName;

        protected UmlStereotype() { }

        public UmlStereotype(Project project, string name) : base(project, name) { }

        public UmlStereotype(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds a new stereotype shape on every call, at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlStereotype CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlStereotype(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a stereotype, ConcreteEntity with an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlStereotype : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlStereotype>
    {
        protected ConcreteUmlStereotype() { }

        public ConcreteUmlStereotype(global::ElleRen.Core.DiagramItems.Uml.UmlStereotype item) : base(item) { }

        public ConcreteUmlStereotype(global::ElleRen.Core.DiagramItems.Uml.UmlStereotype item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Structured activity node element. Its ConcreteUmlStructuredActivityNode shape is created at
    /// the given bounds, and it saves and loads nothing of its own.
    /// </summary>
    [Serializable]
    public class UmlStructuredActivityNode : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlStructuredActivityNode>
    {
        public const string ElementTypeName = "structured-activity-node";

        public override string TypeName => ElementTypeName;

        protected UmlStructuredActivityNode() { }

        public UmlStructuredActivityNode(Project project, string name) : base(project, name) { }

        public UmlStructuredActivityNode(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new shape for each call, at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlStructuredActivityNode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlStructuredActivityNode(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a structured activity node. It keeps ConcreteEntity's default bounds, unlike the
    /// conditional and loop node shapes.
    /// </summary>
    [Serializable]
    public class ConcreteUmlStructuredActivityNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlStructuredActivityNode>
    {
        protected ConcreteUmlStructuredActivityNode() { }

        public ConcreteUmlStructuredActivityNode(global::ElleRen.Core.DiagramItems.Uml.UmlStructuredActivityNode item) : base(item) { }

        public ConcreteUmlStructuredActivityNode(global::ElleRen.Core.DiagramItems.Uml.UmlStructuredActivityNode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>The terminate pseudo state that the element tables name: the terminate node of the state machines (saved and drawn as one).</summary>
    [Serializable]
    public class UmlTerminatePseudoState : UmlTerminateNode
    {
        /// <summary>
        /// There is no TypeName override, so instances report UmlTerminateNode's TypeName. The
        /// constant holds the name for code that has no instance.
        /// </summary>
        public const string ElementTypeName = "terminate-node";

        protected UmlTerminatePseudoState() { }

        public UmlTerminatePseudoState(Project project, string name) : base(project, name) { }

        public UmlTerminatePseudoState(Project project, string name, string id) : base(project, name, id) { }
    }

    /// <summary>
    /// Time constraint element. It creates a ConcreteUmlTimeConstraint at the given bounds, whereas
    /// the duration constraint's shape takes a UmlObjects type.
    /// </summary>
    [Serializable]
    public class UmlTimeConstraint : ModelElement<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTimeConstraint>
    {
        public const string ElementTypeName = "time-constraint";

        public override string TypeName => ElementTypeName;

        protected UmlTimeConstraint() { }

        public UmlTimeConstraint(Project project, string name) : base(project, name) { }

        public UmlTimeConstraint(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call builds a new shape at the bounds passed in.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTimeConstraint CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTimeConstraint(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a time constraint, with an empty SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteUmlTimeConstraint : ConcreteEntity<global::ElleRen.Core.DiagramItems.Uml.UmlTimeConstraint>
    {
        protected ConcreteUmlTimeConstraint() { }

        public ConcreteUmlTimeConstraint(global::ElleRen.Core.DiagramItems.Uml.UmlTimeConstraint item) : base(item) { }

        public ConcreteUmlTimeConstraint(global::ElleRen.Core.DiagramItems.Uml.UmlTimeConstraint item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Time observation element with no diagram shape. CreateTypedDiagramElement throws
    /// NotSupportedException, and no details are kept.
    /// </summary>
    [Serializable]
    public class UmlTimeObservation : ModelElement<global::ElleRen.Core.Projecting.IConcreteDiagramElement>
    {
        public const string ElementTypeName = "time-observation";

        public override string TypeName => ElementTypeName;

        protected UmlTimeObservation() { }

        public UmlTimeObservation(Project project, string name) : base(project, name) { }

        public UmlTimeObservation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ends in NotSupportedException whatever the bounds.
        /// </summary>
        public override global::ElleRen.Core.Projecting.IConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a UmlObjects timing frame, overriding only SaveDetails, with an empty body.
    /// </summary>
    [Serializable]
    public class ConcreteUmlTimingFrame : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlTimingFrame>
    {
        protected ConcreteUmlTimingFrame() { }

        public ConcreteUmlTimingFrame(global::ElleRen.Core.DiagramItems.UmlObjects.UmlTimingFrame item) : base(item) { }

        public ConcreteUmlTimingFrame(global::ElleRen.Core.DiagramItems.UmlObjects.UmlTimingFrame item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Trigger reference element. Like the duration observation, it names the
    /// ConcreteDiagramElement class as its shape type, and creating a shape throws
    /// NotSupportedException.
    /// </summary>
    [Serializable]
    public class UmlTriggerReference : ModelElement<global::ElleRen.Core.Projecting.ConcreteDiagramElement>
    {
        public const string ElementTypeName = "trigger-reference";

        public override string TypeName => ElementTypeName;

        protected UmlTriggerReference() { }

        public UmlTriggerReference(Project project, string name) : base(project, name) { }

        public UmlTriggerReference(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally, so no ConcreteDiagramElement is built.
        /// </summary>
        public override global::ElleRen.Core.Projecting.ConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Value specification element, a type apart from the value specification action above. It has
    /// no diagram shape, since creating one throws NotSupportedException, and it has no details.
    /// </summary>
    [Serializable]
    public class UmlValueSpecification : ModelElement<global::ElleRen.Core.Projecting.IConcreteDiagramElement>
    {
        public const string ElementTypeName = "value-specification";

        public override string TypeName => ElementTypeName;

        protected UmlValueSpecification() { }

        public UmlValueSpecification(Project project, string name) : base(project, name) { }

        public UmlValueSpecification(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The call always ends in NotSupportedException.
        /// </summary>
        public override global::ElleRen.Core.Projecting.IConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Variable element, the last model-only type in the file. CreateTypedDiagramElement throws
    /// NotSupportedException, and save and load are empty.
    /// </summary>
    [Serializable]
    public class UmlVariable : ModelElement<global::ElleRen.Core.Projecting.IConcreteDiagramElement>
    {
        public const string ElementTypeName = "variable";

        public override string TypeName => ElementTypeName;

        protected UmlVariable() { }

        public UmlVariable(Project project, string name) : base(project, name) { }

        public UmlVariable(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Thrown unconditionally; the bounds are never read.
        /// </summary>
        public override global::ElleRen.Core.Projecting.IConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
