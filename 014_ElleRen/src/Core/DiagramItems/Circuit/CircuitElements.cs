// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit;

    [Serializable]
    public class ACVoltageSource : ModelElement<global::ElleRen.Core.DiagramItems.Circuit.ConcreteACVoltageSource>
    {
        public const string ElementTypeName = "circuit-ac-voltage-source";

        public override string TypeName => ElementTypeName;

        protected ACVoltageSource() { }

        public ACVoltageSource(Project project, string name) : base(project, name) { }

        public ACVoltageSource(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Circuit.ConcreteACVoltageSource CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Circuit.ConcreteACVoltageSource(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
