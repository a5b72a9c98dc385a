/*
 * Builds UML model elements from parsed boxes and UML relations from parsed relationships in the
 * given diagram's project. CreateModelElement delegates to CreateElement, which picks the element
 * class from the box type through a chain of checks and fills members from the box's compartments,
 * then adds the box's stereotype. The field defaultBoxType is state shared across calls: untyped
 * boxes take it and some branches change it, so the order in which boxes arrive decides what
 * untyped boxes become. CreateRelation picks a relation from connector kind, relationship type and
 * end markers, and for the marker-based kinds sets reverse when the marker sits only at the start
 * end.
 */
using System;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration.UML.Parsing;
using ElleRen.Types;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Strategies
{
    public class UmlCreationStrategy : CreationStrategy
    {
        /// <summary>
        /// Starts as Class and is changed by CreateElement for actors, states and initial activity
        /// nodes, so it carries over between calls on the same instance.
        /// </summary>
        private ParsedType defaultBoxType = ParsedType.Class;
        public ParsedType DefaultBoxType
        {
            get { return defaultBoxType; }
            set { defaultBoxType = value; }
        }

        public override ModelElement CreateModelElement(ParsedBox box, Diagram diagram)
        {
            // The stereotype is added after the element is built, so it applies to every element
            // kind; for an interface box AddStereotype is called both for interface and for the
            // box's own stereotype.
            var element = CreateElement(box, diagram);
            if(!string.IsNullOrWhiteSpace(box.Stereotype))
                element.AddStereotype(box.Stereotype);

            return element;
        }

        private ModelElement CreateElement(ParsedBox box, Diagram diagram)
        {
            // Writes the resolved type back into the box, so callers see it afterwards; e.g. after
            // an actor box on the same instance, an untyped box becomes Actor.
            if(box.Type == ParsedType.NotSet)
                box.Type = defaultBoxType;

            if (box.Type == ParsedType.Note)
                return new UmlComment(diagram.Project, box.Name, "", box.Name);

            if(box.Type == ParsedType.Actor)
            {
                // Untyped boxes that follow an actor are created as actors too.
                defaultBoxType = ParsedType.Actor;
                return new UmlActor(diagram.Project, box.Name);
            }
            if (box.Type == ParsedType.LolipopInterface)
                return new UmlInterface(diagram.Project, box.Name);
            if (box.Type == ParsedType.UseCase)
                return new UmlUseCase(diagram.Project, box.Name);

            // Initial, final and plain states all switch the default to State, so later untyped
            // boxes become states.
            if (box.Type == ParsedType.InitialState)
            {
                defaultBoxType = ParsedType.State;
                return new UmlInitialState(diagram.Project, box.Name);
            }

            if (box.Type == ParsedType.FinalState)
            {
                defaultBoxType = ParsedType.State;
                return new UmlFinalState(diagram.Project, box.Name);
            }

            if (box.Type == ParsedType.State)
            {
                defaultBoxType = ParsedType.State;
                var state = new UmlState(diagram.Project, box.Name);
                // Only the first compartment is read; each field's text becomes one action through
                // ParseIn.
                if(box.Compartments.Count > 0)
                {
                    foreach(var field in box.Compartments[0].Fields)
                    {
                        var action = new UmlStateAction("","");
                        action.ParseIn(field.ToString());
                        state.AddAction(action);
                    }
                }
                return state;
            }

            if (box.Type == ParsedType.Component)
                return new UmlComponent(diagram.Project, box.Name);
            if (box.Type == ParsedType.Package || box.Type == ParsedType.Namespace)
                return new UmlPackage(diagram.Project, box.Name);
            if (box.Type == ParsedType.Node)
                return new UmlNode(diagram.Project, box.Name);

            if (box.Type == ParsedType.Frame)
                return new UmlFrame(diagram.Project, null, box.Name);

            // Switches the default to Action so later untyped boxes become actions; the node gets
            // an empty name, while the final activity node below leaves the default unchanged.
            if (box.Type == ParsedType.InitialActivityNode)
            {
                defaultBoxType = ParsedType.Action;
                return new UmlInitialNode(diagram.Project, "");
            }
            if (box.Type == ParsedType.FinalActivityNode)
                return new UmlActivityFinalNode(diagram.Project, "");

            if (box.Type == ParsedType.Action)
                return new UmlAction(diagram.Project, box.Name);
            if (box.Type == ParsedType.SendSignal)
                return new UmlSignalSending(diagram.Project, box.Name);
            if (box.Type == ParsedType.ReceiptSignal)
                return new UmlSignalReceipt(diagram.Project, box.Name);

            if (box.Type == ParsedType.Fork)
                return new UmlFork(diagram.Project, box.Name);
            if (box.Type == ParsedType.Join)
                return new UmlJoin(diagram.Project, box.Name);
            if (box.Type == ParsedType.Decision)
                return new UmlDecision(diagram.Project, box.Name);
            if (box.Type == ParsedType.Merge)
                return new UmlMerge(diagram.Project, box.Name);

            if (box.Type == ParsedType.Object)
            {
                var obj = new UmlObject(diagram.Project, box.Name);
                // Object attributes are parsed from the raw text of each field in the first
                // compartment.
                if (box.Compartments.Count > 0)
                {
                    foreach (var field in box.Compartments[0].Fields)
                        obj.AddAttribute(UmlObjectAttribute.Parse(diagram.Project, field.Text));
                }
                return obj;
            }
            if(box.Type == ParsedType.Enum)
            {
                var enumeration = new UmlEnumeration(diagram.Project, box.Name);
                if (box.Compartments.Count > 0)
                {
                    foreach(var field in box.Compartments[0].Fields)
                        enumeration.AddEnumerationItem(EnumerationItemField.ParseEnumerationItem(diagram.Project, field.Text));
                }
                return enumeration;
            }

            //class types:

            var cls = new UmlClass(diagram.Project, box.Name);
            // Every type not matched above falls through to a class, including Class, Interface
            // and AbstractClass; only one of the interface stereotype and the abstract flag is
            // applied.
            if(box.Type == ParsedType.Interface)
                cls.AddStereotype("interface");
            else if(box.Type == ParsedType.AbstractClass)
                cls.IsAbstract = true;

            // The whole template string is parsed into a single template parameter.
            if(!string.IsNullOrWhiteSpace(box.Template))
            {
                var parameter = UmlTemplateParameter.ParseTemplateParameter(diagram.Project, box.Template);
                cls.AddTemplateParameter(parameter);
            }

            // Compartment 0 holds attributes and compartment 1 operations; any further
            // compartments are ignored.
            if (box.Compartments.Count > 0)
            {
                foreach (var fieldOld in box.Compartments[0].Fields)
                {
                    // An empty Name means only raw text is available, so the text is parsed;
                    // otherwise the structured name, type and visibility build the field, with the
                    // type name passed as both arguments to GetTypeOrCreateNew.
                    if (string.IsNullOrEmpty(fieldOld.Name))
                    {
                        var fieldItem = AttributeField.ParseAttribute(diagram.Project, fieldOld.Text);
                        cls.AddAttribute(fieldItem);
                    }
                    else
                    {
                        var field = new AttributeField(fieldOld.Name, diagram.Project.TypeManager.GetTypeOrCreateNew(fieldOld.Type,
                            fieldOld.Type), VisibilityType.Parse(fieldOld.Visibility));
                        // Static wins over abstract: a field with both modifiers gets only
                        // IsStatic.
                        if (fieldOld.Modifiers.Contains("static"))
                            field.IsStatic = true;
                        else if (fieldOld.Modifiers.Contains("abstract"))
                            field.IsAbstract = true;

                        cls.AddAttribute(field);
                    }
                }
            }

            if(box.Compartments.Count > 1)
            {
                foreach(var fieldOld in box.Compartments[1].Fields)
                {
                    // Operations follow the same rule as attributes: parse the raw text when Name
                    // is empty, else build from the structured parts.
                    if (string.IsNullOrEmpty(fieldOld.Name))
                    {
                        var field = OperationField.ParseOperation(diagram.Project, fieldOld.Text);
                        cls.AddOperation(field);
                    }
                    else
                    {
                        var field = new OperationField(fieldOld.Name,
                            diagram.Project.TypeManager.GetTypeOrCreateNew(fieldOld.Type, fieldOld.Type),
                            VisibilityType.Parse(fieldOld.Visibility));
                        // As with attributes, static takes precedence over abstract.
                        if (fieldOld.Modifiers.Contains("static"))
                            field.IsStatic = true;
                        else if (fieldOld.Modifiers.Contains("abstract"))
                            field.IsAbstract = true;

                        cls.AddOperation(field);
                    }
                }
            }

            return cls;
        }

        /// <summary>
        /// Branches are tried in order and the first match wins; e.g. a dashed line with
        /// generalization at one end and navigation at the other becomes a realization, not a
        /// dependency. Control flow needs a straight connector.
        /// </summary>
        public override IAbstractRelation CreateRelation(ParsedRelationship relationship, Diagram diagram, out bool reverse)
        {
            bool newReverse = false;
            IAbstractRelation newRelation = null;

            if(relationship.ConnectorKind == ConnectorKind.Straight && relationship.Type == RelationshipType.ControlFlow)
            {
                newRelation = new UmlControlFlow(diagram.Project, relationship.Text.Trim());
            }
            else if (relationship.ConnectorKind == ConnectorKind.Straight && (relationship.StartKind == RelationshipKind.Generalization ||
                relationship.EndKind == RelationshipKind.Generalization))
            {
                // The label joins Text, StartText and EndText with spaces and trims only the ends;
                // e.g. Text x, StartText empty and EndText y give x, two spaces, y.
                newRelation = new UmlGeneralization(diagram.Project, (relationship.Text + " " + relationship.StartText + " " + relationship.EndText).Trim());
                // reverse is set only when the marker is at the start end alone; markers at both
                // ends leave it false.
                if (relationship.StartKind == RelationshipKind.Generalization && relationship.EndKind != RelationshipKind.Generalization)
                    newReverse = true;
            }
            else if (relationship.ConnectorKind == ConnectorKind.Dashed && (relationship.StartKind == RelationshipKind.Generalization ||
                relationship.EndKind == RelationshipKind.Generalization))
            {
                newRelation = new UmlRealization(diagram.Project, (relationship.Text + " " + relationship.StartText + " " + relationship.EndText).Trim());
                if (relationship.StartKind == RelationshipKind.Generalization && relationship.EndKind != RelationshipKind.Generalization)
                    newReverse = true;
            }
            else if (relationship.ConnectorKind == ConnectorKind.Dashed && (relationship.StartKind == RelationshipKind.Navigation ||
                relationship.EndKind == RelationshipKind.Navigation))
            {
                newRelation = new UmlDependency(diagram.Project, (relationship.Text + " " + relationship.StartText + " " + relationship.EndText).Trim());
                if (relationship.StartKind == RelationshipKind.Navigation && relationship.EndKind != RelationshipKind.Navigation)
                    newReverse = true;
            }
            else if (relationship.ConnectorKind == ConnectorKind.Straight && (relationship.StartKind == RelationshipKind.Containment ||
                relationship.EndKind == RelationshipKind.Containment))
            {
                newRelation = new UmlContainment(diagram.Project, (relationship.Text + " " + relationship.StartText + " " + relationship.EndText).Trim());
                if (relationship.StartKind == RelationshipKind.Containment && relationship.EndKind != RelationshipKind.Containment)
                    newReverse = true;
            }
            else if (relationship.Type == RelationshipType.NoteConnector)
            {
                newRelation = new UmlCommentConnector(diagram.Project);
                ((INamedItem)newRelation).Name = (relationship.Text + " " + relationship.StartText + " " + relationship.EndText).Trim();
            }
            else if (relationship.Type == RelationshipType.StraightLine)
            {
                // A plain line touching a LolipopInterface box at either end becomes a provided
                // interface connector.
                if(relationship.From.Type == ParsedType.LolipopInterface || relationship.To.Type == ParsedType.LolipopInterface)
                {
                    var lolipopText = (relationship.Text + " " + relationship.StartText + " " + relationship.EndText).Trim();
                    newRelation = new UmlProvidedInterfaceConnector(diagram.Project, lolipopText);
                }
                else
                {
                    // The association's name comes from Text alone; StartText and EndText become
                    // the role names, and each end's marker and multiplicity go to its own role.
                    var association = new UmlAssociation(diagram.Project, "".Trim());
                    association.Name = relationship.Text;
                    newRelation = association;

                    SetRole(association.StartRole, relationship.StartKind);
                    SetRole(association.EndRole, relationship.EndKind);

                    association.StartRole.RoleName = relationship.StartText;
                    association.EndRole.RoleName = relationship.EndText;
                
                    association.StartRole.Multiplicity = relationship.StartMultiplicity;
                    association.EndRole.Multiplicity = relationship.EndMultiplicity;
                }
            }

            // When no branch matches, the relation is null and reverse is false.
            reverse = newReverse;
            return newRelation;
        }

        /// <summary>
        /// Maps one end marker onto a role: navigation sets navigability, aggregation and
        /// composition set the aggregation kind, and any other kind leaves the role unchanged.
        /// </summary>
        private void SetRole(UmlAssociationRole role, RelationshipKind relationshipKind)
        {
            if (relationshipKind == RelationshipKind.Navigation)
                role.Navigability = UmlAssociationNavigability.Navigable;
            else if (relationshipKind == RelationshipKind.Aggregation)
                role.AssociationType = UmlAggregationKind.Shared;
            else if (relationshipKind == RelationshipKind.Composition)
                role.AssociationType = UmlAggregationKind.Composite;
        }
    }
}
