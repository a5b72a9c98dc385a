/*
 * Model element for a ribbon drawing shape that holds two settings, the fold offset and the ends'
 * size, creates the diagram element that shows it, and writes both to project XML and reads them
 * back. Each setting changes through a property setter that respects the lock and reports the
 * change, while loading writes the fields directly. Save and load use the same element and
 * attribute names.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Drawing
{
    /// <summary>
    /// Drawing shape: a ribbon (banner) with folded ends. Its settings are saved under a "drawing-ribbon" child element, after what the
    /// base class writes.
    /// </summary>
    [Serializable]
    public class Ribbon : DrawingModelElement<ConcreteRibbon>
    {
        /// <summary>
        /// Both defaults stay in place when a loaded file lacks a usable value for that setting.
        /// </summary>
        private float offset = 0.1f;
        private float size = 0.1f;

        public override string TypeName => "drawing-ribbon";

        protected Ribbon()
            : base()
        {
        }

        public Ribbon(Project project, string name)
            : base(project, name)
        {
        }

        public Ribbon(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// How far the folded ends reach in, as a part of the width.
        /// </summary>
        [Comparable]
        public float Offset
        {
            get { return offset; }
            set
            {
                // An equal value or a locked element leaves everything as it was: no change mark
                // and no notification.
                if (offset != value && !IsLocked())
                {
                    MarkAsChanged();
                    offset = value;
                    OnPropertyChanged(value, nameof(Offset));
                }
            }
        }

        /// <summary>
        /// The ends' height, as a part of the height.
        /// </summary>
        [Comparable]
        public float Size
        {
            get { return size; }
            set
            {
                // Same guard as Offset: an equal value or a lock means no change mark and no
                // notification.
                if (size != value && !IsLocked())
                {
                    MarkAsChanged();
                    size = value;
                    OnPropertyChanged(value, nameof(Size));
                }
            }
        }

        public override ConcreteRibbon CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteRibbon(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            xw.WriteStartElement("drawing-ribbon");
            // Invariant culture writes 0.1 as "0.1" whatever the locale, matching the invariant
            // parse on load.
            xw.WriteAttributeString("offset", offset.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("size", size.ToString(CultureInfo.InvariantCulture));
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            XElement detailElem = elem.Element("drawing-ribbon");
            if (detailElem != null)
            {
                // The two attributes are parsed one at a time, so a bad offset still lets a good
                // size load. A failed parse keeps the field's current value, and the direct field
                // write skips the lock check and notification.
                if (float.TryParse(SimXmlReader.GetValue(detailElem.Attribute("offset")), NumberStyles.Float, CultureInfo.InvariantCulture, out float offsetValue))
                    offset = offsetValue;
                if (float.TryParse(SimXmlReader.GetValue(detailElem.Attribute("size")), NumberStyles.Float, CultureInfo.InvariantCulture, out float sizeValue))
                    size = sizeValue;
            }
        }
    }
}
