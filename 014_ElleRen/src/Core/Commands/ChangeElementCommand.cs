using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Comparison;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Gives an element what a comparison found different on the other (right) side: the values of
    /// its properties, and its named fields (a field only on the right is added, one only on the
    /// element is removed, a changed one takes the right one's values or, where they can't be set,
    /// is replaced by it). Undo restores the values and the fields the element had.
    /// </summary>
    public class ChangeElementCommand : ChangeTrackedCommand
    {
        private readonly IModelElement element;
        private readonly ComparisonResult result;
        private readonly List<(object Target, PropertyInfo Property, object OldValue, object NewValue)> values = new();
        private List<INamedField> oldFields;
        private List<INamedField> newFields;

        public ChangeElementCommand(IModelElement element, ComparisonResult result)
            : base(element)
        {
            this.element = element;
            this.result = result;
        }

        protected override void SpecificExecute()
        {
            oldFields = element.GetAllNamedFields();
            newFields = oldFields.ToList();
            foreach (ComparedItem detail in result.Details)
            {
                if (detail.Content is INamedField || detail.OtherContent is INamedField)
                    ChangeField(detail);
                else
                    AddValue(element, detail);
            }
            SpecificRedo();
        }

        private void ChangeField(ComparedItem detail)
        {
            var field = detail.Content as INamedField;
            if (detail.Result == ComparisonResultType.OnlyLeft)
                newFields.Remove(field);
            else if (detail.Result == ComparisonResultType.OnlyRight)
                newFields.Add(field);
            else if (!detail.Details.All(x => AddValue(field, x)))
                newFields[newFields.IndexOf(field)] = (INamedField)detail.OtherContent;
        }

        private bool AddValue(object target, ComparedItem detail)
        {
            PropertyInfo property = target.GetType().GetProperty(detail.Name);
            if (property == null || !property.CanWrite || !property.PropertyType.IsInstanceOfType(detail.OtherContent) && detail.OtherContent != null)
                return false;
            values.Add((target, property, property.GetValue(target), detail.OtherContent));
            return true;
        }

        protected override void SpecificUndo()
        {
            values.ForEach(x => x.Property.SetValue(x.Target, x.OldValue));
            Set(oldFields);
        }

        protected override void SpecificRedo()
        {
            values.ForEach(x => x.Property.SetValue(x.Target, x.NewValue));
            Set(newFields);
        }

        private void Set(List<INamedField> fields)
        {
            foreach (BaseField field in fields.OfType<BaseField>().Except(element.GetAllNamedFields().OfType<BaseField>()))
                field.ClearOwner();
            element.SetNamedFields(fields);
            element.InvalidateLayoutOfAllInstances();
        }
    }
}
