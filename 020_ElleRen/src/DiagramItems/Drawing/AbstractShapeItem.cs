/*
 * A null-object abstract item for freestanding shapes. It is created without a project, reports
 * IsNullObject as true and its type name as "shape", and writes or reads no extra XML details.
 */
using System;
using ElleRen.Projecting;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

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

        public AbstractShapeItem(string name, string uid)
            : base((Project)null, name, uid)
        {
        }

        //---------------------------------------------------------------------
        // Create new concrete item
        //---------------------------------------------------------------------
        /// <summary>
        /// Creates a new concrete instance of this item.
        /// </summary>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            // Returns null instead of a concrete item, so any caller of GetConcreteItem on this
            // type has to handle null.
            return null;
        }

        /// <summary>
        /// Nothing beyond the base data is written here, and SetDetailsFromXElement below likewise
        /// reads nothing extra.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
