// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Custom;

    [Serializable]
    public class CustomRelationship : AbstractRelation<global::ElleRen.Core.DiagramItems.Custom.ConcreteCustomRelationship>
    {
        public const string ElementTypeName = "custom-relationship";

        public override string TypeName => ElementTypeName;

        protected CustomRelationship() { }

        public CustomRelationship(Project project, string name) : base(project, name) { }

        public CustomRelationship(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Custom.ConcreteCustomRelationship CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Custom.ConcreteCustomRelationship(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }
