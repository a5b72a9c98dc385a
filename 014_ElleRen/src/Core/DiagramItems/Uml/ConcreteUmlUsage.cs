/*
 * Gives UML usage relations a diagram form. A generic abstract class covers any relation model
 * type, and a separate non-generic class for UmlUsage derives directly from ConcreteUmlDependency.
 */
using System;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public abstract class ConcreteUmlUsage<T> : ConcreteUmlDependency<T>
        where T : Projecting.ModelElement, IAbstractRelation
    {
        protected ConcreteUmlUsage() { }

        public ConcreteUmlUsage(T item)
            : base(item)
        {
        }
    }

    [Serializable]
    public class ConcreteUmlUsage : ConcreteUmlDependency<UmlUsage>
    {
        protected ConcreteUmlUsage() { }

        public ConcreteUmlUsage(UmlUsage item)
            : base(item)
        {
        }
    }
}
