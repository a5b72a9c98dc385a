using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Mapping;

namespace ElleRen.Core.Duplication
{
    /// <summary>
    /// What Duplicator.DuplicateDiagram made: the copy, the diagram of the original's and copy's
    /// elements side by side and the mapping definition when asked for, and how the original's
    /// elements and model elements map to their copies.
    /// </summary>
    public class DuplicationResult
    {
        public Diagram DuplicatedDiagram { get; set; }

        public Diagram RelationshipDiagram { get; set; }

        public MappingDefinition MappingDefinition { get; set; }

        /// <summary>Each original diagram element's Iid with its copy.</summary>
        public Dictionary<string, IConcreteDiagramElement> OriginalIids { get; } = new Dictionary<string, IConcreteDiagramElement>();

        /// <summary>Each original model element with its copy; empty when the copy shares the original's model.</summary>
        public Dictionary<IModelElement, IModelElement> CopiedModelElements { get; } = new Dictionary<IModelElement, IModelElement>();
    }
}
