/*
 * Base for SysML stereotypes applied to an instance specification, here used by QuantityKind and
 * Unit. LoadBase fills the common fields and the base_InstanceSpecification reference and returns
 * the passed instance, or null for a missing element. Save writes ElementName, the base data and
 * the reference, then calls SaveDetails so a subclass can add children before the element is
 * closed.
 */
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public abstract class InstanceSpecification : XmiElement
    {
        public InstanceSpecification(XmiFile file)
            : base(file)
        {
        }

        private string baseInstanceSpecification;

        public string BaseInstanceSpecification
        {
            get { return baseInstanceSpecification; }
            set { baseInstanceSpecification = value; }
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement(ElementName);

            base.Save(xw);
            XmiFile.SaveReference(xw, "base_InstanceSpecification", baseInstanceSpecification);

            SaveDetails(xw);

            xw.WriteEndElement();
        }

        /// <summary>
        /// Does nothing by default; overrides write inside the still open element.
        /// </summary>
        protected virtual void SaveDetails(XmlTextWriter xw)
        {
        }

        public abstract string ElementName { get; }

        public override string GetBaseId()
        {
            return BaseInstanceSpecification;
        }

        public static InstanceSpecification LoadBase(XmiFile file, InstanceSpecification element, XElement xelem)
        {
            if (xelem == null) return null;

            LoadCommon(element, xelem);

            element.BaseInstanceSpecification = file.GetReference(xelem, "base_InstanceSpecification");

            return element;
        }

    }
}
