using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ElleRen.Core.Algorithms.Model;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    /// <summary>
    /// Base class for all calculation elements.
    /// </summary>
    /// <typeparam name="T">The elements of this generic type must implement IConcreteDiagramElement interface.</typeparam>
    public abstract class CdCalculationObject<T> : ModelElement<T>, ICdCalculationElement
        where T : IConcreteDiagramElement
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the abstract <see cref="CdCalculationObject{T}" /> class.
        /// </summary>
        protected CdCalculationObject()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the abstract <see cref="CdCalculationObject{T}" /> class.
        /// </summary>
        /// <param name="project">The project where this model element belongs.</param>
        /// <param name="name">The name of this model element.</param>
        protected CdCalculationObject(Project project, String name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the abstract <see cref="CdCalculationObject{T}" /> class.
        /// </summary>
        /// <param name="project">The project where this model element belongs.</param>
        /// <param name="name">The name of this model element.</param>
        /// <param name="id">The unique identificator of this model element.</param>
        protected CdCalculationObject(Project project, String name, String id)
            : base(project, name, id)
        {
        }

        #endregion Constructors

        /// <summary>
        /// The relations of type TR that end at this element and start at an element of type TE,
        /// each with that element (Item1) and the relation (Item2), in the order they were added.
        /// </summary>
        public List<Tuple<TE, TR>> GetRelationsToThis<TE, TR>() where TR : IAbstractRelation
        {
            return Relations.OfType<TR>().Where(r => r.ToItem == this && r.FromItem is TE)
                .Select(r => Tuple.Create((TE)r.FromItem, r)).ToList();
        }

        /// <summary>The elements of type TE that relations of type TR lead to from this element.</summary>
        public List<TE> GetRelatedElementsFromThis<TE, TR>() where TR : IAbstractRelation
        {
            return Relations.OfType<TR>().Where(r => r.FromItem == this).Select(r => r.ToItem).OfType<TE>().Distinct().ToList();
        }

        /// <inheritdoc/>
        public virtual Task ProcessAsync()
        {
            // No default functionality
            return Task.CompletedTask;
        }

        /// <summary>
        /// Finds all calculation elements that are in the same diagram as this element and
        /// that are reachable via relations from this element, and recalculates them.
        /// It also includes all elements that can reach this element via relations if it is
        /// in the same diagram.
        /// It is used when an underlying property changes so that all relevant diagram elements can be recalculated.
        /// </summary>
        public virtual void RecalculateRelated()
        {
            // There can be several diagrams containing one model element.
            // All model elements that are in the same diagram.
            var containingDiagramElements = new HashSet<ICdCalculationElement>();
            // Collected from each diagram the element appears in, so one pass covers every diagram
            // that shows this element.
            var allModelElementsInDiagram = new HashSet<IModelElement>();
            foreach (var concreteDiagramElement in ConcreteElements)
            {
                // Note that it is possible that when this method is called, the cacheModelElements collection is not up-to-date and
                // it does not contain some elements.
                // That is the reason why the models elements are obtained from all of the model diagram elements in the diagram,
                // instead of using the precalculated collection.
                allModelElementsInDiagram.UnionWith(
                    concreteDiagramElement.ParentDiagram.AllElements
                    .Select(x => x.ModelElement)
                    .OfType<ICdCalculationElement>()
                    .OfType<IModelElement>());
            }

            var diagramElements = allModelElementsInDiagram.ToList();
            
            // Find the model element graph that contains this element
            var finder = new SeparatedModelGraphFinder();
            // Restricts the work to the connected part of the diagram that contains this element,
            // both upstream and downstream.
            var graph = finder.FindSeparatedGraph(diagramElements, this);

            containingDiagramElements.UnionWith(graph.Elements.OfType<ICdCalculationElement>());

            // If there are no elements, there is nothing more to do.
            if (!containingDiagramElements.Any())
            {
                return;
            }

            // Now recalculate all the elements in the graph on the background
            _ = RecalculateInBackgroundAndHandleErrorsAsync(containingDiagramElements.ToList());
        }

        /// <summary>
        /// Runs the provided work in the background.
        /// Any errors are written into the standard error output.
        /// </summary>
        /// <param name="elements">The elements to calculate.</param>
        protected async Task RecalculateInBackgroundAndHandleErrorsAsync(List<ICdCalculationElement> elements)
        {
            try
            {
                // Elements are processed one at a time in list order, which comes from a HashSet
                // and so follows no dependency order.
                foreach (var element in elements)
                {
                    await element.ProcessAsync();
                }
            }
            catch (Exception exception)
            {
                // The first failure stops the loop, so later elements in the list are not
                // recalculated; the error is only written to standard error.
                Console.Error.WriteLine("A background calculation failed: " + exception.Message);
            }
        }
    }
}
