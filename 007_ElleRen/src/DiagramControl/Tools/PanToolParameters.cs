/*
 * Holds the pan tool setting for panning without a pressed button, and saves and loads it as a
 * pan-tool-params XML element whose button-pressed attribute holds the inverse of that setting.
 */
using System;
using System.Drawing.Printing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.ProjectXml;

namespace ElleRen.DiagramControl.Tools
{
    public class PanToolParameters : ToolParameters, ISimXmlSerializable
    {
        public bool PanWithoutPressedButton { get; set; }
        public PanToolParameters(bool panWithoutPressedButton)
        {
            PanWithoutPressedButton = panWithoutPressedButton;
        }
        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("pan-tool-params");
            // Written inverted, so a true setting is saved as button-pressed false.
            writer.WriteAttributeString("button-pressed", XmlUtils.BooleanToString(!PanWithoutPressedButton));
            writer.WriteEndElement();
        }
        public void Load(XElement xelement)
        {
            var ctlXmlSerializable = xelement.Element("pan-tool-params");
            // If the element is absent, the current setting is kept.
            if (ctlXmlSerializable == null)
                return;
            // Inverts the attribute back, matching the inversion in Save.
            PanWithoutPressedButton = ! ctlXmlSerializable.Attribute("button-pressed").GetBooleanValue(false);
        }

    }
}
