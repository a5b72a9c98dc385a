using System;
using System.Drawing;
using System.Xml;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Exceptions;
using ElleRen.Projecting;
using System.Xml.Linq;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.Drawing
{
    [Serializable]
    public class AbstractShapeItem : AbstractDiagramItem
    {
        public override bool IsNullObject
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                return "shape";
            }
        }

        protected AbstractShapeItem()
            : base()
        {
        }

        /// <summary>
        /// Passes null as the first base argument; only the name and uid are kept.
        /// </summary>
        public AbstractShapeItem(string name, string uid)
            : base(null, name, uid)
        {
        }
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return null;
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }


        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
