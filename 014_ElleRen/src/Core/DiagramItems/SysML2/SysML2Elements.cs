// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

    [Serializable]
    public class SysMLViewFrame : ModelElement<global::ElleRen.Core.DiagramItems.SysML2.ConcreteSysMLViewFrame>
    {
        public const string ElementTypeName = "sysml2-view-frame";

        public override string TypeName => ElementTypeName;

        protected SysMLViewFrame() { }

        public SysMLViewFrame(Project project, string name) : base(project, name) { }

        public SysMLViewFrame(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.SysML2.ConcreteSysMLViewFrame CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.SysML2.ConcreteSysMLViewFrame(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteSysMLViewFrame : ConcreteEntity<global::ElleRen.Core.DiagramItems.SysML2.SysMLViewFrame>
    {
        protected ConcreteSysMLViewFrame() { }

        public ConcreteSysMLViewFrame(global::ElleRen.Core.DiagramItems.SysML2.SysMLViewFrame item) : base(item) { }

        public ConcreteSysMLViewFrame(global::ElleRen.Core.DiagramItems.SysML2.SysMLViewFrame item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
