/*
 * Puts a property of one of three kinds behind one interface: a CLR PropertyInfo, a
 * custom-diagramming PropertyDefinition, or an AttributeField of a stereotype. PropertyWrapper
 * answers Name, PropertyType and GetValue by checking these sources in that fixed order, so if
 * several are set the PropertyInfo wins, then the custom definition. PropertyControl ties a key, a
 * ValueExtractor and a target object to such a wrapper; only its Property can be replaced after
 * construction.
 */
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Model;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    public class PropertyControl
    {
        public string Key
        {
            get ;private set;
        }
        public ValueExtractor ValueExtractor
        {
            get;private set;
        }
        public object Target
        {
            get; private set;
        }
        public PropertyWrapper Property
        {
            get;set;
        }
        public PropertyControl(string key, ValueExtractor valueExtractor, object target, PropertyWrapper property)
        {
            Key = key;
            this.ValueExtractor = valueExtractor;
            Target = target;
            Property = property;
        }
    }
    /// <summary>
    /// Exactly which source is set depends on the constructor used. Each single-source constructor
    /// leaves IsDiagramElementProperty false.
    /// </summary>
    public class PropertyWrapper
    {
        private PropertyInfo property;
        private Core.CustomDiagramming.PropertyDefinition customProperty;
        private AttributeField attribute;

        public bool IsDiagramElementProperty
        {
            get;set;
        }
        public bool WasChanged
        {
            get;set;
        }

        public PropertyWrapper(PropertyInfo property, Core.CustomDiagramming.PropertyDefinition customProperty, bool isDiagramElementProperty, AttributeField attribute)
        {            
            this.property = property;
            this.customProperty = customProperty;
            IsDiagramElementProperty = isDiagramElementProperty;
            this.attribute = attribute;
        }
        public PropertyWrapper(PropertyInfo property)
        {            
            this.property = property;
        }  
        public PropertyWrapper(Core.CustomDiagramming.PropertyDefinition customProperty)
        {            
            this.customProperty = customProperty;
        }
        public PropertyWrapper(AttributeField attribute)
        {
            this.attribute = attribute;
        }

        /// <summary>
        /// Returns null when none of the three sources is set.
        /// </summary>
        public string Name
        {
            get
            {
                if (property != null)
                    return property.Name;
                else if (customProperty != null)
                    return customProperty.Name;
                else if (attribute != null)
                    return attribute.Name;
                else
                    return null;
            }            
        }

        public Type PropertyType
        {
            get
            {
                // The custom and attribute sources report their own value types. Null is returned
                // when no source is set.
                if (property != null)
                    return property.PropertyType;
                else if (customProperty != null)
                    return customProperty.GetValueType();
                else if (attribute != null)
                    return attribute.Type.GetRuntimeTypeEquivalent();
                else
                    return null;
            }
        }

        public object GetValue(object target)
        {
            // A null target yields null before any source is checked.
            if (target == null)
                return null;
            // Reads the value by reflection. A target of the wrong type makes
            // PropertyInfo.GetValue throw rather than return null.
            if (property != null)
                return property.GetValue(target);
            else if (customProperty != null)
            {
                // Custom property values can be read only from an ICustomElement; any other target
                // gives null.
                if (target is Core.DiagramItems.Custom.ICustomElement customElement)
                {
                    var val = customElement.GetPropertyValue(customProperty.Name);
                    // A missing value of a value type is replaced by its default instance, so an
                    // int reads as 0 and a bool as false. A missing value of a reference type
                    // stays null.
                    if (val == null)
                    {
                        Type t = customProperty.GetValueType();
                        if (t.IsValueType)
                        {
                            val = Activator.CreateInstance(t);
                        }
                    }
                    return val;
                }
                else return null;
            }
            else if (attribute != null)
            {
                // Attribute values come only from a CustomStereotypeInstance, looked up by the
                // attribute's name.
                if (target is CustomStereotypeInstance)
                {
                    return (target as CustomStereotypeInstance).GetField(attribute.Name);                   
                }
                else return null;
            }
            else
                return null;
        }


    }
}
