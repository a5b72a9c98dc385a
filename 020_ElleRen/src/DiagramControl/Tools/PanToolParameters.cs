/*
 * Holds the pan tool's option and stores it in XML as an inverted flag: the button-pressed
 * attribute of the pan-tool-params element is true when panning needs a pressed button, that is,
 * when PanWithoutPressedButton is false. Load reads that element from the children of the given
 * element.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.ProjectXml;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramControl.Tools
{
    public class PanToolParameters : ToolParameters, ISimXmlSerializable
    {
        public bool PanWithoutPressedButton
        {
            get;
            set;
        }
        public PanToolParameters(bool panWithoutPressedButton)
        {
            PanWithoutPressedButton = panWithoutPressedButton;
        }

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("pan-tool-params");
            writer.WriteAttributeString("button-pressed", XmlUtils.BooleanToString(!PanWithoutPressedButton));
            writer.WriteEndElement();
        }

        public void Load(XElement xelement)
        {
            var paramsElement = xelement.Element("pan-tool-params");
            // Without the element the current value is kept.
            if (paramsElement == null)
                return;
            PanWithoutPressedButton = !XmlUtils.GetBooleanValue(paramsElement.Attribute("button-pressed"));
        }
    }
}
