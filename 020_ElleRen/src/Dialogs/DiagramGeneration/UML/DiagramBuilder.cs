/*
 * Turns parsed boxes and relationships into model and diagram elements on one diagram, leaving the
 * choice of element kind to a CreationStrategy. Boxes are created first, and each box records its
 * diagram element in MappedElement. Relationships then connect the MappedElement of their From and
 * To boxes, so the box loop must run before the relationship loop. The name dictionaries live as
 * long as the builder, so a later call to AddElementsToDiagram skips boxes whose full names were
 * already added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration.UML.Parsing;
using ElleRen.Dialogs.DiagramGeneration.UML.Strategies;

namespace ElleRen.Dialogs.DiagramGeneration.UML
{
    /// <summary>
    /// Contains logic for building correct diagram.
    /// </summary>
    public class DiagramBuilder
    {
        private Diagram diagram;
        private CreationStrategy strategy;

        /// <summary>
        /// Both dictionaries are keyed by the box's full name joined with ".", so boxes sharing a
        /// full name yield one element: only the first is created and mapped.
        /// </summary>
        private Dictionary<string, ModelElement> elements = new Dictionary<string, ModelElement>();
        private Dictionary<string, IConcreteDiagramElement> concreteElements = new Dictionary<string, IConcreteDiagramElement>();

        /// <summary>
        /// Creates new instance of <see cref="DiagramBuilder"/>.
        /// </summary>
        /// <param name="strategy">Creation strategy to use.</param>
        /// <param name="diagram">Diagram to add element to.</param>
        public DiagramBuilder(CreationStrategy strategy, Diagram diagram)
        {
            this.strategy = strategy;
            this.diagram = diagram;
        }

        /// <summary>
        /// Gets diagram to add elements to.
        /// </summary>
        public Diagram Diagram
        {
            get { return this.diagram; }
        }

        /// <summary>
        /// Gets strategy to use in creation.
        /// </summary>
        public CreationStrategy Strategy
        {
            get { return this.strategy; }
        }

        /// <summary>
        /// Adds new elements to diagram.
        /// </summary>
        /// <param name="boxes">List of parsed boxes.</param>
        /// <param name="relationships">List of parsed relationships.</param>
        public void AddElementsToDiagram(List<ParsedBox> boxes, List<ParsedRelationship> relationships)
        {
            // Create boxes.
            foreach (var box in boxes)
            {
                // Boxes that are null, unnamed or already present by dotted full name are skipped
                // and keep whatever MappedElement they had.
                if (box != null && box.Name != null && !this.elements.ContainsKey(box.GetFullName(".")))
                {
                    // The strategy builds the model element, and CreateDiagramElement produces the
                    // item that is actually placed on the diagram.
                    var element = this.strategy.CreateModelElement(box, this.diagram);
                    var diagramElement = element.CreateDiagramElement();

                    this.elements.Add(box.GetFullName("."), element);
                    this.concreteElements.Add(box.GetFullName("."), diagramElement);

                    // Stored on the box so the relationship loop below can find its endpoints.
                    box.MappedElement = diagramElement;

                    this.diagram.AddElement(diagramElement);
                }
            }

            // Add relationships.
            foreach (var relationship in relationships)
            {
                if (relationship.From == null || relationship.To == null || relationship.From == null || relationship.To == null)
                {
                    continue;
                }

                var swapped = false;
                // The strategy sets swapped when the relation must point opposite to From→To. A
                // null result means the strategy makes nothing for this pair, and the relationship
                // is skipped.
                var diagramRelation = this.strategy.CreateRelation(relationship, this.diagram, out swapped);
                if (diagramRelation != null)
                {
                    var concreteRelation = (ConcreteRelation)((IModelElement)diagramRelation).CreateDiagramElement();
                    var left = relationship.From.MappedElement;
                    concreteRelation.FromItem = left;

                    var right = relationship.To.MappedElement;
                    concreteRelation.ToItem = right;

                    // Reverse is applied only after both endpoints are set, so it acts on a
                    // relation that is already connected.
                    if (swapped)
                    {
                        concreteRelation.Reverse();
                    }

                    this.diagram.AddElement(concreteRelation);
                }
            }
        }
    }
}
