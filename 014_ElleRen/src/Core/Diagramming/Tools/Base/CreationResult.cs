using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Base
{
    /// <summary>
    /// What one use of an entity tool created: the main diagram element, and the elements made
    /// along with it (such as the flows of a loop action), which are placed together with it.
    /// </summary>
    public class CreationResult<T> : ICreationResult where T : IConcreteDiagramElement
    {
        private readonly List<IConcreteDiagramElement> additionalElements = new List<IConcreteDiagramElement>();

        public CreationResult(T createdElement)
        {
            CreatedElement = createdElement;
        }

        /// <summary>
        /// A result with elements made along with the main one (a nested flow, say) and model
        /// elements that are created with them.
        /// </summary>
        public CreationResult(T createdElement, IEnumerable<IConcreteDiagramElement> additionalElements, IEnumerable<IModelElement> additionalModelElements)
            : this(createdElement)
        {
            this.additionalElements.AddRange(additionalElements);
            this.additionalModelElements.AddRange(additionalModelElements);
        }

        private readonly List<IModelElement> additionalModelElements = new List<IModelElement>();

        public T CreatedElement { get; }

        IConcreteDiagramElement ICreationResult.CreatedElement => CreatedElement;

        /// <summary>
        /// Elements created beside the main one, in the order they were added.
        /// </summary>
        public IReadOnlyList<IConcreteDiagramElement> AdditionalElements => additionalElements;

        /// <summary>
        /// The model elements of the main element and of the additional ones; diagram elements
        /// without a model element are skipped.
        /// </summary>
        public IReadOnlyList<IModelElement> CreatedModelElements =>
            new IConcreteDiagramElement[] { CreatedElement }.Concat(additionalElements)
                .Where(x => x?.ModelElement != null).Select(x => x.ModelElement)
                .Concat(additionalModelElements).Distinct().ToList();

        public void AddAdditionalElements(IEnumerable<IConcreteDiagramElement> elements)
        {
            additionalElements.AddRange(elements);
        }
    }
}
