/*
 * Extension helpers that move between a diagram element's state (ConcreteDiagramElementBase) and
 * its specification, and between a model element's state (ModelElementBase) and its model. The
 * single-element helpers type-test and return default(T), false or null on null input or a type
 * mismatch instead of throwing. The list helpers convert whole sequences and return null for a
 * null sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Projecting
{
    public static class ConcreteDiagramElementBaseExtensions
    {
        /// <summary>
        /// Returns the specification only when it is a T; for a reference type T the default is
        /// null, so callers get null both for a null state and for a wrong type.
        /// </summary>
        public static T Get<T>(this ConcreteDiagramElementBase baseElement) where T : IConcreteDiagramElement
        {
            if (baseElement == null)
                return default(T);
            else if (baseElement.Specification is T)
                return (T)(object)baseElement.Specification;
            else
                return default(T);
        }

        /// <summary>The model element of the state when it is a T; default(T) otherwise.</summary>
        public static T Get<T>(this ModelElementBase baseElement) where T : class
        {
            return baseElement?.Model as T;
        }

        /// <summary>The element itself when it is a T (a drawn element is its own specification); default(T) otherwise.</summary>
        public static T Get<T>(this IConcreteDiagramElement element) where T : IConcreteDiagramElement
        {
            return element is T typed ? typed : default(T);
        }

        public static bool Is<T>(this IConcreteDiagramElement element) where T : IConcreteDiagramElement
        {
            return element is T;
        }

        public static bool Is<T>(this ConcreteDiagramElementBase baseElement) where T : IConcreteDiagramElement
        {
            if (baseElement == null)
                return false;
            else
                return baseElement.Specification is T;
        }

        /// <summary>
        /// Same test as Is&lt;T&gt;, but returns the state itself, so a call chain can continue on
        /// ConcreteDiagramElementBase or stop at null.
        /// </summary>
        public static ConcreteDiagramElementBase Filter<T>(this ConcreteDiagramElementBase baseElement) where T : IConcreteDiagramElement
        {
            if (baseElement == null)
                return null;
            else if (baseElement.Specification is T)
                return baseElement;
            else
                return null;
        }

        public static List<ConcreteDiagramElementBase> GetBases(this IEnumerable<IConcreteDiagramElement> elements)
        {
            if (elements == null)
                return null;
            // Count() sizes the list up front; for a lazy sequence this enumerates it once more
            // before the loop.
            List<ConcreteDiagramElementBase> baseElements = new List<ConcreteDiagramElementBase>(elements.Count());
            foreach (IConcreteDiagramElement element in elements)
            {
                // Unlike the generic GetBases<T> below, entries are not null-checked here, so each
                // element must be non-null.
                baseElements.Add(element.BaseElement);
            }
            return baseElements;
        }

        public static List<IConcreteDiagramElement> GetSpecifications(this IEnumerable<ConcreteDiagramElementBase> elements)
        {
            if (elements == null)
                return null;
            List<IConcreteDiagramElement> elementSpecs = new List<IConcreteDiagramElement>(elements.Count());
            foreach (ConcreteDiagramElementBase element in elements)
            {
                elementSpecs.Add(element.Specification);
            }
            return elementSpecs;
        }

        /// <summary>The states (bases) of the model elements; null for null input, as GetBases of diagram elements.</summary>
        public static List<ModelElementBase> GetBases<T>(this IEnumerable<T> elements) where T : IModelElement
        {
            // Null entries map to null entries, so the result keeps one slot per input element, in
            // input order.
            return elements?.Select(x => x?.Base).ToList();
        }

        /// <summary>The model element of each state; null for null input.</summary>
        public static List<IModelElement> GetModels(this IEnumerable<ModelElementBase> elements)
        {
            return elements?.Select(x => (IModelElement)x?.Model).ToList();
        }
    }
}
