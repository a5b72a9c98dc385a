using ElleRen.Core.Projecting;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration
{
    /// <summary>
    /// A relationship found in parsed source code, kept until every element is generated: its
    /// kind, its ends (by element, or by name until the element is found) and the role names of
    /// an association's ends.
    /// </summary>
    public class RelationshipDefinition
    {
        public RelationshipType Type { get; set; }

        public ModelElement FromElement { get; set; }

        public string FromName { get; set; }

        public ModelElement ToElement { get; set; }

        public string ToName { get; set; }

        public string StartRole { get; set; }

        public string EndRole { get; set; }
    }
}
