using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomDiagramming
{
    /// <summary>
    /// The conditions under which a connection of a custom diagram may be drawn: each compares an
    /// operand of the source element (left) with one of the target element (right), or tests an
    /// operand's kind, as its ConditionType says.
    /// </summary>
    [Serializable]
    public class ConnectorConditions
    {
        public List<ConnectorCondition> Items { get; } = new List<ConnectorCondition>();

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("conditions");
            foreach (var condition in Items)
            {
                xw.WriteStartElement("condition");
                xw.WriteAttributeString("type", condition.Type.ToString());
                xw.WriteAttributeString("left", condition.Left ?? "");
                xw.WriteAttributeString("right", condition.Right ?? "");
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>Null when the element is missing (no conditions were saved).</summary>
        public static ConnectorConditions FromXElement(XElement xelem)
        {
            if (xelem == null) return null;
            var result = new ConnectorConditions();
            foreach (XElement xcondition in xelem.Elements("condition"))
            {
                Enum.TryParse(XmlUtils.GetValue(xcondition.Attribute("type")), out ConditionType type);
                result.Items.Add(new ConnectorCondition(type, XmlUtils.GetValue(xcondition.Attribute("left")), XmlUtils.GetValue(xcondition.Attribute("right"))));
            }
            return result;
        }
    }

    [Serializable]
    public class ConnectorCondition
    {
        public ConnectorCondition(ConditionType type, string left, string right)
        {
            Type = type;
            Left = left;
            Right = right;
        }

        public ConditionType Type { get; }

        public string Left { get; }

        public string Right { get; }
    }
}
