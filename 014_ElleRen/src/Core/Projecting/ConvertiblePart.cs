/*
 * Pairs a model element with a Type filter; both are fixed by the constructor, as the setters are
 * private.
 */
using System;

namespace ElleRen.Core.Projecting
{
    public class ConvertiblePart
    {
        public IModelElement Element { get; private set; }

        public Type NewTypeFilter { get; private set; }

        public ConvertiblePart(IModelElement element, Type newTypeFilter)
        {
            Element = element;
            NewTypeFilter = newTypeFilter;
        }
    }
}
