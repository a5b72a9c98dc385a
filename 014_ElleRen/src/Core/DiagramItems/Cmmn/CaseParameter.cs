using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Cmmn
{
    /// <summary>
    /// An input or output parameter of a case, written as a case-parameter element with its id
    /// and name.
    /// </summary>
    [Serializable]
    public class CaseParameter
    {
        public const string XmlTagName = "case-parameter";

        public CaseParameter(string name) : this(name, Guid.NewGuid().ToString())
        {
        }

        public CaseParameter(string name, string uid)
        {
            Name = name;
            Uid = uid;
        }

        public string Uid { get; }

        public string Name { get; set; }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(XmlTagName);
            xw.WriteAttributeString("id", Uid);
            xw.WriteAttributeString("name", Name ?? "");
            xw.WriteEndElement();
        }

        /// <summary>Reads what Save wrote; a parameter without an id gets a new one.</summary>
        public static CaseParameter FromXElement(Project project, XElement elem)
        {
            string uid = SimXmlReader.GetValue(elem.Attribute("id"));
            string name = SimXmlReader.GetValue(elem.Attribute("name")) ?? "";
            return string.IsNullOrEmpty(uid) ? new CaseParameter(name) : new CaseParameter(name, uid);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
