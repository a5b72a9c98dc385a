// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.FeatureModel;

    [Serializable]
    public class FMRelationship : AbstractRelation<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship>
    {
        public const string ElementTypeName = "fm-relationship";

        public override string TypeName => ElementTypeName;

        protected FMRelationship() { }

        public FMRelationship(Project project, string name) : base(project, name) { }

        public FMRelationship(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship(this);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class FMRequiresRelationship : AbstractRelation<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRequiresRelationship>
    {
        public const string ElementTypeName = "fm-requires-relationship";

        public override string TypeName => ElementTypeName;

        protected FMRequiresRelationship() { }

        public FMRequiresRelationship(Project project, string name) : base(project, name) { }

        public FMRequiresRelationship(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRequiresRelationship CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRequiresRelationship(this);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
