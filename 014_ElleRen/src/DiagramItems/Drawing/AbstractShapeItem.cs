/*
 * Placeholder model element of type "shape": it reports itself as a null object, produces no
 * diagram element for any bounds, and writes and reads no detail data.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Exceptions;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing
{
    [Serializable]
    public class AbstractShapeItem : ModelElement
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

        /// <summary>
        /// Protected, so an instance without a project, name and uid can be built only by a derived
        /// type.
        /// </summary>
        protected AbstractShapeItem()
            : base()
        {
        }

        /// <summary>
        /// Only the project, name and uid are kept.
        /// </summary>
        public AbstractShapeItem(Project project, string name, string uid)
            : base(project, name, uid)
        {
        }
        /// <summary>
        /// Returns null for any bounds, so callers get no diagram element for this item.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return null;
        }

        /// <summary>
        /// Writes nothing, so saved output carries no detail for this item; SetDetailsFromXElement
        /// likewise reads nothing back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }


        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
