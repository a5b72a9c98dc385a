/*
 * Defines two placeholder model elements, one for plain text and one for formatted text, which
 * both report themselves as null objects. Each passes project, name and uid to the base
 * constructor, names its type "text" or "formatted-text", returns null instead of a diagram
 * element, and writes and reads no details of its own.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Drawing
{
    ///<summary>
    ///Do not use - abstract class.
    ///</summary>
    [System.Serializable]
    public class AbstractTextItem : ModelElement
    {
        /// <summary>
        /// Always true, so this item marks itself as a null object rather than a real element.
        /// </summary>
        public override bool IsNullObject
        {
            get { return true; }
        }

        public override string TypeName
        {
            get
            {
                return "text";
            }
        }

        /// <summary>
        /// Do not use - for serialization
        /// </summary>
        protected AbstractTextItem() { }
        public AbstractTextItem(Project project,
               string name, string uid)
            : base(project, name, uid)
        {
        }

        /// <summary>
        /// Always null, so this item never yields a shape to draw, whatever bounds are given.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(System.Drawing.RectangleF bounds)
        {
            return null;
        }

        /// <summary>
        /// Writes nothing, so only what the base class saves reaches the file.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {

        }

        /// <summary>
        /// Reads nothing; any child content of elem is left untouched.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
           
        }
    }

    ///<summary>
    ///Do not use - abstract class.
    ///</summary>
    [System.Serializable]
    public class AbstractFormattedTextItem : ModelElement
    {
        /// <summary>
        /// Always true, as for the plain text placeholder above.
        /// </summary>
        public override bool IsNullObject
        {
            get { return true; }
        }

        public override string TypeName
        {
            get
            {
                return "formatted-text";
            }
        }

        /// <summary>
        /// Do not use - for serialization
        /// </summary>
        protected AbstractFormattedTextItem() { }
        public AbstractFormattedTextItem(Project project,
               string name, string uid)
            : base(project, name, uid)
        {
        }

        /// <summary>
        /// Always null, so formatted text gets no diagram element either.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(System.Drawing.RectangleF bounds)
        {
            return null;
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
