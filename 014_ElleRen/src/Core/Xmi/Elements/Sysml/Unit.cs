/*
 * SysML Unit stereotype on top of InstanceSpecification; Load returns null for a missing element
 * and otherwise lets LoadBase fill the instance, and the inherited Save writes it as sysml:Unit.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class Unit : InstanceSpecification
    {
        public Unit(XmiFile file)
            : base(file)
        {
        }

        public override string ElementName
        {
            get { return "sysml:Unit"; }
        }

        public static Unit Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            Unit element = new Unit(file);
            LoadBase(file, element, xelem);

            return element;
        }

    }
}
