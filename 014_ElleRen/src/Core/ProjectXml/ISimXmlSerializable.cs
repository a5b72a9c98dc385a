/*
 * Declares an object that writes itself with an XmlTextWriter and reads itself back from an
 * XElement.
 */
using System.Xml;
using ElleRen.Core.Projecting;
using GarreTix.Common;
using System.Xml.Linq;

namespace ElleRen.Core.ProjectXml
{
    public interface ISimXmlSerializable
    {
        void Save(XmlTextWriter writer);
        void Load(XElement xelement);
    }
}
