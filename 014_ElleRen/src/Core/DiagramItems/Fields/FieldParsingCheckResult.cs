using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// What checking a field's new text found before the text is parsed in: whether the text can
    /// be parsed at all, and the parts that name something the project lacks (an unknown type,
    /// an element that is not found), which the editor offers to resolve.
    /// </summary>
    public class FieldParsingCheckResult
    {
        public FieldParsingCheckResult(object field, IConcreteDiagramElement parent, bool isParsable)
        {
            Field = field;
            Parent = parent;
            IsParsable = isParsable;
        }

        /// <summary>The edited field (an attribute, an operation ...).</summary>
        public object Field { get; }

        /// <summary>The diagram element that shows the field.</summary>
        public IConcreteDiagramElement Parent { get; }

        /// <summary>The field of the diagram that was edited, when the check came from one.</summary>
        public DiagramNavigableField DiagramField { get; set; }

        public bool IsParsable { get; set; }

        public List<FieldParsingError> Errors { get; } = new List<FieldParsingError>();

        public bool HasErrors => Errors.Count > 0;

        public void AddError(FieldParsingError error)
        {
            Errors.Add(error);
        }
    }
}
