using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Custom;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Handles all aspects of undoing and redoing setting the properties of a BaseField.
    /// </summary>
    public class SetFieldPropertiesCommand : ChangeTrackedCommand
    {
        public BaseField Field
        {
            get { return editedObject as BaseField; }
        }

        /// <summary>The object whose properties are set: the field, or what a subclass hands in.</summary>
        private readonly object editedObject;

        /// <summary>
        /// Keys match those in newValues, including dotted paths such as "A.B.C", plus any backup
        /// property names written by the name-instead-of-reference branch.
        /// </summary>
        private Dictionary<string, object> oldValues = new Dictionary<string, object>();
        private Dictionary<string, object> newValues;
        private List<GarreTix.Common.Commands.Command> additionalCommands = new List<GarreTix.Common.Commands.Command>();

        public SetFieldPropertiesCommand(BaseField element, PropertiesEditorResult editorResult) : this(element, element, editorResult)
        {
        }

        /// <summary>Sets the properties of any object; trackedElement is marked as changed.</summary>
        protected SetFieldPropertiesCommand(object editedObject, ElleRen.Core.ChangeTracking.IChangeTrackable trackedElement, PropertiesEditorResult editorResult) : base(trackedElement)
        {
            this.editedObject = editedObject;
            // Copied so the caller can reuse or alter the editor result without changing this
            // command.
            newValues = new Dictionary<string, object>(editorResult.Values);
            additionalCommands.AddRange(editorResult.Commands);
        }

        protected override void SpecificExecute()
        {
            // Values are set before the extra commands run, and undo reverses that order.
            SetNewValues();

            foreach (var command in additionalCommands)
            {
                command.Execute();
            }
        }

        private void SetNewValues()
        {
            // Cleared because redo calls this again and Dictionary.Add would throw on a key
            // already recorded.
            oldValues.Clear();
            Type fieldType = editedObject.GetType();
            foreach (var entry in newValues)
            {
                string propertyName = entry.Key;
                string oldPropertyName = propertyName;

                object value = entry.Value;
                object target = editedObject;
                // If the property is a subproperty, find the true property and owner object
                if (propertyName.Contains("."))
                {
                    // For "A.B.C" the owner path is "A.B" and the property set is "C".
                    var objectProperty = propertyName[..propertyName.LastIndexOf(".")];
                    // Null when an intermediate object is unset; the null-conditional below then
                    // skips the entry without recording an old value.
                    target = GetTargetSubValue(target, objectProperty);
                    propertyName = propertyName[(propertyName.LastIndexOf(".") + 1)..];
                }
                PropertyInfo fieldProperty = target?.GetType().GetProperty(propertyName);

                if (fieldProperty != null)
                {
                    object oldValue = fieldProperty.GetValue(target);
                    oldValues.Add(oldPropertyName, oldValue);
                    // Null is written directly only to strings, nullable types and reference
                    // types; a non-null value is written directly only when its type fits the
                    // property.
                    if ((value == null && (fieldProperty.PropertyType == typeof(string) || Nullable.GetUnderlyingType(fieldProperty.PropertyType) != null || !fieldProperty.PropertyType.IsValueType)) || (value != null && fieldProperty.PropertyType.IsAssignableFrom(value.GetType())))
                    {
                        fieldProperty.SetValue(target, value);
                    }
                    else
                    {
                        if (value is string valueString && fieldProperty.PropertyType == typeof(FormattedText))
                        {
                            fieldProperty.SetValue(target, new FormattedText(valueString));
                        }
                        //Since it's a field not a string we have to fancy it up with the right type. We only care when we're assigning a string (could be from diagram item automanager).
                        else if(value is string)
                        {
                            ModelPartAttribute customModelPartAttribute = fieldProperty.GetCustomAttribute<ModelPartAttribute>();
                            if (customModelPartAttribute != null && customModelPartAttribute.NameInsteadOfReferenceField != null)
                            {
                                // The backup property is looked up on the field's own type but
                                // read and written on target, so this branch expects target to be
                                // the field itself.
                                PropertyInfo originalValueBackup = fieldType.GetProperty(customModelPartAttribute.NameInsteadOfReferenceField);
                                object oldOriginalValue = originalValueBackup.GetValue(target);
                                originalValueBackup.SetValue(target, value);
                                fieldProperty.SetValue(target, null);
                                // Recorded after the main property's old value, so undo restores
                                // the backup property as well as the cleared reference.
                                oldValues.Add(originalValueBackup.Name, oldOriginalValue);
                            }
                            //else we shouldn't care because this is an assignment from the Diagram Item Automanager                         
                        }
                        else if (value is IEnumerable valueEnumerable && fieldProperty.PropertyType.IsGenericType && fieldProperty.PropertyType.GetGenericTypeDefinition() == typeof(ReadOnlyCollection<>))
                        {
                            //find the base IEnumerable type, e.g. CommentFieldLocal to populate the list appropriately then convert back for the ReadonlyCollection constructor
                            Type innerType = fieldProperty.PropertyType.GetGenericArguments()[0];
                            // Built as List<T> of the exact element type so the
                            // ReadOnlyCollection<T>(IList<T>) constructor accepts it.
                            IList list = (IList) Activator.CreateInstance(typeof(List<>).MakeGenericType(innerType));

                            foreach (object item in valueEnumerable)
                            {
                                // Items that the typed list rejects are left out instead of
                                // failing the whole edit.
                                try { list.Add(item); }
                                catch { }//do not allow invalid elements
                            }

                            Type type = typeof(ReadOnlyCollection<>).MakeGenericType(innerType);
                            Type iListType = typeof(IList<>).MakeGenericType(innerType);

                            ConstructorInfo ci = type.GetConstructor(new Type[] { iListType });
                            object result = ci.Invoke(new object[] { list });

                            fieldProperty.SetValue(target, result);
                        }
                    }
                }
                else
                {
                    //not a part of the core classes - so maybe it's a part of the custom element's automanagement
                    if (target is ICustomElement customElement)
                    {
                        // Custom element properties are reached by name through the custom element
                        // and recorded like ordinary properties.
                        object oldValue = customElement.GetPropertyValue(propertyName);
                        oldValues.Add(oldPropertyName, oldValue);
                        customElement.SetPropertyValue(propertyName, value);
                    }
                }
            }
        }

        private object GetTargetSubValue(object target, string propertyHierarchyPrefix)
        {
            string[] objectProperties = propertyHierarchyPrefix.Split('.');

            object subTarget = target;
            foreach (var objectProperty in objectProperties)
            {
                // Throws if a path segment does not name a property on the current object; only a
                // null value ends the walk early.
                subTarget = subTarget.GetType().GetProperty(objectProperty).GetValue(subTarget);
                if (subTarget == null)
                {
                    return null;//if something hasn't been assigned yet, we can't back it up - this is an error condition.
                }
            }
            return subTarget;
        }

        protected override void SpecificUndo()
        {
            // The extra commands are undone before the values are restored, the reverse of
            // execute.
            foreach (var command in additionalCommands)
            {
                command.Undo();
            }

            Type fieldType = editedObject.GetType();
            foreach (var entry in oldValues)
            {
                string propertyName = entry.Key;
                object oldValue = entry.Value;
                object target = editedObject;
                // If the property is a subproperty, find the true property and owner object
                if (propertyName.Contains('.'))
                {
                    var objectProperty = propertyName[..propertyName.LastIndexOf(".")];
                    target = GetTargetSubValue(target, objectProperty);
                    propertyName = propertyName[(propertyName.LastIndexOf(".") + 1)..];
                }
                // No null check on target here, unlike in SetNewValues; entries exist only where
                // that target resolved at execute time.
                PropertyInfo fieldProperty = target.GetType().GetProperty(propertyName);
                if (fieldProperty != null)
                {
                    fieldProperty.SetValue(target, oldValue);
                }
                else
                {
                    //not a part of the core - so maybe it's a part of the custom element
                    if (target is ICustomElement customElement)
                    {
                        customElement.SetPropertyValue(propertyName, oldValue);
                    }
                }
            }
        }

        protected override void SpecificRedo()
        {
            // Old values are captured again, so undo after redo restores the state just before the
            // redo.
            SetNewValues();
            foreach (var command in additionalCommands)
            {
                command.Redo();
            }
        }
    }
}
