/*
 * Holds, for one connection of a custom diagram, whether every relationship may join its ends or
 * only the listed relationship definitions, each with its own conditions. Save writes a
 * "permissions" element and FromXElement reads one back, looking up each "ref" among the diagram's
 * element definitions. Save writes either the shared Conditions or the listed relationships,
 * depending on AllRelationshipAllowed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomDiagramming
{
    /// <summary>
    /// Which relationships may join the two ends of a connection: all of them (with Conditions for
    /// the connection as a whole) or the listed ones, each with its own conditions or none.
    /// </summary>
    [Serializable]
    public class ConnectionPermissions
    {
        public bool AllRelationshipAllowed { get; set; }

        public Dictionary<ElementDefinition, ConnectorConditions> AllowedRelationships { get; } = new Dictionary<ElementDefinition, ConnectorConditions>();

        public ConnectorConditions Conditions { get; set; }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("permissions");
            if (AllRelationshipAllowed)
            {
                xw.WriteAttributeString("all-allowed", XmlUtils.BooleanToString(true));
                // A null Conditions writes no "conditions" element, which reads back as null.
                Conditions?.Save(xw);
            }
            else
            {
                foreach (var pair in AllowedRelationships)
                {
                    xw.WriteStartElement("allowed-relationship");
                    xw.WriteAttributeString("ref", pair.Key.ID);
                    // A null value writes no "conditions" element, so FromXElement gives that
                    // relationship null conditions again.
                    pair.Value?.Save(xw);
                    xw.WriteEndElement();
                }
            }
            xw.WriteEndElement();
        }

        public static ConnectionPermissions FromXElement(XElement xelem, CustomDiagramDefinition diagram)
        {
            var result = new ConnectionPermissions();
            // A missing element yields permissions that allow nothing: the flag is false and the
            // list is empty.
            if (xelem == null) return result;

            result.AllRelationshipAllowed = XmlUtils.GetBooleanValue(xelem.Attribute("all-allowed"));
            result.Conditions = ConnectorConditions.FromXElement(xelem.Element("conditions"));
            foreach (XElement xrelationship in xelem.Elements("allowed-relationship"))
            {
                ElementDefinition relationship = diagram.GetElementDefinition(XmlUtils.GetValue(xrelationship.Attribute("ref")));
                // A ref naming no definition is dropped, and a repeated ref keeps its first
                // conditions, because Add throws on a duplicate key.
                if (relationship != null && !result.AllowedRelationships.ContainsKey(relationship))
                    result.AllowedRelationships.Add(relationship, ConnectorConditions.FromXElement(xrelationship.Element("conditions")));
            }
            return result;
        }
    }
}
