// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.DataFlow;

    [Serializable]
    public class DfdDataFlow : AbstractRelation<global::ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdDataFlow>
    {
        public const string ElementTypeName = "dfd-data-flow";

        public override string TypeName => ElementTypeName;

        protected DfdDataFlow() { }

        public DfdDataFlow(Project project, string name) : base(project, name) { }

        public DfdDataFlow(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdDataFlow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdDataFlow(this);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class DfdDataStore : ModelElement<global::ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdDataStore>
    {
        public const string ElementTypeName = "dfd-data-store";

        public override string TypeName => ElementTypeName;

        protected DfdDataStore() { }

        public DfdDataStore(Project project, string name) : base(project, name) { }

        public DfdDataStore(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdDataStore CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdDataStore(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
