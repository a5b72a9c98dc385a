/*
 * Maps the SysML Conform stereotype between XMI and the object model. Its only content is a
 * reference to the generalization it is applied to. Both static Load overloads fill it through
 * LoadContent, which reads the inherited stereotype content first and then base_Generalization.
 * SaveContent writes in the same order.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Common;
using System.IO;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class Conform : XmiStereotype, IConform
    {
        private IGeneralization _base_Generalization;

        public IGeneralization Base_Generalization
        {
            get
            {
                return _base_Generalization;
            }
            set
            {
                _base_Generalization = value;
            }
        }

        internal Conform(XmiFile file, XmiElement parent)
          : base(file, parent)
        {
        }

        /// <summary>
        /// Always creates a fresh instance and reads the child element named name. Only a null
        /// parentElem returns null.
        /// </summary>
        public static IConform Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            var element = new Conform(file, owner);
            element.LoadContent(parentElem.Element(name));
            return element;
        }

        /// <summary>
        /// Uses the element XmiElement.Load returns for xelem only when it is a Conform. Otherwise
        /// it builds and loads a new one here.
        /// </summary>
        public static IConform Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            var element = XmiElement.Load(file, owner, xelem) as Conform;
            if (element == null)
            {
                element = new Conform(file, owner);
                element.LoadContent(xelem);
            }
            return element;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            this.Base_Generalization = Uml.Generalization.Load(File, this, xelem, "base_Generalization");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            // Save is called on Base_Generalization directly, so it must be set before saving.
            Base_Generalization.Save(xw, "base_Generalization");
        }

        /// <summary>
        /// The importer is not used, and no data from this element reaches the stereotype.
        /// </summary>
        public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
        {
            return new ConformStereotype();
        }
    }
}
