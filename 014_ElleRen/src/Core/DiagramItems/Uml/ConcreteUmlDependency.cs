using System;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// The shape of a UmlDependency: a dashed line with an open arrowhead at the supplier.
    /// </summary>
    [Serializable]
    public class ConcreteUmlDependency : ConcreteUmlDependency<UmlDependency>
    {
        protected ConcreteUmlDependency()
        {
        }

        public ConcreteUmlDependency(UmlDependency item) : base(item)
        {
        }
    }
}
