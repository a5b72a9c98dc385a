using System;

namespace ElleRen.Core.MetaModel
{
    /// <summary>
    /// Names the model element type that a class stands for in the meta model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ModelElementAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
