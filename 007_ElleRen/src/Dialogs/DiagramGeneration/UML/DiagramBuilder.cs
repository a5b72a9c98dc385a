/*
 * Turns parsed boxes and relationships into model elements and concrete diagram elements on one
 * diagram, using the creation strategy to build each one. Boxes are handled first. Each new box
 * stores its concrete element in MappedElement, and the relationship pass reads that value back
 * from From and To as the endpoints. Both maps are kept between calls, so a full name already seen
 * by this builder is never created again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Dialogs.DiagramGeneration.UML.Strategies;
using ElleRen.Dialogs.DiagramGeneration.UML.Parsing;

namespace ElleRen.Dialogs.DiagramGeneration.UML
{
    public class DiagramBuilder
    {
        private Diagram diagram;
        private CreationStrategy strategy;

        public Diagram Diagram
        {
            get { return this.diagram; }
        }

        public CreationStrategy Strategy
        {
            get { return this.strategy; }
        }

        /// <summary>
        /// Keyed by GetFullName("."). Because the map lives as long as the builder, a later box
        /// with the same full name is skipped and its MappedElement is left untouched.
        /// </summary>
        Dictionary<string, ModelElement> elements = new Dictionary<string, ModelElement>();
        Dictionary<string, IConcreteDiagramElement> concreteElements = new Dictionary<string, IConcreteDiagramElement>();

        public DiagramBuilder(CreationStrategy strategy, Diagram diagram)
        {
            this.strategy = strategy;
            this.diagram = diagram;
        }

        public void AddElementsToDiagram(List<ParsedBox> boxes, List<ParsedRelationship> relationships)
        {
            foreach (ParsedBox item in boxes)
            {
                // Null or unnamed boxes are skipped. Their MappedElement is not set here, so any
                // relationship pointing at them gets whatever value it already held.
                if (item != null && item.Name != null)
                {
                    if (!this.elements.ContainsKey(item.GetFullName(".")))
                    {
                        ModelElement element = this.strategy.CreateModelElement(item, diagram);

                        IConcreteDiagramElement concreteElement = element.CreateDiagramElement();

                        // The owner's first concrete element becomes the container. An owner with
                        // no concrete elements leaves Container null through FirstOrDefault.
                        if (element.Owner != null)
                            concreteElement.Container = element.Owner.ConcreteElements.FirstOrDefault();

                        this.elements.Add(item.GetFullName("."), element);
                        this.concreteElements.Add(item.GetFullName("."), concreteElement);

                        // This mapping is what the relationship loop below reads as its endpoints.
                        item.MappedElement = concreteElement;

                        this.diagram.AddElement(concreteElement);
                    }
                }
            }

            // Runs only after every box is handled, so endpoints created in this same call are
            // already mapped.
            foreach (ParsedRelationship item in relationships)
            {
                if (item.From != null && item.To != null && item.From != null && item.To != null)
                {
                    bool reverse = false;
                    // A null result drops the relationship. Reverse reports whether the created
                    // relation's ends must be swapped.
                    IAbstractRelation relation = this.strategy.CreateRelation(item, diagram, out reverse);

                    if (relation != null)
                    {
                        // The cast throws InvalidCastException if the relation builds any other
                        // kind of element.
                        ConcreteRelation relationElement = (ConcreteRelation)relation.CreateDiagramElement();

                        IConcreteDiagramElement from = item.From.MappedElement;

                        relationElement.FromItem = from;

                        IConcreteDiagramElement to = item.To.MappedElement;

                        relationElement.ToItem = to;

                        // Reverse is applied after both ends are set, so it acts on the ends just
                        // assigned.
                        if (reverse)
                            relationElement.Reverse();

                        this.diagram.AddElement(relationElement);
                    }
                }
            }
        }
    }
}
