// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3;

    [Serializable]
    public class ConcreteIdef3ConnectingLine : ConcreteRelation<global::ElleRen.Core.DiagramItems.Idef3.Idef3ConnectingLine>
    {
        protected ConcreteIdef3ConnectingLine() { }

        public ConcreteIdef3ConnectingLine(global::ElleRen.Core.DiagramItems.Idef3.Idef3ConnectingLine item) : base(item) { }
    }

    [Serializable]
    public class ConcreteIdef3ConnectingNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.Idef3.Idef3ConnectingNode>
    {
        protected ConcreteIdef3ConnectingNode() { }

        public ConcreteIdef3ConnectingNode(global::ElleRen.Core.DiagramItems.Idef3.Idef3ConnectingNode item) : base(item) { }

        public ConcreteIdef3ConnectingNode(global::ElleRen.Core.DiagramItems.Idef3.Idef3ConnectingNode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
