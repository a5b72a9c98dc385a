/*
 * Rejects tracked changes by resolving the principal to its ModelElementBase, either through
 * IModelElement.Base or by the principal itself. An element marked Added is handed to the command
 * that RejectAdding returns. For any other element, Execute compares the writable, non-indexed
 * public properties of the current model with those of the previous state's model. Each property
 * that differs is recorded in two parallel lists. Redo writes the previous values and marks the
 * element Unchanged, and Undo writes the rejected values back and restores the former mark. If no
 * element resolves, Execute, Undo and Redo do nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ChangeTracking
{
    /// <summary>
    /// Rejects the tracked changes of an element: an added element is removed (through the
    /// element's own command), any other takes back the values its previous state holds and is
    /// marked unchanged. Undo gives back the rejected values and tracking mark.
    /// </summary>
    public class RejectChangesCommand : Command
    {
        /// <summary>
        /// Properties with these names are left out of the comparison, so their values never move
        /// between the current model and the previous one.
        /// </summary>
        private static readonly HashSet<string> keptProperties = new HashSet<string> { "Base", "PreviousModelState", "ChangeTrackingState" };

        private GarreTix.Common.Commands.Command addingCommand;
        private ModelElementBase element;
        private ChangeTrackingState oldState;
        private readonly List<KeyValuePair<PropertyInfo, object>> rejectedValues = new List<KeyValuePair<PropertyInfo, object>>();
        private readonly List<KeyValuePair<PropertyInfo, object>> previousValues = new List<KeyValuePair<PropertyInfo, object>>();

        public IChangeTrackingPrincipal Principal
        {
            get { return (IChangeTrackingPrincipal)Parameter; }
        }

        public RejectChangesCommand(IChangeTrackingPrincipal principal)
            : base(principal)
        {
        }

        public override Command Execute()
        {
            element = (Principal as IModelElement)?.Base ?? Principal as ModelElementBase;
            // element stays null here, and Undo and Redo check for that and return at once.
            if (element == null)
                return this;
            oldState = element.ChangeTrackingState;

            if (oldState == ChangeTrackingState.Added)
            {
                // RejectAdding may return null, hence the null-conditional call.
                addingCommand = Principal.RejectAdding();
                addingCommand?.Execute();
                return this;
            }

            ModelElement current = element.Model;
            ModelElement previous = element.PreviousState?.Model;
            // Values are compared only when both models exist and have the same runtime type.
            // Otherwise both lists stay empty, and Redo only marks the element Unchanged.
            if (current != null && previous != null && previous.GetType() == current.GetType())
            {
                foreach (PropertyInfo property in current.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(x => x.CanRead && x.CanWrite && x.GetSetMethod() != null && x.GetIndexParameters().Length == 0 && !keptProperties.Contains(x.Name)))
                {
                    object value = property.GetValue(current);
                    object previousValue = property.GetValue(previous);
                    // Properties with equal values are skipped, so undo and redo touch only what
                    // differed. For example, if Name was "A" before and is "B" now, rejectedValues
                    // gets (Name, "B") and previousValues gets (Name, "A").
                    if (Equals(value, previousValue))
                        continue;
                    rejectedValues.Add(new KeyValuePair<PropertyInfo, object>(property, value));
                    previousValues.Add(new KeyValuePair<PropertyInfo, object>(property, previousValue));
                }
            }
            Redo();
            return this;
        }

        public override void Undo()
        {
            if (element == null)
                return;
            addingCommand?.Undo();
            foreach (KeyValuePair<PropertyInfo, object> value in rejectedValues)
                value.Key.SetValue(element.Model, value.Value);
            element.ChangeTrackingState = oldState;
        }

        public override void Redo()
        {
            if (element == null)
                return;
            if (addingCommand != null)
            {
                addingCommand.Redo();
                return;
            }
            foreach (KeyValuePair<PropertyInfo, object> value in previousValues)
                value.Key.SetValue(element.Model, value.Value);
            // Rejecting leaves the element matching its previous state, so it is marked Unchanged.
            element.ChangeTrackingState = ChangeTrackingState.Unchanged;
        }
    }
}
