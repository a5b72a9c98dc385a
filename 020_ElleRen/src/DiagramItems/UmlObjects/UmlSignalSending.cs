/*
 * Defines the model side of a UML signal-sending element, whose type name is "signal-sending".
 * When the element is placed on a diagram, it produces a ConcreteUmlSignalSending that points back
 * to it and uses the requested bounds.
 */
using System;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;
using ElleRen.ProjectXml;
namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlSignalSending : ModelElement<ConcreteUmlSignalSending>, IUmlEntity
    {
        public override string TypeName
        {
            get
            {
                return "signal-sending";
            }
        }

        protected UmlSignalSending()
            : base()
        {


        }
 
        public UmlSignalSending(Project project,string name)
            :base(project,name)
        {
            
        }

        /// <summary>
        /// Passes an explicit id to the base, while the two-argument overload leaves the id to the
        /// base constructor.
        /// </summary>
        public UmlSignalSending(Project project, string name, string id)
            : base(project, name,id)
        {

            
        }

        public override ConcreteUmlSignalSending CreateTypedDiagramElement(RectangleF bounds)
        {
            // Each shape created here holds a reference to this model element, so several shapes
            // can share one model object.
            return new ConcreteUmlSignalSending(this, bounds);
        }




        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
            
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }
    }
}
