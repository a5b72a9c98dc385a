// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Fmea;

    [Serializable]
    public class FailureMode : ModelElement<global::ElleRen.Core.DiagramItems.Fmea.ConcreteFailureMode>
    {
        public const string ElementTypeName = "fmea-failure-mode";

        public override string TypeName => ElementTypeName;

        protected FailureMode() { }

        public FailureMode(Project project, string name) : base(project, name) { }

        public FailureMode(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Fmea.ConcreteFailureMode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Fmea.ConcreteFailureMode(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteFailureMode : ConcreteEntity<global::ElleRen.Core.DiagramItems.Fmea.FailureMode>
    {
        protected ConcreteFailureMode() { }

        public ConcreteFailureMode(global::ElleRen.Core.DiagramItems.Fmea.FailureMode item) : base(item) { }

        public ConcreteFailureMode(global::ElleRen.Core.DiagramItems.Fmea.FailureMode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
