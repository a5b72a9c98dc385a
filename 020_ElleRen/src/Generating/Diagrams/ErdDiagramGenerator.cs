/*
 * Converts a UML class diagram's placed items into an entity-relationship diagram, carrying over
 * names, attributes, bounds and line end points. Generate walks the item list twice. The first
 * pass turns each placed UML class into a placed ERD entity and records it in a class-to-entity
 * map. The second pass turns each placed UML relation into an ERD relation whose ends are looked
 * up in that map. The model given to the constructor supplies the new diagram and the project that
 * each new entity and relation belongs to.
 */
using System;
using System.Collections.Generic;
using ElleRen.Diagrams.Other;
using ElleRen.Projecting;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.DiagramItems.ErdItems;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.Generating.Diagrams
{
    public class ErdDiagramGenerator
    {
        private List<ConcreteDiagramItem> items;

        public List<ConcreteDiagramItem> Items
        {
            get { return items; }
            private set { items = value; }
        }

        private Model model;

        public Model Model
        {
            get { return model; }
            private set { model = value; }
        }


        public ErdDiagramGenerator(Model model, List<ConcreteDiagramItem> items)
        {
            this.model = model;
            this.items = items;
        }

        public EntityRelationshipDiagram Generate()
        {
            // A null item list yields no diagram at all, while an empty list yields an empty
            // diagram.
            if (items == null)
            {
                return null;
            }
            EntityRelationshipDiagram diagram = new EntityRelationshipDiagram(Model);
            // Maps each source UML class to its new entity so the second pass can rewire relation
            // ends; it is filled completely before any relation is built.
            Dictionary<UmlClass, ConcreteErdEntity> dict = new Dictionary<UmlClass, ConcreteErdEntity>();
            foreach (ConcreteDiagramItem item in items)
            {
                // Items that are neither placed classes nor placed relations are skipped in both
                // passes.
                if (item is ConcreteUmlClass)
                {
                    UmlClass umlClass = (UmlClass)item.DiagramItem;
                    ErdEntity entity = new ErdEntity(model.Project, item.Name);
                    foreach (var item1 in umlClass.Attributes)
                    {
                        ErdEntityAttribute attribute = new ErdEntityAttribute
                        {
                            Name = item1.Name,
                            Type = item1.Type,
                            DefaultValue = item1.DefaultValue
                        };
                        entity.Attributes.Add(attribute);
                    }
                    // The entity takes the UML item's bounds, so it keeps the same placement on
                    // the new diagram.
                    ConcreteErdEntity concreteEntity = (ConcreteErdEntity)entity.GetConcreteItem(item.Bounds);
                    // Add throws if the same UML class appears as two placed items.
                    dict.Add(umlClass, concreteEntity);
                    diagram.AddItem(concreteEntity);
                }
            }
            foreach (ConcreteDiagramItem item in items)
            {
                if (item is ConcreteUmlRelation)
                {

                    ConcreteUmlRelation concreteUmlRelation = (ConcreteUmlRelation)item;
                    ErdRelation entityRelation = new ErdRelation(model.Project,item.Name);
                    entityRelation.StartMultiplicity = ((UmlRelationship)concreteUmlRelation.DiagramItem).StartRole.Multiplicity;
                    entityRelation.EndMultiplicity = ((UmlRelationship)concreteUmlRelation.DiagramItem).EndRole.Multiplicity;
                    ConcreteErdRelation concreteEntityRelation = (ConcreteErdRelation)entityRelation.GetConcreteItem(item.Bounds);
                    // A relation end with no attached item stays unconnected. An attached item
                    // must be one of the classes converted above, or the lookup throws
                    // KeyNotFoundException.
                    if (concreteUmlRelation.FromItem != null)
                    {
                        concreteEntityRelation.FromItem = dict[(UmlClass)concreteUmlRelation.FromItem.DiagramItem];
                    }
                    if (concreteUmlRelation.ToItem != null)
                    {
                        concreteEntityRelation.ToItem = dict[(UmlClass)concreteUmlRelation.ToItem.DiagramItem];
                    }
                    concreteEntityRelation.StartPoint = concreteUmlRelation.StartPoint;
                    concreteEntityRelation.EndPoint = concreteUmlRelation.EndPoint;
                    diagram.AddItem(concreteEntityRelation);
                }
            }
            return diagram;
        }
    }
}
