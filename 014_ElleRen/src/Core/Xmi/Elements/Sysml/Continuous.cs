/*
 * Holds the SysML Continuous element, which references an activity edge, an object node, a
 * parameter and a rate value, and also exposes them through IRate. Unlike the stereotype classes
 * beside it, it derives from XmiElement and defines no CreateStereotypeInstance. It is therefore
 * loaded and saved here but not turned into a diagram stereotype. The static Load overloads fill
 * it through LoadContent, base content first. SaveContent writes the four references after the
 * base content, in the same order LoadContent reads them.
 */
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class Continuous : XmiElement, IContinuous
    {
        private IActivityEdge _base_ActivityEdge;
        private IObjectNode _base_ObjectNode;
        private IParameter _base_Parameter;
        private IInstanceSpecification _rate;

        public IActivityEdge Base_ActivityEdge
        {
            get
            {
                return _base_ActivityEdge;
            }
            set
            {
                _base_ActivityEdge = value;
            }
        }

        public IObjectNode Base_ObjectNode
        {
            get
            {
                return _base_ObjectNode;
            }
            set
            {
                _base_ObjectNode = value;
            }
        }

        public IParameter Base_Parameter
        {
            get
            {
                return _base_Parameter;
            }
            set
            {
                _base_Parameter = value;
            }
        }

        public IInstanceSpecification Rate
        {
            get
            {
                return _rate;
            }
            set
            {
                _rate = value;
            }
        }

        /// <summary>
        /// The IRate members forward to the public properties, so both views share one set of
        /// fields. The interface's RateValue is the same value as Rate.
        /// </summary>
        IActivityEdge IRate.Base_ActivityEdge
        {
            get
            {
                return this.Base_ActivityEdge;
            }
            set
            {
                this.Base_ActivityEdge = value;
            }
        }

        IObjectNode IRate.Base_ObjectNode
        {
            get
            {
                return this.Base_ObjectNode;
            }
            set
            {
                this.Base_ObjectNode = value;
            }
        }

        IParameter IRate.Base_Parameter
        {
            get
            {
                return this.Base_Parameter;
            }
            set
            {
                this.Base_Parameter = value;
            }
        }

        IInstanceSpecification IRate.RateValue
        {
            get
            {
                return this.Rate;
            }
            set
            {
                this.Rate = value;
            }
        }

        internal Continuous(XmiFile file, XmiElement parent)
          : base(file, parent)
        {
        }

        /// <summary>
        /// Creates a new Continuous from the child named name. Only a null parentElem returns null.
        /// </summary>
        public static IContinuous Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            var element = new Continuous(file, owner);
            element.LoadContent(parentElem.Element(name));
            return element;
        }

        /// <summary>
        /// Reuses the XmiElement.Load result when it is a Continuous. Otherwise it constructs one
        /// and loads it from xelem.
        /// </summary>
        public static IContinuous Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            var element = XmiElement.Load(file, owner, xelem) as Continuous;
            if (element == null)
            {
                element = new Continuous(file, owner);
                element.LoadContent(xelem);
            }
            return element;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            // Each reference is loaded by its type's Load under the same names SaveContent writes,
            // so saving and reloading fill the same fields.
            this.Base_ActivityEdge = ActivityEdge.Load(File, this, xelem, "base_ActivityEdge");
            this.Base_ObjectNode = ObjectNode.Load(File, this, xelem, "base_ObjectNode");
            this.Base_Parameter = Parameter.Load(File, this, xelem, "base_Parameter");
            this.Rate = InstanceSpecification.Load(File, this, xelem, "rate");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            // Save is called on each of the four references directly, so all of them must be set
            // before saving.
            Base_ActivityEdge.Save(xw, "base_ActivityEdge");
            Base_ObjectNode.Save(xw, "base_ObjectNode");
            Base_Parameter.Save(xw, "base_Parameter");
            this.Rate.Save(xw, "rate");
        }
    }
}
