// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.CalculationDiagram;

    [Serializable]
    public class ConcreteCdTable : ConcreteEntity<global::ElleRen.Core.DiagramItems.CalculationDiagram.CdTable>
    {
        protected ConcreteCdTable() { }

        public ConcreteCdTable(global::ElleRen.Core.DiagramItems.CalculationDiagram.CdTable item) : base(item) { }

        public ConcreteCdTable(global::ElleRen.Core.DiagramItems.CalculationDiagram.CdTable item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
