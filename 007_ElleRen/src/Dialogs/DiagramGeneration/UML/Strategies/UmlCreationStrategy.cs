/*
 * Turns parsed diagram text into project model elements and relations. CreateModelElement
 * dispatches on the box type through CreateElement. It records each created element against its
 * parsed box so that a later activation bar can be attached to a lifeline created earlier, and
 * then copies the hyperlink and stereotype. Boxes whose type is Default take defaultBoxType, and
 * several cases change that field as they run, so untyped boxes inherit a type from the boxes
 * before them. The order in which boxes are passed therefore changes the result. CreateRelation
 * tries relationship shapes in a fixed priority order and reports through reverse whether the
 * caller should swap the two ends.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Dialogs.DiagramGeneration.UML.Parsing;
using System;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;
using UmlInstanceSpecification = ElleRen.Core.DiagramItems.UmlObjects.UmlObject;
using UmlInstanceSpecificationAttribute = ElleRen.Core.DiagramItems.UmlObjects.UmlObjectAttribute;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Strategies
{
	public class UmlCreationStrategy : CreationStrategy
	{

		/// <summary>
		/// Type given to boxes parsed as Default. It starts as Class and is overwritten by the
		/// Actor, state, activity-start and mind-map cases, so the value depends on which boxes
		/// were created before.
		/// </summary>
		private ParsedType defaultBoxType = ParsedType.Class;

		/// <summary>
		/// Every element created by this instance, keyed by its parsed box. Entries are never
		/// removed, so later boxes can look up owners created earlier in the same run.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<ParsedBox, ModelElement> createdElementsByParsedBox = new System.Collections.Generic.Dictionary<ParsedBox, ModelElement>();

		/// <summary>
		/// Setting this before the first box only picks the starting fallback; the box-type switch
		/// may overwrite it again.
		/// </summary>
		public ParsedType DefaultBoxType
		{
			get => defaultBoxType;
			set => defaultBoxType = value;
		}


		/// <summary>
		/// Builds the element, registers it, resolves an activation bar's owner, then applies the
		/// optional hyperlink and stereotype.
		/// </summary>
		public override ModelElement CreateModelElement(
			ParsedBox box, Diagram diagram)
		{
			var element = CreateElement(box, diagram);

			// A blank or whitespace-only hyperlink leaves whatever the element already has.
			if (!string.IsNullOrWhiteSpace(box.HyperLink))
				element.HyperLink = box.HyperLink;
			// Registered before the owner lookup; passing the same box twice replaces the earlier
			// entry.
			createdElementsByParsedBox[box] = element;

			// An owner is set only when the owner box was created earlier and its element is a
			// lifeline; otherwise the bar stays unowned without error.
			if (element is UmlActivationBar bar && box.Owner != null)
			{
				if (createdElementsByParsedBox.TryGetValue(box.Owner, out var ownerElement))
				{
					if (ownerElement is IUmlLifeline ownerLifeline)
						bar.Owner = ownerLifeline;
				}
			}

			// The stereotype is added after creation, so an interface created in
			// CreateClassElement can end up with this stereotype as well as "interface".
			if (!string.IsNullOrWhiteSpace(box.Stereotype))
				element.AddStereotype(box.Stereotype);

			return element;
		}

		/// <summary>
		/// Maps the parsed box type to a concrete element; unlisted types, including Class,
		/// Interface and AbstractClass, fall through to CreateClassElement.
		/// </summary>
		private ModelElement CreateElement(ParsedBox box, Diagram diagram)
		{
			// Writes the resolved type back onto the box itself, so IsMindMapEdge and
			// IsSequenceAction later see the inherited type rather than Default.
			if (box.Type == ParsedType.Default)
				box.Type = defaultBoxType;

			switch (box.Type)
			{
				case ParsedType.Note: return new UmlComment(diagram.Project, box.Name, "", box.Name);
				// After an actor, untyped boxes become actors too.
				case ParsedType.Actor: defaultBoxType = ParsedType.Actor; return new UmlActor(diagram.Project, box.Name);
				case ParsedType.LolipopInterface: return new UmlInterface(diagram.Project, box.Name);
				case ParsedType.UseCase: return new UmlUseCase(diagram.Project, box.Name);
				// Initial and final states switch untyped boxes to State but keep their own type.
				case ParsedType.InitialState: defaultBoxType = ParsedType.State; return new UmlInitialState(diagram.Project, box.Name);
				case ParsedType.FinalState: defaultBoxType = ParsedType.State; return new UmlFinalState(diagram.Project, box.Name);
				case ParsedType.State: return CreateStateElement(box, diagram);
				case ParsedType.Lifeline: return new UmlLifeline(diagram.Project, box.Name);
				case ParsedType.ActivationBar: return new UmlActivationBar(diagram.Project, box.Name);
				case ParsedType.Component: return new UmlComponent(diagram.Project, box.Name);
				case ParsedType.Package: return new UmlPackage(diagram.Project, box.Name);
				// Namespace has no element of its own and is created as a package.
				case ParsedType.Namespace: return new UmlPackage(diagram.Project, box.Name);
				case ParsedType.Node: return new UmlNode(diagram.Project, box.Name);
				case ParsedType.Frame: return new UmlFrame(diagram.Project, null, box.Name);
				// Activity start and end nodes are created with an empty name, ignoring box.Name;
				// only the start node switches the default to Action.
				case ParsedType.InitialActivityNode: defaultBoxType = ParsedType.Action; return new UmlInitialNode(diagram.Project, "");
				case ParsedType.FinalActivityNode: return new UmlActivityFinalNode(diagram.Project, "");
				case ParsedType.Action: return new UmlAction(diagram.Project, box.Name);
				case ParsedType.SendSignal: return new UmlSendSignalAction(diagram.Project, box.Name);
				case ParsedType.ReceiptSignal: return new UmlAcceptEventAction(diagram.Project, box.Name);
				case ParsedType.Fork: return new UmlFork(diagram.Project, box.Name);
				case ParsedType.Join: return new UmlJoin(diagram.Project, box.Name);
				case ParsedType.Decision: return new UmlDecision(diagram.Project, box.Name);
				case ParsedType.Merge: return new UmlMerge(diagram.Project, box.Name);
				case ParsedType.Object: return CreateObjectElement(box, diagram);
				case ParsedType.Enum: return CreateEnumElement(box, diagram);
				// Both mind-map cases make later untyped boxes mind-map nodes.
				case ParsedType.MindMapStart:
					defaultBoxType = ParsedType.MindMapNode;
					return CreateMindMapModelElement(typeof(MindMapStart), box, diagram);
				case ParsedType.MindMapNode:
					defaultBoxType = ParsedType.MindMapNode;
					return CreateMindMapModelElement(typeof(MindMapNode), box, diagram);
				// Each flowchart shape maps one-to-one to a flowchart element named after the box.
				case ParsedType.FlowchartProcess: return new ElleRen.Core.DiagramItems.Flowchart.Process(diagram.Project, box.Name);
				case ParsedType.FlowchartAlternateProcess: return new ElleRen.Core.DiagramItems.Flowchart.AlternateProcess(diagram.Project, box.Name);
				case ParsedType.FlowchartCard: return new ElleRen.Core.DiagramItems.Flowchart.Card(diagram.Project, box.Name);
				case ParsedType.FlowchartCollate: return new ElleRen.Core.DiagramItems.Flowchart.Collate(diagram.Project, box.Name);
				case ParsedType.FlowchartConnector: return new ElleRen.Core.DiagramItems.Flowchart.Connector(diagram.Project, box.Name);
				case ParsedType.FlowchartData: return new ElleRen.Core.DiagramItems.Flowchart.Data(diagram.Project, box.Name);
				case ParsedType.FlowchartDatabase: return new ElleRen.Core.DiagramItems.Flowchart.Database(diagram.Project, box.Name);
				case ParsedType.FlowchartDecision: return new ElleRen.Core.DiagramItems.Flowchart.Decision(diagram.Project, box.Name);
				case ParsedType.FlowchartDelay: return new ElleRen.Core.DiagramItems.Flowchart.Delay(diagram.Project, box.Name);
				case ParsedType.FlowchartDirectData: return new ElleRen.Core.DiagramItems.Flowchart.DirectData(diagram.Project, box.Name);
				case ParsedType.FlowchartDisplay: return new ElleRen.Core.DiagramItems.Flowchart.Display(diagram.Project, box.Name);
				case ParsedType.FlowchartDocument: return new ElleRen.Core.DiagramItems.Flowchart.Document(diagram.Project, box.Name);
				case ParsedType.FlowchartExtract: return new ElleRen.Core.DiagramItems.Flowchart.Extract(diagram.Project, box.Name);
				case ParsedType.FlowchartInternalStorage: return new ElleRen.Core.DiagramItems.Flowchart.InternalStorage(diagram.Project, box.Name);
				case ParsedType.FlowchartMerge: return new ElleRen.Core.DiagramItems.Flowchart.Merge(diagram.Project, box.Name);
				case ParsedType.FlowchartMultiDocument: return new ElleRen.Core.DiagramItems.Flowchart.MultiDocument(diagram.Project, box.Name);
				case ParsedType.FlowchartOfflineStorage: return new ElleRen.Core.DiagramItems.Flowchart.OfflineStorage(diagram.Project, box.Name);
				case ParsedType.FlowchartOffPageConnector: return new ElleRen.Core.DiagramItems.Flowchart.OffPageConnector(diagram.Project, box.Name);
				case ParsedType.FlowchartOrJunction: return new ElleRen.Core.DiagramItems.Flowchart.OrJunction(diagram.Project, box.Name);
				case ParsedType.FlowchartPredefinedProcess: return new ElleRen.Core.DiagramItems.Flowchart.PredefinedProcess(diagram.Project, box.Name);
				case ParsedType.FlowchartPreparation: return new ElleRen.Core.DiagramItems.Flowchart.Preparation(diagram.Project, box.Name);
				case ParsedType.FlowchartSequentialAccess: return new ElleRen.Core.DiagramItems.Flowchart.SequentialAccess(diagram.Project, box.Name);
				case ParsedType.FlowchartSort: return new ElleRen.Core.DiagramItems.Flowchart.Sort(diagram.Project, box.Name);
				case ParsedType.FlowchartStartEnd: return new ElleRen.Core.DiagramItems.Flowchart.StartEndSymbol(diagram.Project, box.Name);
				case ParsedType.FlowchartStoredData: return new ElleRen.Core.DiagramItems.Flowchart.StoredData(diagram.Project, box.Name);
				case ParsedType.FlowchartSummingJunction: return new ElleRen.Core.DiagramItems.Flowchart.SummingJunction(diagram.Project, box.Name);
				case ParsedType.FlowchartSwimlane: return new ElleRen.Core.DiagramItems.Flowchart.Swimlane(diagram.Project, box.Name);
				case ParsedType.FlowchartTransfer: return new ElleRen.Core.DiagramItems.Flowchart.Transfer(diagram.Project, box.Name);
				case ParsedType.FlowchartUserInput: return new ElleRen.Core.DiagramItems.Flowchart.UserInput(diagram.Project, box.Name);
				case ParsedType.FlowchartUserOperation: return new ElleRen.Core.DiagramItems.Flowchart.UserOperation(diagram.Project, box.Name);
				default: return CreateClassElement(box, diagram);
			}
		}



		/// <summary>
		/// Creates a mind-map element by reflection so that either a (Project, string) or a
		/// (Project) constructor works.
		/// </summary>
		private ModelElement CreateMindMapModelElement(
			Type elementType,
			ParsedBox box,
			Diagram diagram)
		{
			// A null name becomes empty, and surrounding whitespace is dropped.
			string text = (box.Name ?? "").Trim();

			object instance = null;

			// Prefer the constructor that allows assigning a name in the constructor
			try
			{
				// If no matching constructor exists, Activator throws. The bare catch also
				// swallows any exception thrown inside that constructor, and then retries with the
				// project alone.
				instance = Activator.CreateInstance(elementType, new object[] { diagram.Project, text });
			}
			catch
			{
				// Fallback: constructor with only Project
				instance = Activator.CreateInstance(elementType, new object[] { diagram.Project });
			}

			// Yields null when the created object is not a ModelElement.
			var element = instance as ModelElement;

			// The name is assigned whichever constructor succeeded, so the result is the same in
			// both paths.
			if (element != null)
				element.Name = text;

			return element;
		}

		/// <summary>
		/// A state box also makes later untyped boxes states.
		/// </summary>
		private ModelElement CreateStateElement(ParsedBox box, Diagram diagram)
		{
			defaultBoxType = ParsedType.State;
			UmlState element = new UmlState(diagram.Project, box.Name);

			// Only the first compartment is read. Each field's string form is parsed into an
			// entry/exit style action, and further compartments are ignored.
			if (box.Compartments.Count > 0)
			{
				ParsedCompartment compartment = box.Compartments[0];

				foreach (ParsedField field in compartment.Fields)
				{
					UmlStateAction action = new UmlStateAction("", "");
					action.ParseIn(field.ToString());
					element.AddAction(action);
				}
			}

			return element;
		}

		/// <summary>
		/// The first compartment's raw field texts become object attributes, each parsed against
		/// the project.
		/// </summary>
		private ModelElement CreateObjectElement(ParsedBox box, Diagram diagram)
		{
			UmlInstanceSpecification element = new UmlInstanceSpecification(diagram.Project, box.Name);

			if (box.Compartments.Count > 0)
			{
				ParsedCompartment compartment = box.Compartments[0];

				foreach (ParsedField field in compartment.Fields)
				{
					element.AddAttribute(UmlInstanceSpecificationAttribute.Parse(diagram.Project, field.Text));
				}
			}

			return element;
		}

		/// <summary>
		/// Each line of the first compartment becomes one enumeration item; other compartments are
		/// ignored.
		/// </summary>
		private ModelElement CreateEnumElement(ParsedBox box, Diagram diagram)
		{
			UmlEnumeration element = new UmlEnumeration(diagram.Project, box.Name);

			if (box.Compartments.Count > 0)
			{
				ParsedCompartment compartment = box.Compartments[0];

				foreach (ParsedField field in compartment.Fields)
				{
					element.AddEnumerationItem(EnumerationItemField.ParseEnumerationItem(diagram.Project, field.Text));
				}
			}

			return element;
		}

		/// <summary>
		/// Builds a class: the first compartment holds attributes, the second holds operations, and
		/// any further compartments are ignored.
		/// </summary>
		private ModelElement CreateClassElement(ParsedBox box, Diagram diagram)
		{
			UmlClass element = new UmlClass(diagram.Project, box.Name);

			// An interface is a class carrying the "interface" stereotype rather than a separate
			// element type.
			if (box.Type == ParsedType.Interface)
			{
				element.AddStereotype("interface");
			}
			else if (box.Type == ParsedType.AbstractClass)
			{
				element.IsAbstract = true;
			}

			// The whole template string is parsed as one template parameter.
			if (!string.IsNullOrWhiteSpace(box.Template))
			{
				UmlTemplateParameterField field = UmlTemplateParameterField.ParseTemplateParameter(diagram.Project, box.Template);
				element.AddTemplateParameter(field.TemplateParameter);
			}

			if (box.Compartments.Count > 0)
			{
				ParsedCompartment compartment = box.Compartments[0];

				foreach (ParsedField field in compartment.Fields)
				{
					// A field with no pre-split name is parsed again from its raw text. Otherwise
					// it is assembled from the name, type and visibility the parser already
					// extracted.
					if (string.IsNullOrEmpty(field.Name))
					{
						element.AddAttribute(AttributeField.ParseAttribute(diagram.Project, field.Text));
					}
					else
					{
						// The type is looked up by name in the project's type manager, or created
						// if unknown, with field.Type passed for both arguments.
						var fieldElement = new AttributeField(new UmlProperty(element.Project, field.Name) { Type = diagram.Project.TypeManager.GetTypeOrCreateNew(field.Type, field.Type), Visibility = ElleRen.Types.VisibilityType.Parse(field.Visibility) });
						// When both modifiers are present, static wins and abstract is not set.
						if (field.Modifiers.Contains("static"))
						{
							fieldElement.IsStatic = true;
						}
						else if (field.Modifiers.Contains("abstract"))
						{
							fieldElement.IsAbstract = true;
						}
						element.AddAttribute(fieldElement);
					}
				}
			}

			// Operations are read only when a second compartment exists. A class with one
			// compartment gets attributes only.
			if (box.Compartments.Count > 1)
			{
				ParsedCompartment compartment = box.Compartments[1];

				foreach (ParsedField field in compartment.Fields)
				{
					if (string.IsNullOrEmpty(field.Name))
					{
						element.AddOperation(OperationField.ParseOperation(diagram.Project, field.Text));
					}
					else
					{
						// Same construction as for attributes: the type comes from the type
						// manager, and static takes precedence over abstract.
						var fieldElement = new OperationField(field.Name, diagram.Project.TypeManager.GetTypeOrCreateNew(field.Type, field.Type), ElleRen.Types.VisibilityType.Parse(field.Visibility));
						if (field.Modifiers.Contains("static"))
						{
							fieldElement.IsStatic = true;
						}
						else if (field.Modifiers.Contains("abstract"))
						{
							fieldElement.IsAbstract = true;
						}
						element.AddOperation(fieldElement);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// True when the connector text starts with "mindmap:" (any case), or when either end is a
		/// mind-map box. Because CreateElement stored resolved types, "A --&gt; B" counts when A
		/// was an untyped box created after a MindMapStart.
		/// </summary>
		private bool IsMindMapEdge(ParsedRelationship relationship)
		{
			if (relationship == null) return false;

			string unparsedText = relationship.ConnectorTypeString ?? "";
			unparsedText = unparsedText.Trim();

			if (unparsedText.StartsWith("mindmap:", StringComparison.OrdinalIgnoreCase))
				return true;

			return relationship.From != null && relationship.To != null &&
				(((relationship.From.Type == ParsedType.MindMapStart ||
			 relationship.From.Type == ParsedType.MindMapNode ||
			 relationship.To.Type == ParsedType.MindMapStart ||
			relationship.To.Type == ParsedType.MindMapNode)));
		}

		/// <summary>
		/// Builds a mind-map edge by reflection with the same two-constructor fallback as
		/// CreateMindMapModelElement. The trimmed relationship text becomes its name.
		/// </summary>
		private IAbstractRelation CreateMindMapEdge(
			ElleRen.Dialogs.DiagramGeneration.UML.Parsing.ParsedRelationship relationship,
			ElleRen.Core.Projecting.Diagram diagram)
		{
			string text = (relationship.Text ?? "").Trim();

			object instance = null;
			try
			{
				instance = System.Activator.CreateInstance(
					typeof(ElleRen.Core.DiagramItems.MindMapping.MindMapEdge),
					new object[] { diagram.Project, text });
			}
			catch
			{
				instance = System.Activator.CreateInstance(
					typeof(ElleRen.Core.DiagramItems.MindMapping.MindMapEdge),
					new object[] { diagram.Project });
			}

			var relation = instance as IAbstractRelation;

			if (relation != null)
				relation.Name = text;

			return relation;
		}


		/// <summary>
		/// Requires both ends, a non-blank connector, and at least one lifeline or activation bar
		/// end. The trimmed connector must also be exactly one of the listed spellings, so
		/// "-&gt;&gt;" qualifies but "-x" does not.
		/// </summary>
		private bool IsSequenceAction(ParsedRelationship relationship)
		{
			if (relationship == null) return false;
			if (relationship.From == null || relationship.To == null) return false;
			if (string.IsNullOrWhiteSpace(relationship.ConnectorTypeString)) return false;

			bool touchesLifeline =
				relationship.From.Type == ParsedType.ActivationBar ||
				relationship.To.Type == ParsedType.ActivationBar ||
				relationship.From.Type == ParsedType.Lifeline ||
				relationship.To.Type == ParsedType.Lifeline;

			if (!touchesLifeline) return false;

			string connectorTypeString = relationship.ConnectorTypeString.Trim();

			switch (connectorTypeString)
			{
				case "->":
				case "-->":
				case "->>":
				case "-->>":
				case "->x":
				case "--x":
				case "-)":
				case "--)":
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// The trimmed text is passed to the constructor and also assigned to Name.
		/// </summary>
		private IAbstractRelation CreateStateTransition(ParsedRelationship relationship, Diagram diagram)
		{
			string text = (relationship.Text ?? "").Trim();
			var transition = new UmlTransition(diagram.Project, text);
			transition.Name = text;
			return transition;
		}

		/// <summary>
		/// Every message is created as a Call. Only connectors containing ")" ("-)" and "--)" among
		/// the accepted spellings) are marked asynchronous.
		/// </summary>
		private IAbstractRelation CreateSequenceAction(ParsedRelationship relationship, Diagram diagram)
		{
			string text = (relationship.Text ?? "").Trim();
			string connectorTypeString = (relationship.ConnectorTypeString ?? "").Trim();

			var action = new UmlSequenceAction(diagram.Project, UmlSequenceActionType.Call, text);
			action.MessageText = text;
			action.IsAsynchronous = connectorTypeString.Contains(")");

			return action;
		}



		/// <summary>
		/// Checks run in priority order, and earlier matches win. A mind-map edge pre-empts
		/// everything, even a control-flow or sequence connector. A null result with reverse false
		/// means no connector should be drawn, whether from the "~~~" link or from a shape none of
		/// the branches match.
		/// </summary>
		public override IAbstractRelation CreateRelation(ParsedRelationship relationship, Diagram diagram, out bool reverse)
		{
			bool rev = false;
			IAbstractRelation relation = null;

			if (IsMindMapEdge(relationship))
			{
				relation = CreateMindMapEdge(relationship, diagram);
				reverse = false;
				return relation;
			}

			// Checked before the universal connector test, so "~~~" never reaches it.
			if (IsInvisibleFlowchartLink(relationship))
			{
				reverse = false;
				return null;       // no visible connector
			}

			if (IsUniversalFlowchartConnector(relationship))
			{
				relation = CreateUniversalFlowchartConnector(relationship, diagram);
				reverse = false;
				return relation;
			}

			// A solid control flow that is not "~~~" and contains no 'o' or 'x' becomes a UML
			// control flow. It falls through to the end with reverse false.
			if (relationship.ConnectorKind == ConnectorLineKind.Full &&
					relationship.Type == RelationshipType.ControlFlow)
			{
				relation = new UmlControlFlow(diagram.Project, relationship.Text.Trim());
			}
			else if (IsSequenceAction(relationship))
			{
				// Sequence messages and state transitions return at once, so they never report
				// reversed ends.
				relation = CreateSequenceAction(relationship, diagram);
				reverse = false;
				return relation;
			}
			else if (relationship.Type == RelationshipType.StateTransition)
			{
				relation = CreateStateTransition(relationship, diagram);
				reverse = false;
				return relation;

			}
			else if (relationship.ConnectorKind == ConnectorLineKind.Full &&
					 (relationship.StartKind == RelationshipKind.Generalization ||
					  relationship.EndKind == RelationshipKind.Generalization))
			{
				// The label joins text, start text and end text with single spaces and trims only
				// the outer edges. For example "a", "" and "b" give "a  b", with two spaces kept
				// inside.
				relation = new UmlGeneralization(diagram.Project, (relationship.Text + " " +
					relationship.StartText + " " + relationship.EndText).Trim());

				// Reverse is set only when the head is on the start side alone; heads on both
				// sides or only at the end keep the parsed order. The same rule is repeated for
				// realization, dependency and containment below.
				if (relationship.StartKind == RelationshipKind.Generalization &&
					!(relationship.EndKind == RelationshipKind.Generalization))
					rev = true;
			}
			else if (relationship.ConnectorKind == ConnectorLineKind.Dashed &&
					 (relationship.StartKind == RelationshipKind.Generalization ||
					  relationship.EndKind == RelationshipKind.Generalization))
			{
				// Same generalization head on a dashed line means realization.
				relation = new UmlRealization(diagram.Project, (relationship.Text + " " +
					relationship.StartText + " " + relationship.EndText).Trim());

				if (relationship.StartKind == RelationshipKind.Generalization &&
					!(relationship.EndKind == RelationshipKind.Generalization))
					rev = true;
			}
			else if (relationship.ConnectorKind == ConnectorLineKind.Dashed &&
					 (relationship.StartKind == RelationshipKind.Navigation ||
					  relationship.EndKind == RelationshipKind.Navigation))
			{
				// A dashed line with a navigation head becomes a dependency.
				relation = new UmlDependency(diagram.Project, (relationship.Text + " " +
					relationship.StartText + " " + relationship.EndText).Trim());

				if (relationship.StartKind == RelationshipKind.Navigation &&
					!(relationship.EndKind == RelationshipKind.Navigation))
					rev = true;
			}
			else if (relationship.ConnectorKind == ConnectorLineKind.Full &&
					 (relationship.StartKind == RelationshipKind.Containment ||
					  relationship.EndKind == RelationshipKind.Containment))
			{
				// A solid line with a containment head becomes a containment.
				relation = new UmlContainment(diagram.Project, (relationship.Text + " " +
					relationship.StartText + " " + relationship.EndText).Trim());

				if (relationship.StartKind == RelationshipKind.Containment &&
					!(relationship.EndKind == RelationshipKind.Containment))
					rev = true;
			}
			else if (relationship.Type == RelationshipType.NoteConnector)
			{
				// The note connector is built without a name; the label is assigned afterwards.
				relation = new UmlCommentConnector(diagram.Project);
				relation.Name = (relationship.Text + " " +
					relationship.StartText + " " + relationship.EndText).Trim();
			}
			else if (relationship.Type == RelationshipType.Default)
			{
				// For default relationships, a lollipop interface at either end turns the link
				// into a provided-interface connector instead of an association.
				if (relationship.From.Type == ParsedType.LolipopInterface ||
					relationship.To.Type == ParsedType.LolipopInterface)
				{
					string text = (relationship.Text + " " +
						relationship.StartText + " " + relationship.EndText).Trim();

					relation = new UmlProvidedInterfaceConnector(diagram.Project, text);
				}
				else
				{
					// The association name is the raw, untrimmed relationship text, unlike the
					// other branches.
					relation = new UmlAssociation(diagram.Project, "".Trim());
					relation.Name = relationship.Text;


					// Each end's head kind sets navigability or aggregation on its own role. Role
					// names and multiplicities come from the start and end parts.
					SetRole(((UmlAssociation)relation).StartRole, relationship.StartKind);
					SetRole(((UmlAssociation)relation).EndRole, relationship.EndKind);

					((UmlAssociation)relation).StartRole.RoleName = relationship.StartText;
					((UmlAssociation)relation).EndRole.RoleName = relationship.EndText;
					((UmlAssociation)relation).StartRole.Multiplicity = relationship.StartMultiplicity;
					((UmlAssociation)relation).EndRole.Multiplicity = relationship.EndMultiplicity;
				}
			}

			// Only the generalization, realization, dependency and containment branches can set
			// rev.
			reverse = rev;
			return relation;
		}

		/// <summary>
		/// Sets one property per role: Navigation sets navigability, while Aggregation and
		/// Composition set shared or composite aggregation. Any other kind leaves the role
		/// untouched.
		/// </summary>
		private void SetRole(UmlAssociationRole role, RelationshipKind relationshipKind)
		{
			if (relationshipKind == RelationshipKind.Navigation)
			{
				role.Navigability = UmlAssociationNavigability.Navigable;
			}
			else if (relationshipKind == RelationshipKind.Aggregation)
			{
				role.AssociationType = UmlAggregationKind.Shared;
			}
			else if (relationshipKind == RelationshipKind.Composition)
			{
				role.AssociationType = UmlAggregationKind.Composite;
			}
		}

		/// <summary>
		/// Only control-flow relationships whose trimmed operator is exactly "~~~" count as
		/// invisible.
		/// </summary>
		private bool IsInvisibleFlowchartLink(ParsedRelationship relationship)
		{
			if (relationship == null) return false;

			if (!(relationship.Type == RelationshipType.ControlFlow))
				return false;

			string op = (relationship.ConnectorTypeString ?? "").Trim();
			return string.Equals(op, "~~~", StringComparison.Ordinal);
		}

		/// <summary>
		/// Matches control-flow operators that carry circle or cross ends, or that have arrow caps
		/// on both sides.
		/// </summary>
		private bool IsUniversalFlowchartConnector(ParsedRelationship relationship)
		{
			if (relationship == null) return false;

			if (!(relationship.Type == RelationshipType.ControlFlow))
				return false;

			string op = (relationship.ConnectorTypeString ?? "").Trim();

			// Invisible is handled elsewhere
			if (op == "~~~") return false;

			// Any 'o' or 'x' anywhere in the operator counts, so "--o", "x--x" and "o--o" all
			// match.
			bool mermaidCore = op.IndexOf('o') >= 0 || op.IndexOf('x') >= 0;

			// Also accept generic arrowheads as "<" / ">" caps, if present
			bool arrowCaps = string.Equals(relationship.StartCap, "<", StringComparison.Ordinal) &&
							 string.Equals(relationship.EndCap, ">", StringComparison.Ordinal);

			return mermaidCore || arrowCaps;
		}

		/// <summary>
		/// The connector is named by the trimmed text, and each end cap is converted on its own.
		/// </summary>
		private IAbstractRelation CreateUniversalFlowchartConnector(ParsedRelationship relationship, Diagram diagram)
		{
			string text = (relationship.Text ?? "").Trim();

			var conn = new ElleRen.Core.DiagramItems.Drawing.UniversalConnector(diagram.Project, text);

			conn.Name = text;

			conn.StartCapType = ToConnectorCapType(relationship.StartCap);
			conn.EndCapType = ToConnectorCapType(relationship.EndCap);

			return conn;
		}

		/// <summary>
		/// Both "&lt;" and "&gt;" map to an arrow. Null, blank or any other cap maps to None after
		/// trimming.
		/// </summary>
		private ElleRen.Core.DiagramItems.Drawing.ConnectorCapType ToConnectorCapType(string cap)
		{
			switch ((cap ?? "").Trim())
			{
				case "<":
				case ">": return ElleRen.Core.DiagramItems.Drawing.ConnectorCapType.Arrow;
				case "o": return ElleRen.Core.DiagramItems.Drawing.ConnectorCapType.Circle;
				case "x": return ElleRen.Core.DiagramItems.Drawing.ConnectorCapType.Cross;
				default: return ElleRen.Core.DiagramItems.Drawing.ConnectorCapType.None;
			}
		}
	}
}
