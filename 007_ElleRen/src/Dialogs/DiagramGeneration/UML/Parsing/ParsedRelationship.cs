/*
 * Plain data holder for one relationship between two parsed boxes, From and To. Each end has its
 * own text, cap, kind and multiplicity, and the connector style and relationship type are each
 * kept both as a string and as an enum value. No property is validated or filled in here.
 */
using System;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedRelationship
    {
        public ParsedBox From { get; set; }
        public ParsedBox To { get; set; }
        public string StartText { get; set; }
        public string EndText { get; set; }
        public string StartCap { get; set; }
        public string EndCap { get; set; }
        public RelationshipKind StartKind { get; set; }
        public RelationshipKind EndKind { get; set; }

        public string ConnectorTypeString { get; set; }
        public ConnectorLineKind ConnectorKind { get; set; }

        /// <summary>
        /// String version of relationship type
        /// </summary>
        public string TypeString { get; set; }
        /// <summary>
        /// Relationship type that indicates the semantics of the relationship
        /// </summary>
        public RelationshipType Type { get; set; }
        public string Guard { get; set; }
        public string Text { get; set; }
        public string StartMultiplicity { get; set; }
        public string EndMultiplicity { get; set; }
    }
}
