using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Replaces a field list of an element from an editor's mapping of edited fields to the fields
    /// they came from: an edited field with an original is written into that original, so that
    /// references to it stay; one without an original (null) is added as it is; originals missing
    /// from the mapping are removed. Undo gives the former list and values back.
    /// </summary>
    public abstract class ChangeFieldListCommand<TField> : ChangeTrackedCommand where TField : BaseField
    {
        private readonly Dictionary<TField, TField> newToOriginal;
        private List<KeyValuePair<TField, TField>> savedToOriginal;

        protected ChangeFieldListCommand(IChangeTrackable element, Dictionary<TField, TField> newToOriginalMapping)
            : base(element)
        {
            newToOriginal = new Dictionary<TField, TField>(newToOriginalMapping);
        }

        protected abstract IList<TField> Fields { get; }

        protected abstract void SetFields(IEnumerable<TField> fields);

        /// <summary>A copy of the field's values, for undo.</summary>
        protected abstract TField Copy(TField field);

        protected override void SpecificExecute()
        {
            savedToOriginal = Fields.Select(x => new KeyValuePair<TField, TField>(Copy(x), x)).ToList();
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            SetFields(CopyInto(savedToOriginal));
        }

        protected override void SpecificRedo()
        {
            SetFields(CopyInto(newToOriginal));
        }

        private static List<TField> CopyInto(IEnumerable<KeyValuePair<TField, TField>> valuesToTargets)
        {
            var fields = new List<TField>();
            foreach (var (values, target) in valuesToTargets)
            {
                if (target == null)
                {
                    fields.Add(values);
                    continue;
                }
                target.CopyFrom(values, false);
                fields.Add(target);
            }
            return fields;
        }
    }
}
