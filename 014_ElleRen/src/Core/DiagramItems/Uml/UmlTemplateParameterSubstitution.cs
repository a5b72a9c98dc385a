using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// What a template binding puts in place of one template parameter (the formal): an element
    /// (the actual) or a value typed in.
    /// </summary>
    [Serializable]
    public class UmlTemplateParameterSubstitution
    {
        public UmlTemplateParameter Formal { get; set; }
        public IIdentifiable Actual { get; set; }
        public string ActualValue { get; set; }

        /// <summary>
        /// "T -> int": the formal's name and what stands in for it.
        /// </summary>
        public override string ToString()
        {
            return Formal?.Name + " -> " + (ActualValue ?? (Actual as INamedItem)?.Name ?? Actual?.ToString());
        }
    }
}
