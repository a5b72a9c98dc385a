/*
 * SysML Verify stereotype; Load returns null for a missing element, otherwise LoadBase in
 * Abstraction fills the instance, and saving uses the inherited Save with the sysml:Verify name.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class Verify : Abstraction
    {
        public Verify(XmiFile file)
            : base(file)
        {
        }

        public static Verify Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            Verify element = new Verify(file);
            LoadBase(file, element, xelem);

            return element;
        }

        public override string ElementName
        {
            get { return "sysml:Verify"; }
        }
    }
}
