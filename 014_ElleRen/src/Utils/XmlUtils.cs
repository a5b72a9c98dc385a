/*
 * Reads the text of an optional XML attribute or element, returning null instead of throwing when
 * the attribute or element is missing.
 */
using System.Xml.Linq;

namespace ElleRen.Utils
{
    public static class XmlUtils
    {
        public static string GetValue(XAttribute xAttribute)
        {
            if(xAttribute == null)
            {
                return null;
            }
            return xAttribute.Value;

        }

        public static string GetValue(XElement xElement)
        {
            if (xElement == null)
            {
                return null;
            }
            return xElement.Value;

        }
    }
}
