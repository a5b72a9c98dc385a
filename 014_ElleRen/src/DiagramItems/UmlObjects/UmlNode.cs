/*
 * Models a UML node as an entity that reports itself as a container, is tagged "node", and is
 * drawn through a ConcreteUmlNode. It adds no saved details of its own.
 */
using System;
using System.Xml;
using System.Drawing;
using ElleRen.Projecting;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.ProjectXml;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Reprezentuje uzel.
    /// </summary>
    [Serializable]
    public class UmlNode : UmlEntity
    {
        #region Properties
        /// <summary>
        /// Tag of UML object.
        /// </summary>
        public override String TypeName
        {
            get
            {
                return "node";
            }
        }

        public override bool IsContainer
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Constructors
        protected UmlNode()
            : base()
        {
        }

        public UmlNode(Project project, String name)
            : base(project, name)
        {
        }

        public UmlNode(Project project, String name, String id)
            : base(project, name, id)
        {
        }
        #endregion

        /// <summary>
        /// New nodes start as a 200 by 200 square at the origin.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0.0f, 0.0f, 200.0f, 200.0f);
        }

        /// <summary>
        /// The bounds passed in are used as given; GetDefaultBounds plays no part here.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlNode(this, bounds);
        }

        #region Saving
        /// <summary>
        /// The empty save and load keep a node's stored form to what the base entity writes.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
        #endregion

        #region Loading
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
        #endregion
    }
}
