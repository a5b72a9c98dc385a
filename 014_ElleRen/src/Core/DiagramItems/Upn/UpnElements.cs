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

namespace ElleRen.Core.DiagramItems.Upn;

    /// <summary>
    /// Model side of a UPN flow relation; it keeps no details, and its diagram element is a
    /// ConcreteUpnFlow.
    /// </summary>
    [Serializable]
    public class UpnFlow : AbstractRelation<global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnFlow>
    {
        /// <summary>
        /// The type name is a constant, so it can be used without an instance; TypeName returns the
        /// same text.
        /// </summary>
        public const string ElementTypeName = "upn-flow";

        public override string TypeName => ElementTypeName;

        protected UpnFlow() { }

        public UpnFlow(Project project, string name) : base(project, name) { }

        public UpnFlow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are ignored, because a relation's diagram element is built from the flow
        /// alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnFlow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnFlow(this);

        /// <summary>
        /// Nothing is written, and reading is left to the base class because SetDetailsFromXElement
        /// is not overridden.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// The diagram element of a flow; it only wraps the model flow it is given.
    /// </summary>
    [Serializable]
    public class ConcreteUpnFlow : ConcreteRelation<global::ElleRen.Core.DiagramItems.Upn.UpnFlow>
    {
        protected ConcreteUpnFlow() { }

        public ConcreteUpnFlow(global::ElleRen.Core.DiagramItems.Upn.UpnFlow item) : base(item) { }
    }

    /// <summary>
    /// Model side of a UPN process, holding its attachments and the resources it uses, which are
    /// stored by uid and resolved lazily.
    /// </summary>
    [Serializable]
    public class UpnProcess : ModelElement<global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnProcess>
    {
        public const string ElementTypeName = "upn-process";

        public override string TypeName => ElementTypeName;

        protected UpnProcess() { }

        public UpnProcess(Project project, string name) : base(project, name) { }

        public UpnProcess(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The resource items (documents, files ...) attached to the process.</summary>
        public System.Collections.Generic.List<ResourceItem> Attachments { get; } = new System.Collections.Generic.List<ResourceItem>();

        /// <summary>The resources (roles, systems ...) that the process uses, as its resource fields.</summary>
        public System.Collections.Generic.List<UpnResourceField> Resources
        {
            // The ids read from the file are turned into fields the first time this getter runs
            // with a Project set. For ids "a", "b", "c" where "b" finds no element, fields for "a"
            // and "c" are appended. "b" is dropped, and the next SaveDetail no longer writes it.
            // Clearing resourceIds makes this happen once. While Project is null, the ids wait.
            get
            {
                if (resourceIds != null && Project != null)
                {
                    // The fields are appended with AddRange, so any fields already in the list
                    // stay ahead of the ones read from the file.
                    resources.AddRange(resourceIds.Select(id => Project.GetModelElementById(id, false)).Where(x => x != null).Select(x => new UpnResourceField(x)));
                    resourceIds = null;
                }
                return resources;
            }
        }

        /// <summary>
        /// The list instance never changes, so callers edit it in place and the getter hands out
        /// the same list each time.
        /// </summary>
        private readonly System.Collections.Generic.List<UpnResourceField> resources = new System.Collections.Generic.List<UpnResourceField>();

        /// <summary>The ids of the resources read from the file, until Resources is first read.</summary>
        private System.Collections.Generic.List<string> resourceIds;

        /// <summary>
        /// Unlike the flow, the process passes the bounds on to its entity element.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnProcess CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnProcess(this, bounds);

        /// <summary>Writes the ids of the resources that the process uses, in their order.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // The "upn-process" element is written even when there are no resources, so a saved
            // process always has it.
            xw.WriteStartElement("upn-process");
            // Reading Resources here first resolves any pending ids, so ids loaded but never shown
            // are written back too if their elements exist.
            foreach (UpnResourceField field in Resources)
            {
                // Fields without a resource are skipped, because they have no uid to store.
                if (field.Resource != null)
                    xw.WriteElementString("resource", field.Resource.Uid);
            }
            xw.WriteEndElement();
        }

        /// <summary>Reads the ids that SaveDetail wrote; Resources finds the elements when it is first read.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // A file without the "upn-process" element sets resourceIds to null, so Resources
            // keeps what it already holds.
            resourceIds = elem.Element("upn-process")?.Elements("resource").Select(x => x.Value).ToList();
        }
    }

    /// <summary>
    /// The diagram element of a process; it adds nothing to what is saved.
    /// </summary>
    [Serializable]
    public class ConcreteUpnProcess : ConcreteEntity<global::ElleRen.Core.DiagramItems.Upn.UpnProcess>
    {
        protected ConcreteUpnProcess() { }

        public ConcreteUpnProcess(global::ElleRen.Core.DiagramItems.Upn.UpnProcess item) : base(item) { }

        public ConcreteUpnProcess(global::ElleRen.Core.DiagramItems.Upn.UpnProcess item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of a UPN resource; it has no details to write or read.
    /// </summary>
    [Serializable]
    public class UpnResource : ModelElement<global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnResource>
    {
        public const string ElementTypeName = "upn-resource";

        public override string TypeName => ElementTypeName;

        protected UpnResource() { }

        public UpnResource(Project project, string name) : base(project, name) { }

        public UpnResource(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are passed on, so the resource's entity element starts at the given place.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnResource CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnResource(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The diagram element of a resource, with nothing extra to save.
    /// </summary>
    [Serializable]
    public class ConcreteUpnResource : ConcreteEntity<global::ElleRen.Core.DiagramItems.Upn.UpnResource>
    {
        protected ConcreteUpnResource() { }

        public ConcreteUpnResource(global::ElleRen.Core.DiagramItems.Upn.UpnResource item) : base(item) { }

        public ConcreteUpnResource(global::ElleRen.Core.DiagramItems.Upn.UpnResource item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of a UPN start element; like the resource, it keeps no details.
    /// </summary>
    [Serializable]
    public class UpnStart : ModelElement<global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnStart>
    {
        public const string ElementTypeName = "upn-start";

        public override string TypeName => ElementTypeName;

        protected UpnStart() { }

        public UpnStart(Project project, string name) : base(project, name) { }

        public UpnStart(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnStart CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnStart(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The diagram element of a start element; SaveDetails writes nothing for it.
    /// </summary>
    [Serializable]
    public class ConcreteUpnStart : ConcreteEntity<global::ElleRen.Core.DiagramItems.Upn.UpnStart>
    {
        protected ConcreteUpnStart() { }

        public ConcreteUpnStart(global::ElleRen.Core.DiagramItems.Upn.UpnStart item) : base(item) { }

        public ConcreteUpnStart(global::ElleRen.Core.DiagramItems.Upn.UpnStart item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
