using System.Xml.Linq;

namespace GarreTix.Common.Utils
{
    /// <summary>
    /// XmlUtils.GetValue in extension form; XmlUtils itself is also imported with "using static".
    /// </summary>
    public static class XmlExtensions
    {
        public static string GetValue(this XAttribute xAttribute)
        {
            return XmlUtils.GetValue(xAttribute);
        }
    }
}
