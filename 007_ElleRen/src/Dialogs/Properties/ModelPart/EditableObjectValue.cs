using System.Reflection;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Model;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    /// <summary>
    /// What one form field edits: the object and its property (a reflected property, a custom
    /// element's property definition or a stereotype's attribute), with the model part that
    /// describes the field. AlternativeProperty is the name property shown instead of a reference.
    /// </summary>
    public class EditableObjectValue
    {
        public object TargetObject { get; }
        public PropertyInfo Property { get; }
        public PropertyInfo AlternativeProperty { get; }
        public PropertyDefinition CustomProperty { get; }
        public AttributeField Attribute { get; }
        public ModelPartAttribute ModelPart { get; }

        public EditableObjectValue(object targetObject, PropertyInfo property, ModelPartAttribute modelPart)
            : this(targetObject, property, null, modelPart)
        {
        }

        public EditableObjectValue(object targetObject, PropertyInfo property, PropertyInfo alternativeProperty, ModelPartAttribute modelPart)
        {
            TargetObject = targetObject;
            Property = property;
            AlternativeProperty = alternativeProperty;
            ModelPart = modelPart;
        }

        public EditableObjectValue(object targetObject, PropertyDefinition customProperty, ModelPartAttribute modelPart)
        {
            TargetObject = targetObject;
            CustomProperty = customProperty;
            ModelPart = modelPart;
        }

        public EditableObjectValue(object targetObject, AttributeField attribute, ModelPartAttribute modelPart)
        {
            TargetObject = targetObject;
            Attribute = attribute;
            ModelPart = modelPart;
        }
    }
}
