using System;
using ElleRen.Projecting;
using System.Drawing;
using ElleRen.Programing;
using System.Xml.Linq;
using System.Xml;
using ElleRen.DiagramItems.JavaUmlObjs;
using ElleRen.Projecting.Styles;
namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlSignalSending : UmlEntity
    {
        /// <summary>
        /// Fixed key shared by every instance of this element kind.
        /// </summary>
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

        public UmlSignalSending(Project project, string name, string id)
            : base(project, name,id)
        {

            
        }

        /// <summary>
        /// Returns a new concrete item for the given bounds on each call.
        /// </summary>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlSignalSending(this, bounds);
        }




        /// <summary>
        /// Writes nothing beyond the base data; keep in step with SetDetailsFromXElement, which
        /// reads nothing.
        /// </summary>
        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
            
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            
        }
    }
}
