/*
 * Holds one qualifier of an association end and turns it into text, a line of user input or an XML
 * element, and back again. ParseLines and Load both resolve the type name through GetType. GetType
 * falls back to Void for a missing name and to a new UmlType for a name the project does not know.
 * Save writes the type only when it is not empty, so a load without it gives Void again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A qualifier of an association end: a name and an optional type, written "name : type".
    /// </summary>
    [Serializable]
    public class Qualifier
    {
        public Qualifier(string name, UmlType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; set; }

        public UmlType Type { get; set; }

        /// <summary>
        /// Gives "key : String" when a type is set, and just "key" when the type is empty.
        /// </summary>
        public override string ToString() => UmlType.IsEmpty(Type) ? Name : Name + " : " + Type.Name;

        /// <summary>
        /// One qualifier a non-empty line, each "name" or "name : type"; the type is looked up in the project's types.
        /// </summary>
        public static List<Qualifier> ParseLines(Project project, string text)
        {
            var result = new List<Qualifier>();
            // Null text gives an empty list, and splitting on both CR and LF with empty entries
            // removed means "\r\n" leaves no blank lines.
            foreach (string line in (text ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splits only at the first colon, so "a : b:c" gives the name "a" and the type
                // "b:c".
                string[] parts = line.Split(new[] { ':' }, 2);
                string name = parts[0].Trim();
                // A line whose name part is blank, such as " : int", is skipped with no error.
                if (name.Length == 0)
                    continue;
                string typeName = parts.Length > 1 ? parts[1].Trim() : "";
                result.Add(new Qualifier(name, GetType(project, typeName)));
            }
            return result;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteAttributeString("name", Name);
            if (!UmlType.IsEmpty(Type))
                xw.WriteAttributeString("type", Type.Name);
        }

        public static Qualifier Load(Project project, XElement elem) =>
            new Qualifier(SimXmlReader.GetValue(elem.Attribute("name")), GetType(project, SimXmlReader.GetValue(elem.Attribute("type"))));

        private static UmlType GetType(Project project, string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return UmlType.Void;
            // Falls back to a new UmlType with the given name when there is no project or type
            // manager, or when the lookup returns null.
            return project?.TypeManager?.GetTypeByName(typeName, true) ?? new UmlType(typeName);
        }
    }
}
