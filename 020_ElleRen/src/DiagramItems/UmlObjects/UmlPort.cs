/*
 * Models a UML port as a fixed-size entity that cannot be moved to another container, turns it
 * into a drawable ConcreteUmlPort, and adds no detail of its own to saved XML.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using ElleRen.Events;
using ElleRen.ListAndGrid;
using ElleRen.Helpers;
using ElleRen.Dialogs;
using ElleRen.Command;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlPort : UmlEntity
    {
        public override string TypeName
        {
            get { return "port"; }
        }

        public override bool AllowContainerChange
        {
            get { return false; }
        }

        /// <summary>
        /// Keeps the requested location but forces the size, so bounds (5, 8, 100, 40) become (5,
        /// 8, 20, 20), the same size GetDefaultBounds gives.
        /// </summary>
        public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            return new RectangleF(bounds.Location, new SizeF(20, 20));
        }

        protected UmlPort()
        { }

        public UmlPort(Project project, string name)
            : base(project, name)
        { }

        public UmlPort(Project project, string name, string id)
            : base(project, name, id)
        { }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 20, 20);
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlPort(this, bounds);
        }

        /// <summary>
        /// Writes nothing, so a port stores no detail of its own and SetDetailsFromXElement has
        /// nothing to read back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
