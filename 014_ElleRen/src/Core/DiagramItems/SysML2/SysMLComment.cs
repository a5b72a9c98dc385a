using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using GarreTix.Common.Utils;
using ElleRen.ProjectXml;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

/**
 * \file	DiagramItems\SysML2\SysMLComment.cs
 *
 * \brief	Implements the system ml comment base class.
 */

namespace ElleRen.Core.DiagramItems.SysML2
{
    /// <summary>
    /// Base class for SysML Comments
    /// </summary>
    /// <typeparam name="T">The type of node to be used</typeparam>
    public abstract class SysMLComment<T> : SysMLAnnotationNode<T>
         where T : ConcreteDiagramElement, IConcreteSysMLAnnotationNode
    {
        #region Comment Member variables
        /// <summary>
        /// The comment's locale
        /// </summary>
        private string locale;
        #endregion
        #region Comment Public properties

        /// <summary>
        /// Gets or sets the value of the comment's locale
        /// </summary>
        [Comparable]
        [ModelPart(ExcludeFromDetailOverview = true)]
        public string Locale
        {
            get { return locale; }
            set
            {
                // Setting an equal value, or any value while the item is locked, is silently
                // ignored: no change mark and no property notification.
                if (locale != value && !IsLocked())
                {
                    // The item is marked as changed before the field is updated and before
                    // listeners are notified, so handlers already see the new value.
                    MarkAsChanged();
                    locale = value;
                    OnPropertyChanged(value, "Locale");
                }
            }
        }
        #endregion
        #region Comment Constructor(s)

        /// <summary>
        /// Default constructor
        /// </summary>
        public SysMLComment()
        {
        }
        /// <summary>
        /// Parameterized constructor for a comment
        /// </summary>
        /// <param name="project">The project the comment is a part of</param>
        /// <param name="name">The comment's name</param>
        public SysMLComment(Project project, string name)
            : base(project, name)
        {
        }
        /// <summary>
        /// Parameterized constructor for a comment
        /// </summary>
        /// <param name="project">The project the comment is a part of</param>
        /// <param name="name">The comment's name</param>
        /// <param name="id">The comment's unique identifier</param>
        public SysMLComment(Project project, string name, string id)
            : base(project, name, id)
        {
        }
        #endregion

        #region Comment Public methods

        /// <summary>
        /// Save comment specific details
        /// </summary>
        /// <param name="xw">The XmlTextWriter writing the save file</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Base details are written first so the comment element follows them;
            // SetDetailsFromXElement reads the same "comment" child back by name, so the two
            // methods must keep the element and attribute names in step.
            base.SaveDetail(xw);
            xw.WriteStartElement("comment");
            xw.WriteAttributeString("locale", this.locale);
            xw.WriteEndElement();
        }
        /// <summary>
        /// Reads the comment specific details from the provided XML Element
        /// </summary>
        /// <param name="xElem">The <see cref="T:System.Xml.Linq.XElement"/> contain the instructions for how to read the node</param>
        /// <param name="reader">The <see cref="T:ElleRen.Core.ProjectXml.SimXmlReader"/> used to read in the comment</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            base.SetDetailsFromXElement(reader, xElem);
            // A saved item without a "comment" child gives null here, and the attribute lookup on
            // the next line then throws.
            XElement commentElem = xElem.Element("comment");
            // The field is assigned directly rather than through Locale, so loading neither
            // respects the lock nor marks the item as changed.
            this.locale = XmlUtils.GetValue(commentElem.Attribute("locale"));
        }
        /// <summary>
        /// Gets the SysML textual definition of this comment
        /// </summary>
        /// <param name="level">The indentation level to use</param>
        /// <returns>The string containing the example SysML textual notation</returns>
        public override string GetSysMLDefinitionText(int level = 0)
        {
            StringBuilder sb = new StringBuilder();
            string textTypeName = GetSysMLElementTextDefinitionName();
            // A subclass that returns null from GetSysMLElementTextDefinitionName produces an
            // empty string.
            if (textTypeName != null)
            {
                // Despite its name, this holds the indentation: four spaces per level, so level 2
                // gives eight spaces.
                string newLine = new string(' ', level * 4);
                sb.Append(newLine);
                sb.Append(textTypeName);
                sb.Append(" ");
                // Only the first related element is named; any further related elements are left
                // out of the text.
                var relatedNodes = GetRelatedElements<ISysMLElement>();
                if (relatedNodes.Any())
                {
                    sb.Append("about ");
                    // The first related element is cast to INamedItem, so a related element that
                    // does not implement it makes this line throw.
                    sb.Append(((INamedItem)relatedNodes.FirstOrDefault()).Name);
                    sb.Append(" ");
                }
                else if (!string.IsNullOrWhiteSpace(Name))
                {
                    sb.AppendLine(Name);
                    sb.Append(newLine);
                }
                sb.Append("/*");
                sb.Append(Body);
                sb.AppendLine("*/");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Returns the textual SysML element name.
        /// </summary>
        /// <returns>The string containing the SysML type designation in text</returns>
        public override string GetSysMLElementTextDefinitionName()
        {
            return "comment";
        }
        #endregion
    }
}
