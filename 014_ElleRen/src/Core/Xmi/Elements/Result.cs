/*
 * Reads and writes a result element carrying two references, outgoing and type. Load returns null
 * for a missing element, otherwise fills the common fields and resolves both references from the
 * given element; Save writes them back inside a result element after the base data.
 */
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class Result : OwnedElement
    {
        private Reference outgoing;

        public Reference Outgoing
        {
            get { return outgoing; }
            set { outgoing = value; }
        }
        private Reference resultType;

        public Reference ResultType
        {
            get { return resultType; }
            set { resultType = value; }
        }

        public Result(XmiFile file, XmiElement owner)
            : base(file, owner)
        {
        }

        public static Result Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            Result result = new Result(file,owner);
            LoadCommon(result, xelem);

            result.outgoing = Reference.LoadFromParent(file, xelem, "outgoing");
            // The XML name type fills the ResultType property, while outgoing keeps its own name.
            result.resultType = Reference.LoadFromParent(file, xelem, "type");

            return result;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("result");

            base.Save(xw);

            SaveReferenceElement(xw, "outgoing", outgoing);
            SaveReferenceElement(xw, "type", resultType);

            xw.WriteEndElement();
        }
    }
}
