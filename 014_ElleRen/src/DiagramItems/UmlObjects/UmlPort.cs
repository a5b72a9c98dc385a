/*
 * Models a UML port as a UML property that is fixed to a 20 by 20 square and cannot change its
 * container. It creates a ConcreteUmlPort for drawing, can build a new port from a text
 * definition, and saves and loads through the shared UmlProperty helpers.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Reprezentuje port.
    /// </summary>
    [Serializable]
    public class UmlPort : UmlProperty<ConcreteUmlPort>, IUmlEntity
    {
        #region Properties
        /// <summary>
        /// Tag of UML object.
        /// </summary>
        public override String TypeName
        {
            get
            {
                return "port";
            }
        }

        public override bool AllowContainerChange
        {
            get
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Keeps the requested location but forces the size, so bounds (35, 40, 100, 60) become
        /// (35, 40, 20, 20).
        /// </summary>
        public RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            return new RectangleF(bounds.Location, new SizeF(20.0f, 20.0f));
        }

        #region Constructors
        protected UmlPort()
            : base()
        {
        }

        public UmlPort(Project project, String name)
            : base(project, name)
        {
        }

        public UmlPort(Project project, String name, String id)
            : base(project, name, id)
        {
        }
        #endregion

        public RectangleF GetDefaultBounds()
        {
            return new RectangleF(0.0f, 0.0f, 20.0f, 20.0f);
        }

        public override ConcreteUmlPort CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlPort(this, bounds);
        }

        public override ISyntacticItem GetNewItem(Project project, string definition)
        {
            // A fresh port with an empty name is filled from the definition by ParsePartIn, and
            // the result is cast to ISyntacticItem.
            return (ISyntacticItem)ParsePartIn(project, new UmlPort(project, ""), definition);
        }

        #region Saving
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Only the details handled by the shared UmlProperty helper are saved;
            // LoadUmlPropertyFromXElement reads them back.
            SaveUmlPropertyDetail(xw);
        }
        #endregion

        #region Loading
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            LoadUmlPropertyFromXElement(reader, elem);
        }
        #endregion
    }
}
