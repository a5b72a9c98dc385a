/*
 * Turns the flat item list from the diagram parser into project diagrams with linked model
 * elements. Build walks the items in order: a DIAGRAM item opens a new diagram, and a box is
 * created at once in the latest diagram. Connectors are held back per diagram until every box
 * exists, so a connector may point at a box declared after it. Field types that name another box
 * are recorded while boxes are created and assigned by FixTypes only at the end, once every box
 * has a model element.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration.AI.Parser;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.DiagramGeneration.AI.Builder
{
    /// <summary>
    /// Result for one parsed DIAGRAM: the created diagram plus the diagram elements and model
    /// elements added to it, in the order they were added.
    /// </summary>
    public class RealDiagram
    {
        public List<IModelElement> ModelElements { get; set; } = new List<IModelElement>();
        public List<IConcreteDiagramElement> DiagramElements { get; set; } = new List<IConcreteDiagramElement>();
        public Diagram Diagram { get; set; }
    }


    public class RealDiagramBuilder
    {
        private IDiagramOwner diagramOwner;
        /// <summary>
        /// Maps each parsed box that got a model element to that element, keyed by the ParsedBox
        /// instance, so connectors and type fixes find boxes through the same objects the parser
        /// produced.
        /// </summary>
        private Dictionary<ParsedBox, IModelElement> createdModelElements = new();
        /// <summary>
        /// Parsed boxes by display name, used to tell whether a field's type names another box.
        /// </summary>
        private Dictionary<string, ParsedBox> boxes = new();
        /// <summary>
        /// Fields whose type names a box, paired with that name, waiting for FixTypes.
        /// </summary>
        private Dictionary<ITypedField, string> unresolvedTypes = new();

        public RealDiagramBuilder(IDiagramOwner diagramOwner)
        {
            this.diagramOwner = diagramOwner;

        }

        /// <summary>
        /// Returns one RealDiagram per DIAGRAM item; boxes and connectors that come before the
        /// first DIAGRAM are dropped because currentDiagram is still null.
        /// </summary>
        public List<RealDiagram> Build(List<ParsedItem> items)
        {
            var diagrams = new List<RealDiagram>();
            RealDiagram currentDiagram = null;
            Dictionary<RealDiagram, List<ParsedConnector>> createdConnectors = new();
            // Built before the loop so CreateField can recognise type names of boxes that appear
            // later. Boxes sharing a name collapse to the first, e.g. two boxes named Order both
            // map to the earlier one.
            boxes = items.OfType<ParsedBox>()
                .GroupBy(x => x.Name)
                .ToDictionary(x => x.Key, y => y.FirstOrDefault());

            foreach (var item in items)
            {
                if (item is ParsedDiagram pd)
                {
                    currentDiagram = new RealDiagram();
                    currentDiagram.Diagram = CreateDiagram(pd);
                    diagrams.Add(currentDiagram);

                }
                else if (item is ParsedBox box)
                {
                    if (currentDiagram != null)
                    {
                        var createdBox = CreateBox(currentDiagram.Diagram, box);
                        if (createdBox != null)
                        {
                            currentDiagram.Diagram.AddElement(createdBox);
                            currentDiagram.DiagramElements.Add(createdBox);
                            currentDiagram.ModelElements.Add(createdBox.ModelElement);
                        }
                    }
                }
                else if (item is ParsedConnector connector)
                {
                    if (currentDiagram != null)
                    {
                        // Connectors are grouped under the diagram that is current when they
                        // appear and are built after the loop, when createdModelElements holds
                        // every box.
                        if (!createdConnectors.ContainsKey(currentDiagram))
                            createdConnectors.Add(currentDiagram, new List<ParsedConnector>());
                        createdConnectors[currentDiagram].Add(connector);
                    }
                }
            }

            foreach (var entry in createdConnectors)
            {
                var diagram = entry.Key;
                foreach (var parsedConnector in entry.Value)
                {

                    // Null when the connector type is unknown to the metamodel; such connectors
                    // are skipped.
                    var createdConnector = CreateConnector(parsedConnector);

                    if (createdConnector != null)
                    {
                        diagram.Diagram.AddElement(createdConnector);
                        diagram.DiagramElements.Add(createdConnector);
                        diagram.ModelElements.Add(createdConnector.ModelElement);
                    }
                }
            }
            // Runs last so that a field typed by a box created after it still resolves.
            FixTypes();
            return diagrams;
        }

        /// <summary>
        /// Gives each pending field the project type of the box its type name refers to; when that
        /// box got no model element, for example because its type was unknown, the field is left as
        /// it is.
        /// </summary>
        private void FixTypes()
        {
            foreach (var unresolved in unresolvedTypes)
            {
                if (boxes.ContainsKey(unresolved.Value))
                {
                    var box = boxes[unresolved.Value];
                    if (createdModelElements.ContainsKey(box))
                    {
                        var createdModelElement = createdModelElements[box];
                        unresolved.Key.Type = diagramOwner.Project.TypeManager.GetTypeForElement(createdModelElement, true);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the relation model element and its diagram element; an endpoint whose box has no
        /// model element stays unset, and the matching diagram end then becomes null through the
        /// null-conditional chain.
        /// </summary>
        private ConcreteRelation? CreateConnector(ParsedConnector parsedConnector)
        {
            var elementType = Core.MetaModel.MetaModel.Instance.GetElementTypeById(parsedConnector.TypeName);
            if (elementType == null) return null;

            var connector = ModelElement.CreateModelElementInstance(elementType.Type) as IAbstractRelation;
            connector.Name = parsedConnector.Name;
            if (createdModelElements.ContainsKey(parsedConnector.From))
                connector.FromItem = createdModelElements[parsedConnector.From];
            if (createdModelElements.ContainsKey(parsedConnector.To))
                connector.ToItem = createdModelElements[parsedConnector.To];
            var diagramElement = connector.CreateDiagramElement() as ConcreteRelation;
            // Uses the first concrete element of each endpoint model element as the diagram end.
            diagramElement.FromItem = connector.FromItem?.ConcreteElements?.FirstOrDefault();
            diagramElement.ToItem = connector.ToItem?.ConcreteElements?.FirstOrDefault();
            return diagramElement;
        }

        /// <summary>
        /// Returns the linked diagram element for the box, or null when its TypeName matches no
        /// metamodel element type; only boxes that succeed enter createdModelElements, so
        /// connectors and FixTypes skip the rest.
        /// </summary>
        private IConcreteDiagramElement CreateBox(Diagram diagram, ParsedBox parsedBox)
        {
            var elementType = Core.MetaModel.MetaModel.Instance.GetElementTypeById(parsedBox.TypeName);
            if (elementType != null)
            {

                var modelElement = ModelElement.CreateModelElementInstance(elementType.Type);

                modelElement.Name = parsedBox.Name;
                //hack: set project for all
                modelElement.Project = diagramOwner.Project;
                var fields = new List<INamedField>();
                foreach (var field in parsedBox.Fields)
                {



                    // CreateField returns null for a field kind it does not handle, and that null
                    // is passed on in the list.
                    fields.Add(CreateField(modelElement, field));
                }

                modelElement.AddNamedFields(fields);
                // Registered before the diagram element is made; Dictionary.Add throws if the same
                // ParsedBox instance is built twice.
                createdModelElements.Add(parsedBox, modelElement);
                return diagram.CreateLinkedElement(modelElement);
            }
            return null;
        }

        /// <summary>
        /// Handles four field kinds by TypeName: attribute, operation, rule-field and
        /// erd-entity-attribute; any other kind yields null. The text in field.Name goes to that
        /// kind's own parser. field.Type is deferred to FixTypes when it names a box, and otherwise
        /// looked up as a data type right away.
        /// </summary>
        private INamedField CreateField(IModelElement modelElement, ParsedField field)
        {
            INamedField newField = null;
            if (field.TypeName == "attribute")
            {
                var uml = UmlProperty<ConcreteUmlProperty>.ParseProperty(diagramOwner.Project, field.Name);
                var createdField = new AttributeField(uml)
                {
                    Project = diagramOwner.Project
                };

                // Example: with a box named Customer, a field typed Customer goes to
                // unresolvedTypes, while a field typed string gets its type from GetDataType at
                // once.
                if (field.Type != null && boxes.ContainsKey(field.Type))
                {
                    unresolvedTypes.Add(createdField, field.Type);
                }
                else
                {
                    createdField.Type = GetDataType(field.Type);
                }
                newField = createdField;
            }
            else if (field.TypeName == "operation")
            {
                var createdField = OperationField.ParseOperation(diagramOwner.Project, field.Name);
                createdField.Project = diagramOwner.Project;
                if (field.Type != null && boxes.ContainsKey(field.Type))
                {
                    unresolvedTypes.Add(createdField, field.Type);
                }
                else
                {
                    createdField.Type = GetDataType(field.Type);
                }
                newField = createdField;
            }
            else if (field.TypeName == "rule-field")
            {
                // Rule fields carry no type, so field.Type is not read here.
                newField = new RuleField(field.Name)
                {
                    Project = diagramOwner.Project
                };
            }
            else if (field.TypeName == "erd-entity-attribute")
            {
                // The out value of the attribute parse is discarded.
                var createdField = ErdEntityAttribute.ParseAttribute(diagramOwner.Project, field.Name, false, out _);
                createdField.Project = diagramOwner.Project;
                if (field.Type != null && boxes.ContainsKey(field.Type))
                {
                    unresolvedTypes.Add(createdField, field.Type);
                }
                else
                {
                    createdField.Type = GetDataType(field.Type);
                }
                newField = createdField;
            }

            return newField;
        }

        /// <summary>
        /// A missing type name gives a null type without a lookup; any other name is resolved
        /// through the project's TypeManager.
        /// </summary>
        private Core.Projecting.Types.UmlType? GetDataType(string? type)
        {
            if (type == null) return null;
            return diagramOwner.Project.TypeManager.GetTypeByName(type,true);
        }

        private Diagram CreateDiagram(ParsedDiagram parsedDiagram)
        {
            var diagram = Diagram.CreateDiagramByTypeName(parsedDiagram.TypeName, diagramOwner, global::System.Guid.NewGuid().ToString());
            // The name that the reply's DIAGRAM line gives; the type's default name where it gives none.
            if (!string.IsNullOrWhiteSpace(parsedDiagram.Name))
                diagram.Name = parsedDiagram.Name;
            return diagram;
        }
    }
}
