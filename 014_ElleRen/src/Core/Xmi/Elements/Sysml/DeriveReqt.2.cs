/*
 * SysML DeriveReqt stereotype; all loading and saving lives in Abstraction, and this type only
 * creates the instance, returns null for a missing element and names the element sysml:DeriveReqt.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class DeriveReqt : Abstraction
    {
        public DeriveReqt(XmiFile file)
            : base(file)
        {
        }

        public static DeriveReqt Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            DeriveReqt element = new DeriveReqt(file);
            LoadBase(file, element, xelem);

            return element;
        }

        public override string ElementName
        {
            get { return "sysml:DeriveReqt"; }
        }
    }
}
