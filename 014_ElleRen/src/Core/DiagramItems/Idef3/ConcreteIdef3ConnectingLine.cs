using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// Line of an IDEF3 connecting line: a plain line without an arrow (the directed kind draws
    /// one).
    /// </summary>
    [Serializable]
    public class ConcreteIdef3ConnectingLine : ConcreteRelation<Idef3ConnectingLine>
    {
        protected ConcreteIdef3ConnectingLine()
            : base()
        {
        }

        public ConcreteIdef3ConnectingLine(Idef3ConnectingLine item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
        }
    }
}
