/*
 * Frame<T> is an abstract model element that acts as a container and carries a FrameType and a
 * flag. When the flag is set, the frame's name is taken from, and written to, the first associated
 * diagram. The frame type is saved as the "type" attribute of a "frame" element and read back
 * through FrameType.FromCode. Parameters collects the owned activity parameter nodes, and
 * GetParameterString formats such a list into a signature suffix placed after a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System.Text;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents a UML frame.
    /// </summary>
    /// <typeparam name="T">The diagram presentation element type.</typeparam>
    [Serializable]
    public abstract class Frame<T> : ModelElement<T>, IFrame
        where T : IConcreteDiagramElement
    {
        #region Private Fields

        private bool isDiagramFrame;
        private FrameType frameType;

        #endregion

        #region Public Properties

        public override bool IsContainer
        {
            get { return true; }
        }

        public bool IsDiagramFrame
        {
            get { return isDiagramFrame; }
            set { isDiagramFrame = value; }
        }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        public override string Name
        {
            get
            {
                // A diagram frame has no name of its own, so both get and set go to the first
                // associated diagram; First() throws if the frame has no associated diagram.
                if (isDiagramFrame)
                    return AssociatedDiagrams.First().Name;
                else
                    return base.Name;
            }
            set
            {
                if (isDiagramFrame)
                    AssociatedDiagrams.First().Name = value;
                else
                    base.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the frame.
        /// </summary>
        /// <value>The type of the frame.</value>
        [Comparable]
        public FrameType FrameType
        {
            get { return frameType; }
            set
            {
                // Only a real change marks the element as changed, but the value is assigned
                // either way.
                if (frameType != value)
                    MarkAsChanged();

                frameType = value;
            }
        }

        public string FrameTypeText
        {
            get
            {
                // A frame without a type gives an empty string rather than null.
                return frameType == null ? "" : frameType.Code;
            }
        }

        public IEnumerable<UmlActivityParameterNode> Parameters
        {
            // ToList makes a snapshot, so later changes to OwnedItems do not show up in a list
            // already returned.
            get { return OwnedItems.Where(x => x is UmlActivityParameterNode).Select(x => (UmlActivityParameterNode) x).ToList(); }
        }

        #endregion

        #region Constructors

        protected Frame()
        {
        }

        public Frame(Project project, FrameType frameType, string name)
            : base(project, name)
        {
            this.frameType = frameType;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="Frame"/> class, with the specified project, name, and id.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="frameType">The frame type.</param>
        /// <param name="name">The name.</param>
        /// <param name="id">The id.</param>
        public Frame(Project project, FrameType frameType, string name, string id)
            : base(project, name, id)
        {
            this.frameType = frameType;
        }

        #endregion

        #region Public Methods

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("frame");

            // With no frame type the "frame" element is still written, but empty.
            if (frameType != null)
                xw.WriteAttributeString("type", frameType.Code);

            xw.WriteEndElement();
        }
        #endregion

        #region  Protected Methods
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            var frameType = elem.Element("frame");

            // Assigning through the property rather than the field means a loaded type that
            // differs from the current one calls MarkAsChanged.
            FrameType = Diagrams.FrameType.FromCode(SimXmlReader.GetValue(frameType.Attribute("type")));
        }
        #endregion

        #region Public Static Methods

        public static string GetParameterString(List<UmlActivityParameterNode> parameters)
        {
            var sb = new StringBuilder();

            // An empty list gives an empty string, with no parentheses.
            if (parameters.Count > 0)
            {
                foreach (var parameter in parameters)
                {
                    // Unnamed Return parameters are left out here because they are written after
                    // the closing parenthesis as the return type.
                    if (!string.IsNullOrWhiteSpace(parameter.Name) || parameter.Direction != ParameterDirectionType.Return)
                    {
                        if (parameter.Direction != ParameterDirectionType.NotSpecified)
                        {
                            // The enum member name is lowercased, so Return gives "return".
                            sb.Append(parameter.Direction.ToString().ToLower());
                            sb.Append(" ");
                        }
                        sb.Append(parameter.Name);

                        if (parameter.Type != null && parameter.Type != UmlType.Void)
                        {
                            sb.Append(" : ");
                            sb.Append(parameter.Type.Name);
                        }

                        sb.Append(", ");
                    }
                }

                if (sb.Length > 0)
                {
                    // Removes the ", " left after the last entry.
                    sb.Remove(sb.Length - 2, 2);
                }

                sb.Insert(0, " (");

                sb.Append(")");

                // Several unnamed returns are joined with ", ". For example, a NotSpecified
                // parameter x of type Integer plus an unnamed return of type Boolean gives " (x :
                // Integer) : Boolean".
                string returnTypeText = string.Join(", ", parameters.Where(x => x.Direction == ParameterDirectionType.Return && string.IsNullOrWhiteSpace(x.Name)).Select(x => x.Type.Name).ToArray());

                if (returnTypeText.Length > 0)
                {
                    sb.Append(" : ");
                    sb.Append(returnTypeText);
                }
            }

            return sb.ToString();
        }
        #endregion
    }
}
