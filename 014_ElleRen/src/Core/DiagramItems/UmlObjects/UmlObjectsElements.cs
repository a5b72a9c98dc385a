// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects;

    [Serializable]
    public class ConcreteUmlArtifact : ConcreteEntity<global::ElleRen.Core.DiagramItems.UmlObjects.UmlArtifact>
    {
        protected ConcreteUmlArtifact() { }

        public ConcreteUmlArtifact(global::ElleRen.Core.DiagramItems.UmlObjects.UmlArtifact item) : base(item) { }

        public ConcreteUmlArtifact(global::ElleRen.Core.DiagramItems.UmlObjects.UmlArtifact item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
