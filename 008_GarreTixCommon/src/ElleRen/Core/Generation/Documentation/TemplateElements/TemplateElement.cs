/*
 * A template element that carries a command string and a generated identity. Save writes id,
 * command, info text, bounds and the evaluate-at-rendering flag as attributes, followed by an
 * optional style child. Load reverses this, and each optional part falls back when absent: the
 * constructor's fresh identity, and false for the flag.
 */
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Generation.Documentation.TemplateElements
{
    [Serializable]
    public class TemplateElement : DocumentationElement, ITemplateElement
    {
        public string Identity
        {
            get { return identity; }
            set { identity = value; }
        }

        public string Command
        {
            get { return command; }
            set { command = value; }
        }

        private string identity;
        private string command;

        /// <summary>
        /// Each new element gets a new GUID in "N" format: 32 hexadecimal digits with no hyphens.
        /// </summary>
        public TemplateElement(string command)
        {
            this.command = command;
            this.identity = Guid.NewGuid().ToString("N");
        }

        public override void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("template-element");
            // The id attribute is omitted when identity is null or empty.
            if(!string.IsNullOrEmpty(this.identity))
                writer.WriteAttributeString("id", this.identity);
            writer.WriteAttributeString("command", this.command);
            writer.WriteAttributeString("display-text", DisplayedInfoText);
            writer.WriteAttributeString("bounds", XmlUtils.RectangleToString(Bounds));
            // The flag is written only when true. Load reads a missing attribute as false, so both
            // cases round-trip.
            if(this.EvaluateAtRendering)
                writer.WriteAttributeString("evaluate-at-rendering", XmlUtils.BooleanToString(EvaluateAtRendering));
            // The style child is written only when a style is set.
            this.Style?.SaveToXml(writer);
            writer.WriteEndElement();
        }

        public static DocumentationElement Load(XElement elem)
        {
            var result = new TemplateElement(XmlUtils.GetValue(elem.Attribute("command")));
                
            var identity = XmlUtils.GetValue(elem.Attribute("id"));
            // Without a stored id, the element keeps the GUID its constructor just generated.
            if(!string.IsNullOrEmpty(identity))
                result.Identity = identity;
            result.Style = TextStyle.FromXElement(elem.Element("style"));
            result.DisplayedInfoText = XmlUtils.GetValue(elem.Attribute("display-text"));
            result.Bounds = XmlUtils.RectangleFromString(XmlUtils.GetValue(elem.Attribute("bounds")));
            result.EvaluateAtRendering = XmlUtils.GetBooleanValue(elem.Attribute("evaluate-at-rendering"), false);
            return result;
        }

        /// <summary>
        /// The constructor gives the copy a fresh Identity, and CopyBaseTo does not carry the
        /// original's.
        /// </summary>
        public override DocumentationElement DeepCopy()
        {
            TemplateElement element = new TemplateElement(this.command);
            this.CopyBaseTo(element);
            return element;
        }
    }
}
