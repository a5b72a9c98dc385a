/*
 * SysML QuantityKind stereotype built on InstanceSpecification; Load creates the instance, returns
 * null for a missing element and delegates all parsing to LoadBase, while saving uses the
 * inherited Save under the sysml:QuantityKind name.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class QuantityKind : InstanceSpecification
    {
        public QuantityKind(XmiFile file)
            : base(file)
        {
        }
        
        public override string ElementName
        {
            get { return "sysml:QuantityKind"; }
        }

        public static QuantityKind Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            QuantityKind element = new QuantityKind(file);
            LoadBase(file, element, xelem);

            return element;
        }

    }
}
