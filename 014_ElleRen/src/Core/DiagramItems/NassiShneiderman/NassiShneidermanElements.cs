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

namespace ElleRen.Core.DiagramItems.NassiShneiderman;

    [Serializable]
    public class NsdBlock : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdBlock>
    {
        public const string ElementTypeName = "nsd-block";

        public override string TypeName => ElementTypeName;

        protected NsdBlock() { }

        public NsdBlock(Project project, string name) : base(project, name) { }

        public NsdBlock(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdBlock CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdBlock(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNsdBlock : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdBlock>
    {
        protected ConcreteNsdBlock() { }

        public ConcreteNsdBlock(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdBlock item) : base(item) { }

        public ConcreteNsdBlock(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdBlock item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdConcurrent : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdConcurrent>
    {
        public const string ElementTypeName = "nsd-concurrent";

        public override string TypeName => ElementTypeName;

        protected NsdConcurrent() { }

        public NsdConcurrent(Project project, string name) : base(project, name) { }

        public NsdConcurrent(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdConcurrent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdConcurrent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNsdConcurrent : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdConcurrent>
    {
        protected ConcreteNsdConcurrent() { }

        public ConcreteNsdConcurrent(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdConcurrent item) : base(item) { }

        public ConcreteNsdConcurrent(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdConcurrent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdCondition : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdCondition>
    {
        public const string ElementTypeName = "nsd-condition";

        public override string TypeName => ElementTypeName;

        protected NsdCondition() { }

        public NsdCondition(Project project, string name) : base(project, name) { }

        public NsdCondition(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdCondition CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdCondition(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNsdCondition : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdCondition>
    {
        protected ConcreteNsdCondition() { }

        public ConcreteNsdCondition(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdCondition item) : base(item) { }

        public ConcreteNsdCondition(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdCondition item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdFunction : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdFunction>
    {
        public const string ElementTypeName = "nsd-function";

        public override string TypeName => ElementTypeName;

        protected NsdFunction() { }

        public NsdFunction(Project project, string name) : base(project, name) { }

        public NsdFunction(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdFunction CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdFunction(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNsdFunction : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdFunction>
    {
        protected ConcreteNsdFunction() { }

        public ConcreteNsdFunction(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdFunction item) : base(item) { }

        public ConcreteNsdFunction(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdFunction item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdLoop : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdLoop>
    {
        public const string ElementTypeName = "nsd-loop";

        public override string TypeName => ElementTypeName;

        public NsdLoopType Type { get; set; }

        protected NsdLoop() { }

        public NsdLoop(Project project, string name) : base(project, name) { }

        public NsdLoop(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdLoop CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdLoop(this, bounds);

        /// <summary>Writes whether the loop tests before or after its body.</summary>
        public override void SaveDetail(XmlTextWriter xw) => ElementDetails.Save(xw, "nsd-loop", ("type", Type));

        /// <summary>Reads what SaveDetail wrote; a file without it keeps the default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            Type = Parsers.ParseEnum(ElementDetails.Get(elem, "nsd-loop", "type"), Type);
        }
    }

    [Serializable]
    public class ConcreteNsdLoop : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoop>
    {
        protected ConcreteNsdLoop() { }

        public ConcreteNsdLoop(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoop item) : base(item) { }

        public ConcreteNsdLoop(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoop item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdProcess : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdProcess>
    {
        public const string ElementTypeName = "nsd-process";

        public override string TypeName => ElementTypeName;

        protected NsdProcess() { }

        public NsdProcess(Project project, string name) : base(project, name) { }

        public NsdProcess(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdProcess CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdProcess(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNsdProcess : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdProcess>
    {
        protected ConcreteNsdProcess() { }

        public ConcreteNsdProcess(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdProcess item) : base(item) { }

        public ConcreteNsdProcess(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdProcess item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
