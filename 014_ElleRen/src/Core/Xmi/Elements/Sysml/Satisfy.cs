/*
 * SysML Satisfy stereotype; Abstraction does the loading and saving, and this type only creates
 * the instance, returns null for a missing element and supplies the sysml:Satisfy element name.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class Satisfy : Abstraction
    {
        public Satisfy(XmiFile file)
            : base(file)
        {
        }

        public static Satisfy Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            Satisfy element = new Satisfy(file);
            LoadBase(file, element, xelem);

            return element;
        }

        public override string ElementName
        {
            get { return "sysml:Satisfy"; }
        }
    }
}
