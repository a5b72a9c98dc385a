/*
 * Model element for a prohibition-sign drawing shape that holds one setting, the thickness,
 * creates the diagram element that shows it, and writes that setting to project XML and reads it
 * back. The thickness changes through its property setter, which respects the lock and reports the
 * change, while loading writes the field directly. Save and load use the same element and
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
    /// Drawing shape: a prohibition sign (a ring crossed by a bar). Its settings are saved under a "drawing-prohibition-sign" child element, after what the
    /// base class writes.
    /// </summary>
    [Serializable]
    public class ProhibitionSign : DrawingModelElement<ConcreteProhibitionSign>
    {
        /// <summary>
        /// The starting value, kept when a loaded file has no usable thickness.
        /// </summary>
        private float thickness = 0.2f;

        public override string TypeName => "drawing-prohibition-sign";

        protected ProhibitionSign()
            : base()
        {
        }

        public ProhibitionSign(Project project, string name)
            : base(project, name)
        {
        }

        public ProhibitionSign(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// The ring's and the bar's thickness, as a part of half the smaller side.
        /// </summary>
        [Comparable]
        public float Thickness
        {
            get { return thickness; }
            set
            {
                // Assigning the current value, or any value while the element is locked, does
                // nothing: no change mark, no notification.
                if (thickness != value && !IsLocked())
                {
                    MarkAsChanged();
                    thickness = value;
                    OnPropertyChanged(value, nameof(Thickness));
                }
            }
        }

        public override ConcreteProhibitionSign CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteProhibitionSign(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            xw.WriteStartElement("drawing-prohibition-sign");
            // Invariant culture makes 0.2 always come out as "0.2", even where the locale uses a
            // decimal comma, so the file reads the same anywhere.
            xw.WriteAttributeString("thickness", thickness.ToString(CultureInfo.InvariantCulture));
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            XElement detailElem = elem.Element("drawing-prohibition-sign");
            if (detailElem != null)
            {
                // If the parse fails, the field keeps its current value. Loading sets the field,
                // not the property, so it skips the lock check, change marking and notification.
                if (float.TryParse(SimXmlReader.GetValue(detailElem.Attribute("thickness")), NumberStyles.Float, CultureInfo.InvariantCulture, out float thicknessValue))
                    thickness = thicknessValue;
            }
        }
    }
}
