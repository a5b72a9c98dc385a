/*
 * Models one attribute of a UML class: its name, type, visibility, multiplicity, ordering, flags,
 * stereotypes and documentation. ParseAttributeIn reads an edited line such as "+ count : int = 0"
 * into an attribute. GetAttributeString writes it back in the same shape for display.
 * GetFromXElement and Save read and write the project XML form, using matching attribute names.
 * The Type setter keeps the types' reference bookkeeping in step, and the move and remove methods
 * return commands that act on this attribute.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;

using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;
using ElleRen.Types;


namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// How a multiplicity is qualified; Default prints nothing after the multiplicity and is not
    /// written to XML.
    /// </summary>
    public enum UmlAttributeOrdering
    {
        Default,
        Unordered,
        Ordered
    }

    [Serializable]
    public class UmlAttribute : IStereotypable, IMovableField, IRemovableField, IItemField, IDocumentable, ISubElement
    {
        private UmlClass owner;
        /// <summary>
        /// Starts as UmlType.Void, and the Type setter turns null into Void; GetAttributeString
        /// leaves out the type part while it is Void.
        /// </summary>
        private UmlType type = UmlType.Void;
        private List<string> stereotypes = new List<string>();

        private UmlAttributeOrdering ordering = UmlAttributeOrdering.Default;
        private bool isAbstract;
        private bool isVirtual;
        private bool isStatic;

        private FormattedText documentation = null;

        /// <summary>
        /// Id is "a", then the GUID's 32 hex digits, then the current millisecond (0 to 999), for
        /// example "a" + 32 digits + "457".
        /// </summary>
        protected UmlAttribute()
        {
            Id = "a" + Guid.NewGuid().ToString("N") + DateTime.Now.Millisecond;
        }

        /// <summary>
        /// Also sets public visibility; GetFromXElement starts from this constructor and then
        /// overwrites each field it reads.
        /// </summary>
        public UmlAttribute(string name)
            : this()
        {
            Name = name;
            this.Visibility = VisibilityTypes.Public;
        }

        public UmlAttribute(string name, UmlType type, VisibilityType visibility)
            : this()
        {
            Name = name;
            Type = type;
            Visibility = visibility;
        }

        public UmlAttribute(string name, UmlType type, VisibilityType visibility, string defaultValue)
            : this()
        {
            Name = name;
            Type = type;
            Visibility = visibility;
            DefaultValue = defaultValue;
        }

        /// <summary>
        /// Keeps the same Id, so the copy stands for the same attribute. It gets its own stereotype
        /// list, but the type field is assigned directly, skipping the Type setter and its
        /// reference calls.
        /// </summary>
        public UmlAttribute(UmlAttribute attribute)
        {
            this.DefaultValue = attribute.DefaultValue;
            this.documentation = attribute.documentation;
            this.Id = attribute.Id;
            this.isAbstract = attribute.isAbstract;
            this.isStatic = attribute.isStatic;
            this.isVirtual = attribute.isVirtual;
            this.Name = attribute.Name;
            this.owner = attribute.owner;
            this.stereotypes = new List<string>(attribute.stereotypes);
            this.type = attribute.type;
            this.Visibility = attribute.Visibility;
            this.Multiplicity = attribute.Multiplicity;
        }

        public UmlClass Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public string TypeName
        {
            get { return "attribute"; }
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public UmlType Type
        {
            get { return type; }
            set
            {
                // Acts only on a real change. The old type is asked to drop this attribute if it
                // is temporary, then the new type (Void for null) records the reference; assigning
                // the same type again does nothing.
                if (type != value)
                {
                    type.RemoveIfTemporary(this);
                    type = value ?? UmlType.Void;
                    type.NotifyReference(this);
                }
            }
        }
        public VisibilityType Visibility { get; set; }
        public string DefaultValue { get; set; }
        public string Multiplicity { get; set; }

        public UmlAttributeOrdering Ordering
        {
            get { return ordering; }
            set { ordering = value; }
        }

        public bool IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }

        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        public bool IsStatic
        {
            get { return isStatic; }
            set { isStatic = value; }
        }

        public List<string> Stereotypes
        {
            get { return stereotypes; }
        }

        public FormattedText Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        public override string ToString()
        {
            return GetAttributeString(true);
        }

        public static UmlAttribute ParseAttribute(Project project, string text)
        {
            // Parses into a fresh attribute from the protected constructor, so visibility keeps
            // its default unless the text gives a symbol.
            return ParseAttributeIn(project, new UmlAttribute(), text);
        }

        public static UmlAttribute ParseAttributeIn(Project project, UmlAttribute attribute,string text)
        {
            // Reads "[visibility] [«stereotypes»] [_ ] name [: type] [= default]". For "+ «id,
            // key» count : int = 0", the groups give "+", stereotypes "id" and "key", name
            // "count", type "int" and default "0". An underscore followed by spaces marks the
            // attribute static.
            Regex regex = new Regex(@"\s*(?<Visibility>[+\-~#])?\s*((<<|«)(?<Stereotypes>[^>»]*)(>>|»))?\s*(?<Static>_ +)?(?<Name>[^:=]*):?(?<Type>[^=]*)?=?\s*(?<DefaultValue>.*)");

            Match match = regex.Match(text);

            string name = match.Groups["Name"].Value.Trim();
            attribute.Name = name;

            // Split on commas or semicolons, with empty pieces dropped. The old list is always
            // cleared, so text without «...» leaves no stereotypes.
            string[] stereotypes = match.Groups["Stereotypes"].Value.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
            attribute.Stereotypes.Clear();
            if (stereotypes.Length > 0)
                foreach (string st in stereotypes)
                    attribute.Stereotypes.Add(st.Trim());

            // Visibility changes only when one of +, -, ~ or # is present; otherwise the attribute
            // keeps its current one.
            if (!string.IsNullOrEmpty(match.Groups["Visibility"].Value))
                attribute.Visibility = VisibilityType.Parse(match.Groups["Visibility"].Value);

            // Type text is what lies between the first colon and the first equals sign; with no
            // colon it is empty. Name, type and default value are overwritten on each parse, but
            // IsStatic is only ever set here, never cleared.
            attribute.Type = project.TypeManager.GetTypeByName(match.Groups["Type"].Value.Trim(), true);
            attribute.DefaultValue = match.Groups["DefaultValue"].Value.Trim();

            if (!string.IsNullOrEmpty(match.Groups["Static"].Value))
                attribute.IsStatic = true;
            return attribute;
        }

        /// <summary>
        /// Builds the display form from the parts that are set, for example "+ «id» count[0..*
        /// ordered] : int = 0".
        /// </summary>
        internal string GetAttributeString(bool withVisibility)
        {
            StringBuilder sb = new StringBuilder();
            if (withVisibility)
            {
                sb.Append(Visibility.Symbol);
                sb.Append(" ");
            }

            if (stereotypes.Count > 0)
            {
                sb.Append("«");
                // Each stereotype is followed by a comma and the last comma is then removed,
                // giving «a,b»; an empty list skips the block.
                foreach (string item in stereotypes)
                {
                    sb.Append(item);
                    sb.Append(",");

                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append("» ");
            }

            sb.Append(Name);

            if (!string.IsNullOrEmpty(Multiplicity))
            {
                sb.Append("[");
                sb.Append(Multiplicity);

                // Ordering appears only inside the multiplicity brackets, so it is not shown when
                // Multiplicity is empty; Default adds nothing.
                switch (ordering)
                {
                    case UmlAttributeOrdering.Ordered:
                        sb.Append(" ordered");
                        break;
                    case UmlAttributeOrdering.Unordered:
                        sb.Append(" unordered");
                        break;
                }
                sb.Append("]");
            }

            if (Type != UmlType.Void)
            {
                sb.Append(" : ");
                sb.Append(Type.Name);
            }

            if (!string.IsNullOrEmpty(DefaultValue))
            {
                sb.Append(" = ");
                sb.Append(DefaultValue);
            }
            return sb.ToString();
        }

        public Command GetMoveUpCommand()
        {
            return new MoveAttributeUpCommand(this);
        }

        public Command GetMoveDownCommand()
        {
            return new MoveAttributeDownCommand(this);
        }

        public Command GetRemoveCommand()
        {
            return new RemoveAttributeCommand(this);
        }

        /// <summary>
        /// The inverse of Save. The type is resolved from both the saved type id and type name. A
        /// missing ordering attribute falls to Default in OrderingFromString, and the stereotypes
        /// and documentation children are optional.
        /// </summary>
        internal static UmlAttribute GetFromXElement(Project project, XElement elem)
        {
            UmlAttribute att = new UmlAttribute("");
            att.Id = SimXmlReader.GetValue(elem.Attribute("id")); 
            att.Name = SimXmlReader.GetValue(elem.Attribute("name")); 
            att.Type = project.TypeManager.GetTypeOrCreateNew(SimXmlReader.GetValue(elem.Attribute("type-id")), SimXmlReader.GetValue(elem.Attribute("type"))); 
            att.Visibility = VisibilityTypes.ParseVisibilityByName(SimXmlReader.GetValue(elem.Attribute("visibility"))); 
            att.IsAbstract = SimXmlReader.GetBoolean(elem.Attribute("abstract"));
            att.IsVirtual = SimXmlReader.GetBoolean(elem.Attribute("virtual"));
            att.IsStatic = SimXmlReader.GetBoolean(elem.Attribute("static"));
            att.DefaultValue = SimXmlReader.GetValue(elem.Attribute("default-value")); 
            att.Multiplicity = SimXmlReader.GetValue(elem.Attribute("multiplicity")); 
            att.Ordering = UmlAttribute.OrderingFromString( SimXmlReader.GetValue(elem.Attribute("ordering") )); 
            if (elem.Element("stereotypes") != null)
            {
                foreach (XElement stereoElem in elem.Element("stereotypes").Elements("stereotype"))
                {
                    string stereo = XmlUtils.GetValue(stereoElem);
                    att.Stereotypes.Add(stereo);
                }
            }
            if (elem.Element("documentation") != null)
            {
                att.Documentation = SimXmlReader.LoadDocumentation( elem.Element("documentation"));
            }
            return att;
        }

        internal void Save(System.Xml.XmlTextWriter xw)
        {
            // Default value, multiplicity and a Default ordering are left out when not set. The
            // stereotypes element is always written, even with no children, and both type name and
            // type id are saved for loading.
            xw.WriteStartElement("attribute");
            xw.WriteAttributeString("id", Id);
            xw.WriteAttributeString("name", Name);
            xw.WriteAttributeString("type", Type.Name);
            xw.WriteAttributeString("type-id", Type.Id);
            xw.WriteAttributeString("visibility", Visibility.Name);
            xw.WriteAttributeString("abstract", SimXmlWriter.BooleanToString(IsAbstract));
            xw.WriteAttributeString("virtual", SimXmlWriter.BooleanToString(IsVirtual));
            xw.WriteAttributeString("static", SimXmlWriter.BooleanToString(IsStatic));
            if (!string.IsNullOrEmpty(DefaultValue))
                xw.WriteAttributeString("default-value", DefaultValue);
            if (!string.IsNullOrEmpty(Multiplicity))
                xw.WriteAttributeString("multiplicity", Multiplicity);

            if (ordering != UmlAttributeOrdering.Default)
            {
                xw.WriteAttributeString("ordering", OrderingToString(ordering));
            }

            xw.WriteStartElement("stereotypes");
            foreach (string stereotype in Stereotypes)
            {
                xw.WriteElementString("stereotype", stereotype);
            }
            xw.WriteEndElement();
            SimXmlWriter.SaveDocumentation(xw, Documentation);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Writes the XML words "default", "ordered" and "unordered".
        /// </summary>
        public static string OrderingToString(UmlAttributeOrdering value)
        {
            switch (value)
            {
                case UmlAttributeOrdering.Default:
                    return "default";
                case UmlAttributeOrdering.Ordered:
                    return "ordered";
                case UmlAttributeOrdering.Unordered:
                    return "unordered";
                default:
                    return "default";
            }
        }
        /// <summary>
        /// Reverses OrderingToString. Any other text, including "default" and null, maps to
        /// Default.
        /// </summary>
        public static UmlAttributeOrdering OrderingFromString(string value)
        {
            switch (value)
            {
                case "ordered":
                    return UmlAttributeOrdering.Ordered;
                case "unordered":
                    return UmlAttributeOrdering.Unordered;
                default:
                    return UmlAttributeOrdering.Default;
            }
        }
    }
}
