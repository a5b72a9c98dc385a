/*
 * Defines the model element for a UML interruptible activity region, which adds no detail data:
 * its save and load overrides write and read nothing beyond the base-class state.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlInterruptibleActivityRegion : ModelElement<ConcreteUmlInterruptibleActivityRegion>, IUmlEntity
    {
        public override string TypeName
        {
            get { return "interruptible-activity-region"; }
        }

        /// <summary>
        /// A parameterless constructor that does no setup of its own beyond what the base class
        /// does.
        /// </summary>
        protected UmlInterruptibleActivityRegion()
        {
        }
        
        public UmlInterruptibleActivityRegion(Project project, string name)
            : base(project, name)
        {
        }

        public UmlInterruptibleActivityRegion(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteUmlInterruptibleActivityRegion CreateTypedDiagramElement(RectangleF bounds)
        {
            // Passes the requested bounds on to the region's diagram element.
            return new ConcreteUmlInterruptibleActivityRegion(this, bounds);
        }

        /// <summary>
        /// Empty, like SetDetailsFromXElement below, so the region's file entry holds only
        /// base-class data.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
    
}
