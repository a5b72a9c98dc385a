using System;
using System.Drawing;
using System.Drawing.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Projecting.Searching;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents a UML comment item.
    /// </summary>
    [Serializable]
    public class UmlComment : AbstractDiagramItem
    {
        /// <summary>
        /// Saved as the text content of the "comment" element and matched by Search.
        /// </summary>
        public string CommentText { get; set; }

        public override string TypeName { get { return "comment"; } }
        /// <summary>
        /// Gets a value indicating whether this instance has stereotypes.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has stereotypes; otherwise, <c>false</c>.
        /// </value>
        public override bool HasStereotypes
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has modifiers.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has modifiers; otherwise, <c>false</c>.
        /// </value>
        public override bool HasModifiers
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has documentation settings.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has documentation settings; otherwise, <c>false</c>.
        /// </value>
        public override bool HasDocumentationSettings
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlComment"/> class.
        /// </summary>
        protected UmlComment()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlComment"/> class.
        /// </summary>
        /// <param name="project">Project that contains this item.</param>
        /// <param name="name">Name of this item.</param>
        /// <param name="id">Unique id of this item.</param>
        /// <param name="commentText">The comment text.</param>
        public UmlComment(Project project, string name, string id, string commentText) : base(project, name, id)
        {
            CommentText = commentText;
        }

        /// <summary>
        /// Sets the initial settings.
        /// </summary>
        public override void SetSettings()
        {
            // comment doesn't have any settings
        }

        /// <summary>
        /// Gets the default bounds of this item.
        /// </summary>
        /// <returns></returns>
        public override RectangleF GetDefaultBounds()
        {
            // Starts at (50, 50) rather than the origin, 140 wide and 100 high.
            return new RectangleF(50, 50, 140, 100);
        }

        /// <summary>
        /// Gets a concrete view of this item.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <returns></returns>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlComment(this, bounds);
        }

        /// <summary>
        /// Saves detail properties as an Xml element with specified writer.
        /// </summary>
        /// <param name="xw">Xml writer.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("comment");
            // WriteString escapes markup characters such as < and &, so any comment text stays
            // inside the element.
            xw.WriteString(CommentText);
            xw.WriteEndElement();
        }

        /// <summary>
        /// When overriden in derived class sets details of this item from XML element.
        /// </summary>
        /// <param name="xElem">The XML element.</param>
        protected override void SetDetailsFromXElement(XElement xElem)
        {
            // Reads the same "comment" element that SaveDetail writes.
            XElement commentElement = xElem.Element("comment");
            CommentText = XmlUtils.GetValue(commentElement);
        }

        /// <summary>
        /// Searches the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        internal override SearchInfo Search(SearchRequest request)
        {
            // The base search runs first, and its success is returned before the comment text is
            // tried.
            SearchInfo baseInfo = base.Search(request);
            if (baseInfo.Successful)
                return baseInfo;

            // Only successful results are returned; a failure from both steps gives
            // SearchInfo.Unsuccessful rather than the last failed result.
            baseInfo = request.EvaluateComment(CommentText);
            if (baseInfo.Successful)
                return baseInfo;

            return SearchInfo.Unsuccessful;
        }
    }
}
