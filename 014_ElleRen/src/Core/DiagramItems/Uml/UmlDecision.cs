using System;
using System.Drawing;
using System.Xml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Stereotyping;

namespace ElleRen.Core.DiagramItems.Uml
{
    //****************************************************
    /// <summary>
    /// A decision node of an activity.
    /// </summary>
    [System.Serializable()]
    public class UmlDecision : UmlRedefinableElement<ConcreteUmlDecision>, IUmlControlNode, ILabeledElement
    {
        #region Constructors

        //************************************************
        protected UmlDecision()
        {
        }

        //************************************************
        /// <param name="project"></param>
        /// <param name="name"></param>
        public UmlDecision(Project project, string name): base(project, name)
        {
        }

        //************************************************
        /// <param name="project"></param>
        /// <param name="name"></param>
        /// <param name="id"></param>
        public UmlDecision(Project project, string name, string id) :
            base(project, name, id)
        {
        }

        #endregion //Constructors

        /// <summary>
        /// A public constant lets other code check for a decision's type name without an instance.
        /// Changing it also changes what TypeName returns.
        /// </summary>
        public const string ElementTypeName = "decision";

        #region Overridden Base Class Methods

        //************************************************
        /// <summary>
        /// Overrides base class method for getting the name of this type.
        /// </summary>
        public override string TypeName
        {
            get
            {
                // Returning the public constant keeps TypeName and ElementTypeName equal, so code
                // that compares against the constant matches this property.
                return ElementTypeName;
            }
        }

        //************************************************
        /// <summary>
        /// Overrides base class method for creating an instance of this class.
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public override ConcreteUmlDecision CreateTypedDiagramElement(RectangleF bounds)
        {
            // The shape receives this model item and the caller's bounds. Nothing is cached, so
            // every call returns a fresh shape.
            ConcreteUmlDecision ret = new ConcreteUmlDecision(this, bounds);

            return ret;
        }

        /// <summary>
        /// Only the base detail is written, because a decision adds no state of its own. Any field
        /// added later must be written here and read back in SetDetailsFromXElement.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
        }

        /// <summary>
        /// Reading delegates to the base in the same way saving does. The two methods must stay
        /// symmetric or the loaded detail will not match the saved detail.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
        }

        #endregion //Overridden Base Class Methods
    }
}
