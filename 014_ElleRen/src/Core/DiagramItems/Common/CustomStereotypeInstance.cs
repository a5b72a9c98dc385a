using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.Common
{
    /// <summary>
    /// A stereotype applied by the user (not one that an element kind brings with it): it holds
    /// a value for each attribute of the class that defines the stereotype.
    /// </summary>
    [Serializable]
    public class CustomStereotypeInstance : StereotypeInstance
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public CustomStereotypeInstance(Stereotype stereotype) : base(stereotype)
        {
        }

        /// <summary>The class whose attributes the instance holds values for, or null.</summary>
        public UmlClass StereotypeElement => Stereotype?.Element;

        /// <summary>The value held for the named attribute, or null.</summary>
        public object GetField(string name)
        {
            return name != null && values.TryGetValue(name, out object value) ? value : null;
        }

        public void SetField(string name, object value)
        {
            values[name] = value;
        }
    }
}
