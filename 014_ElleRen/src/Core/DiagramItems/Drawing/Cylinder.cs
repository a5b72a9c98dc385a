/*
 * Cylinder shape element for diagrams: it reports the type name "drawing-cylinder" and builds a
 * ConcreteCylinder for given bounds, tied back to this element. It adds no fields of its own, so
 * saving and loading are left entirely to the base class.
 */
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Drawing
{
    [Serializable]
    public class Cylinder : DrawingModelElement<ConcreteCylinder>
    {
        public override string TypeName
        {
            get
            {
                return "drawing-cylinder";
            }
        }

        public Cylinder() : base() { }
        public Cylinder(Project project, string name)
            : base(project, name)
        {
        }

        public Cylinder(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteCylinder CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteCylinder(this, bounds);
        }

        /// <summary>
        /// SaveDetail and SetDetailsFromXElement only call the base class. Any cylinder-specific
        /// data must be added to both methods, so that what is written is also read back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
        }
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            base.SetDetailsFromXElement(reader, xElem);
        }
    }
}
