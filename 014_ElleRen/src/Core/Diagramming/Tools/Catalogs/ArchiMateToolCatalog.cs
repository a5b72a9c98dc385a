/*
 * Declares a fixed catalog of ArchiMate tool definitions, one static readonly ToolDefinition per
 * element or relationship kind. Each definition pairs a string key and a ToolType with a factory
 * lambda, a diagram-item type, an optional predicate over an item, and a final integer. The
 * factory builds a concrete tool object and hands it the definition itself plus a parameter
 * object. For layered elements, that parameter object carries one stereotype, and the predicate
 * tests an item for the same stereotype. Where several definitions share one item type, that
 * stereotype test, or a junction type, is what sets them apart besides the key.
 */
#nullable enable
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.ArchiMate;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
    /// <summary>
    /// Every member is a static readonly field, initialized in declaration order the first time the
    /// class is touched. No instance state is used. Default is not declared in this class, so it
    /// comes from the ToolCatalog base. It is passed as the first argument to every definition
    /// here. Adding a tool means adding one more field in the same shape. For stereotyped kinds,
    /// the stereotype in the factory's ToolParameters and the one in the predicate should name the
    /// same value.
    /// </summary>
    public class ArchiMateToolCatalog : ToolCatalog
    {
        /// <summary>
        /// The factory lambda reads ArchBusinessActorTool, the field it is assigned to. This
        /// compiles, and the lambda sees the finished definition, because its body only runs when
        /// invoked, after the field initializer has completed. The predicate casts its argument to
        /// IStereotypable with a hard cast. An item that does not implement that interface
        /// therefore throws InvalidCastException instead of yielding false. For example, a
        /// ConcreteArchActor tagged with the business stereotype makes the predicate return true.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessActorTool
            = new ToolDefinition(Default, "ArchiMate.BusinessActor", ToolType.Box,
                                 x => new ArchActorTool(x, ArchBusinessActorTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchActor), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 950);

        /// <summary>
        /// ConcreteArchCollaboration is shared by three definitions: this one,
        /// ArchApplicationCollaborationTool and ArchTechnologyCollaborationTool. Each factory
        /// passes a different single stereotype, business, application or technology. Each
        /// predicate checks for that same stereotype, so a given collaboration item carrying only
        /// "business" satisfies this predicate and neither of the other two.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessCollaborationTool
            = new ToolDefinition(Default, "ArchiMate.BusinessCollaboration", ToolType.Box,
                                 x => new ArchCollaborationTool(x, ArchBusinessCollaborationTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchCollaboration), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 650);

        /// <summary>
        /// ConcreteArchProcess backs the business, application and technology process tools.
        /// ArchProcessTool is reused by all three, and only the ToolParameters stereotype differs
        /// between them. If the stereotype string here is changed without the matching predicate
        /// string, items this tool creates would no longer satisfy the predicate.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessProcessTool
            = new ToolDefinition(Default, "ArchiMate.BusinessProcess", ToolType.Box,
                                 x => new ArchProcessTool(x, ArchBusinessProcessTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchProcess), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 970);

        /// <summary>
        /// Business and application interaction both pass 610 as the final integer and share
        /// ConcreteArchInteraction with the technology variant. Only the stereotype separates them.
        /// Such items are created by the same ArchInteractionTool class fed different parameters.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessInteractionTool
            = new ToolDefinition(Default, "ArchiMate.BusinessInteraction", ToolType.Box,
                                 x => new ArchInteractionTool(x, ArchBusinessInteractionTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchInteraction), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 610);

        /// <summary>
        /// ConcreteArchService is used by three definitions, for business, application and
        /// technology. The one-element stereotype array given to ToolParameters is built anew on
        /// every factory call, because the lambda body re-runs the array expression each time.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessServiceTool
            = new ToolDefinition(Default, "ArchiMate.BusinessService", ToolType.Box,
                                 x => new ArchServiceTool(x, ArchBusinessServiceTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchService), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 900);

        /// <summary>
        /// No stereotype is involved here. ToolParameters is built with its parameterless
        /// constructor, and null is passed where other definitions supply a predicate.
        /// ConcreteArchRepresentation appears in no other definition of this catalog.
        /// </summary>
        public static readonly ToolDefinition ArchRepresentationTool
            = new ToolDefinition(Default, "ArchiMate.Representation", ToolType.Box,
                                 x => new ArchRepresentationTool(x, ArchRepresentationTool, new ToolParameters()),
                                 typeof(ConcreteArchRepresentation), null, 520);

        /// <summary>
        /// Like Representation, Product takes empty ToolParameters and a null predicate. Its item
        /// type ConcreteArchProduct is not shared with another definition here.
        /// </summary>
        public static readonly ToolDefinition ArchProductTool
            = new ToolDefinition(Default, "ArchiMate.Product", ToolType.Box,
                                 x => new ArchProductTool(x, ArchProductTool, new ToolParameters()),
                                 typeof(ConcreteArchProduct), null, 680);

        /// <summary>
        /// ConcreteArchRole appears only in this definition, yet a business stereotype predicate is
        /// still supplied. A role item without that stereotype therefore fails the predicate.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessRoleTool
            = new ToolDefinition(Default, "ArchiMate.BusinessRole", ToolType.Box,
                                 x => new ArchRoleTool(x, ArchBusinessRoleTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchRole), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 910);

        /// <summary>
        /// ConcreteArchInterface is shared by the business, application and technology interface
        /// definitions. All three use ArchInterfaceTool, and the stereotype test decides which of
        /// them an interface item matches.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessInterfaceTool
            = new ToolDefinition(Default, "ArchiMate.BusinessInterface", ToolType.Box,
                                 x => new ArchInterfaceTool(x, ArchBusinessInterfaceTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchInterface), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 780);

        /// <summary>
        /// Business, application and technology function all build ArchFunctionTool over
        /// ConcreteArchFunction and are told apart by stereotype. Their final integers differ: 840,
        /// 820 and 560.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessFunctionTool
            = new ToolDefinition(Default, "ArchiMate.BusinessFunction", ToolType.Box,
                                 x => new ArchFunctionTool(x, ArchBusinessFunctionTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchFunction), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 840);

        /// <summary>
        /// ConcreteArchEvent is the item type of four definitions: business, application,
        /// technology and implementation event. All are built through ArchEventTool with a single
        /// stereotype in ToolParameters.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessEventTool
            = new ToolDefinition(Default, "ArchiMate.BusinessEvent", ToolType.Box,
                                 x => new ArchEventTool(x, ArchBusinessEventTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchEvent), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 740);

        /// <summary>
        /// Business object and data object both map to ConcreteArchObject through ArchObjectTool.
        /// This one uses the "business" stereotype, while ArchDataObjectTool uses "application". A
        /// ConcreteArchObject carrying only "application" therefore fails this predicate and passes
        /// the data object one.
        /// </summary>
        public static readonly ToolDefinition ArchBusinessObjectTool
            = new ToolDefinition(Default, "ArchiMate.BusinessObject", ToolType.Box,
                                 x => new ArchObjectTool(x, ArchBusinessObjectTool, new ToolParameters(new[] { (Stereotype)"business" })),
                                 typeof(ConcreteArchObject), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"business", false), 880);

        /// <summary>
        /// Contract passes empty ToolParameters and a null predicate. It uses its own item type,
        /// ConcreteArchContract, rather than ConcreteArchObject.
        /// </summary>
        public static readonly ToolDefinition ArchContractTool
            = new ToolDefinition(Default, "ArchiMate.Contract", ToolType.Box,
                                 x => new ArchContractTool(x, ArchContractTool, new ToolParameters()),
                                 typeof(ConcreteArchContract), null, 580);

        /// <summary>
        /// ConcreteArchComponent has only this definition, but the predicate still requires the
        /// "application" stereotype. The factory supplies that same stereotype through
        /// ToolParameters.
        /// </summary>
        public static readonly ToolDefinition ArchApplicationComponentTool
            = new ToolDefinition(Default, "ArchiMate.ApplicationComponent", ToolType.Box,
                                 x => new ArchComponentTool(x, ArchApplicationComponentTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchComponent), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 960);

        /// <summary>
        /// Second of the three definitions over ConcreteArchInterface. Here the stereotype is
        /// "application" in both the factory parameters and the predicate.
        /// </summary>
        public static readonly ToolDefinition ArchApplicationInterfaceTool
            = new ToolDefinition(Default, "ArchiMate.ApplicationInterface", ToolType.Box,
                                 x => new ArchInterfaceTool(x, ArchApplicationInterfaceTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchInterface), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 900);

        public static readonly ToolDefinition ArchApplicationInteractionTool
            = new ToolDefinition(Default, "ArchiMate.ApplicationInteraction", ToolType.Box,
                                 x => new ArchInteractionTool(x, ArchApplicationInteractionTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchInteraction), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 610);

        /// <summary>
        /// Application event shares ConcreteArchEvent and ArchEventTool with the other event
        /// definitions. The "application" stereotype is what its predicate checks.
        /// </summary>
        public static readonly ToolDefinition ArchApplicationEventTool
            = new ToolDefinition(Default, "ArchiMate.ApplicationEvent", ToolType.Box,
                                 x => new ArchEventTool(x, ArchApplicationEventTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchEvent), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 580);

        /// <summary>
        /// Although named for data objects, this definition builds ArchObjectTool over
        /// ConcreteArchObject with the "application" stereotype. That shared item type is how it
        /// differs from ArchBusinessObjectTool only by stereotype. Both pass 880 as the final
        /// integer.
        /// </summary>
        public static readonly ToolDefinition ArchDataObjectTool
            = new ToolDefinition(Default, "ArchiMate.DataObject", ToolType.Box,
                                 x => new ArchObjectTool(x, ArchDataObjectTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchObject), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 880);

        /// <summary>
        /// Application counterpart of the collaboration definitions. It uses ArchCollaborationTool
        /// with the "application" stereotype in both places.
        /// </summary>
        public static readonly ToolDefinition ArchApplicationCollaborationTool
            = new ToolDefinition(Default, "ArchiMate.ApplicationCollaboration", ToolType.Box,
                                 x => new ArchCollaborationTool(x, ArchApplicationCollaborationTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchCollaboration), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 650);

        /// <summary>
        /// Application function uses ArchFunctionTool with "application". Business and technology
        /// function share the same item type and tool class.
        /// </summary>
        public static readonly ToolDefinition ArchApplicationFunctionTool
            = new ToolDefinition(Default, "ArchiMate.ApplicationFunction", ToolType.Box,
                                 x => new ArchFunctionTool(x, ArchApplicationFunctionTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchFunction), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 820);

        /// <summary>
        /// Application process is the second of three ConcreteArchProcess definitions. It differs
        /// from the others only in its "application" stereotype, key and final integer.
        /// </summary>
        public static readonly ToolDefinition ArchApplicationProcessTool
            = new ToolDefinition(Default, "ArchiMate.ApplicationProcess", ToolType.Box,
                                 x => new ArchProcessTool(x, ArchApplicationProcessTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchProcess), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 760);

        /// <summary>
        /// Application service uses "application" in both the factory parameters and the predicate,
        /// matching the business and technology service definitions in shape.
        /// </summary>
        public static readonly ToolDefinition ArchApplicationServiceTool
            = new ToolDefinition(Default, "ArchiMate.ApplicationService", ToolType.Box,
                                 x => new ArchServiceTool(x, ArchApplicationServiceTool, new ToolParameters(new[] { (Stereotype)"application" })),
                                 typeof(ConcreteArchService), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"application", false), 920);

        /// <summary>
        /// Node has no stereotype: empty ToolParameters and a null predicate. Its item type
        /// ConcreteArchNode is used by no other definition.
        /// </summary>
        public static readonly ToolDefinition ArchNodeTool
            = new ToolDefinition(Default, "ArchiMate.Node", ToolType.Box,
                                 x => new ArchNodeTool(x, ArchNodeTool, new ToolParameters()),
                                 typeof(ConcreteArchNode), null, 850);

        /// <summary>
        /// System software follows the unstereotyped pattern, with empty parameters and a null
        /// predicate over ConcreteArchSystemSoftware.
        /// </summary>
        public static readonly ToolDefinition ArchSystemSoftwareTool
            = new ToolDefinition(Default, "ArchiMate.SystemSoftware", ToolType.Box,
                                 x => new ArchSystemSoftwareTool(x, ArchSystemSoftwareTool, new ToolParameters()),
                                 typeof(ConcreteArchSystemSoftware), null, 760);

        /// <summary>
        /// Technology interface is the third definition over ConcreteArchInterface, checking and
        /// supplying "technology".
        /// </summary>
        public static readonly ToolDefinition ArchTechnologyInterfaceTool
            = new ToolDefinition(Default, "ArchiMate.TechnologyInterface", ToolType.Box,
                                 x => new ArchInterfaceTool(x, ArchTechnologyInterfaceTool, new ToolParameters(new[] { (Stereotype)"technology" })),
                                 typeof(ConcreteArchInterface), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"technology", false), 650);

        public static readonly ToolDefinition ArchCommunicationNetworkTool
            = new ToolDefinition(Default, "ArchiMate.CommunicationNetwork", ToolType.Box,
                                 x => new ArchNetworkTool(x, ArchCommunicationNetworkTool, new ToolParameters()),
                                 typeof(ConcreteArchNetwork), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"technology", false), 680);

        /// <summary>
        /// Technology process is the third ConcreteArchProcess definition. ArchProcessTool receives
        /// the "technology" stereotype here.
        /// </summary>
        public static readonly ToolDefinition ArchTechnologyProcessTool
            = new ToolDefinition(Default, "ArchiMate.TechnologyProcess", ToolType.Box,
                                 x => new ArchProcessTool(x, ArchTechnologyProcessTool, new ToolParameters(new[] { (Stereotype)"technology" })),
                                 typeof(ConcreteArchProcess), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"technology", false), 520);

        /// <summary>
        /// Technology event supplies and tests "technology". It is one of four definitions built on
        /// ArchEventTool.
        /// </summary>
        public static readonly ToolDefinition ArchTechnologyEventTool
            = new ToolDefinition(Default, "ArchiMate.TechnologyEvent", ToolType.Box,
                                 x => new ArchEventTool(x, ArchTechnologyEventTool, new ToolParameters(new[] { (Stereotype)"technology" })),
                                 typeof(ConcreteArchEvent), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"technology", false), 400);

        /// <summary>
        /// Artifact, like the other unstereotyped definitions, passes a parameterless
        /// ToolParameters and null as its predicate.
        /// </summary>
        public static readonly ToolDefinition ArchArtifactTool
            = new ToolDefinition(Default, "ArchiMate.Artifact", ToolType.Box,
                                 x => new ArchArtifactTool(x, ArchArtifactTool, new ToolParameters()),
                                 typeof(ConcreteArchArtifact), null, 820);

        public static readonly ToolDefinition ArchDeviceTool
            = new ToolDefinition(Default, "ArchiMate.Device", ToolType.Box,
                                 x => new ArchDeviceTool(x, ArchDeviceTool, new ToolParameters()),
                                 typeof(ConcreteArchDevice), null, 790);

        /// <summary>
        /// Technology collaboration completes the trio over ConcreteArchCollaboration, using
        /// "technology" in the factory and the predicate.
        /// </summary>
        public static readonly ToolDefinition ArchTechnologyCollaborationTool
            = new ToolDefinition(Default, "ArchiMate.TechnologyCollaboration", ToolType.Box,
                                 x => new ArchCollaborationTool(x, ArchTechnologyCollaborationTool, new ToolParameters(new[] { (Stereotype)"technology" })),
                                 typeof(ConcreteArchCollaboration), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"technology", false), 460);

        /// <summary>
        /// Communication path is declared with ToolType.Box, builds ArchCommunicationPathTool with
        /// empty parameters, and passes a null predicate.
        /// </summary>
        public static readonly ToolDefinition ArchCommunicationPathTool
            = new ToolDefinition(Default, "ArchiMate.CommunicationPath", ToolType.Box,
                                 x => new ArchCommunicationPathTool(x, ArchCommunicationPathTool, new ToolParameters()),
                                 typeof(ConcreteArchCommunicationPath), null, 610);

        /// <summary>
        /// Technology function uses ArchFunctionTool with "technology". Its item type
        /// ConcreteArchFunction is shared with the business and application function definitions.
        /// </summary>
        public static readonly ToolDefinition ArchTechnologyFunctionTool
            = new ToolDefinition(Default, "ArchiMate.TechnologyFunction", ToolType.Box,
                                 x => new ArchFunctionTool(x, ArchTechnologyFunctionTool, new ToolParameters(new[] { (Stereotype)"technology" })),
                                 typeof(ConcreteArchFunction), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"technology", false), 560);

        /// <summary>
        /// Technology interaction is the third definition over ConcreteArchInteraction, using the
        /// "technology" stereotype.
        /// </summary>
        public static readonly ToolDefinition ArchTechnologyInteractionTool
            = new ToolDefinition(Default, "ArchiMate.TechnologyInteraction", ToolType.Box,
                                 x => new ArchInteractionTool(x, ArchTechnologyInteractionTool, new ToolParameters(new[] { (Stereotype)"technology" })),
                                 typeof(ConcreteArchInteraction), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"technology", false), 430);

        /// <summary>
        /// Technology service is the third ConcreteArchService definition, testing and supplying
        /// "technology".
        /// </summary>
        public static readonly ToolDefinition ArchTechnologyServiceTool
            = new ToolDefinition(Default, "ArchiMate.TechnologyService", ToolType.Box,
                                 x => new ArchServiceTool(x, ArchTechnologyServiceTool, new ToolParameters(new[] { (Stereotype)"technology" })),
                                 typeof(ConcreteArchService), x => ((IStereotypable)x).ContainsStereotype((Stereotype)"technology", false), 700);

        /// <summary>
        /// Work package uses its own tool class and item type, with empty ToolParameters and a null
        /// predicate.
        /// </summary>
        public static readonly ToolDefinition ArchWorkPackageTool
            = new ToolDefinition(Default, "ArchiMate.WorkPackage", ToolType.Box,
                                 x => new ArchWorkPackageTool(x, ArchWorkPackageTool, new ToolParameters()),
                                 typeof(ConcreteArchWorkPackage), null, 650);

        public static readonly ToolDefinition ArchImplementationEventTool
            = new ToolDefinition(Default, "ArchiMate.ImplementationEvent", ToolType.Box,
                                 x => new ArchEventTool(x, ArchImplementationEventTool, new ToolParameters(new[] { (Stereotype)"implementation" })),
                                 typeof(ConcreteArchEvent), null, 450);

        /// <summary>
        /// From here through Grouping, each box definition uses a dedicated tool class and item
        /// type. Each passes a parameterless ToolParameters and null for the predicate, so no
        /// stereotype is attached or tested for these kinds.
        /// </summary>
        public static readonly ToolDefinition ArchPlateauTool
            = new ToolDefinition(Default, "ArchiMate.Plateau", ToolType.Box,
                                 x => new ArchPlateauTool(x, ArchPlateauTool, new ToolParameters()),
                                 typeof(ConcreteArchPlateau), null, 540);

        public static readonly ToolDefinition ArchGapTool
            = new ToolDefinition(Default, "ArchiMate.Gap", ToolType.Box,
                                 x => new ArchGapTool(x, ArchGapTool, new ToolParameters()),
                                 typeof(ConcreteArchGap), null, 500);

        public static readonly ToolDefinition ArchDeliverableTool
            = new ToolDefinition(Default, "ArchiMate.Deliverable", ToolType.Box,
                                 x => new ArchDeliverableTool(x, ArchDeliverableTool, new ToolParameters()),
                                 typeof(ConcreteArchDeliverable), null, 600);

        public static readonly ToolDefinition ArchStakeholderTool
            = new ToolDefinition(Default, "ArchiMate.Stakeholder", ToolType.Box,
                                 x => new ArchStakeholderTool(x, ArchStakeholderTool, new ToolParameters()),
                                 typeof(ConcreteArchStakeholder), null, 700);

        public static readonly ToolDefinition ArchDriverTool
            = new ToolDefinition(Default, "ArchiMate.Driver", ToolType.Box,
                                 x => new ArchDriverTool(x, ArchDriverTool, new ToolParameters()),
                                 typeof(ConcreteArchDriver), null, 660);

        public static readonly ToolDefinition ArchAssessmentTool
            = new ToolDefinition(Default, "ArchiMate.Assessment", ToolType.Box,
                                 x => new ArchAssessmentTool(x, ArchAssessmentTool, new ToolParameters()),
                                 typeof(ConcreteArchAssessment), null, 600);

        /// <summary>
        /// Goal follows the same unstereotyped pattern: ArchGoalTool, ConcreteArchGoal, empty
        /// parameters and no predicate.
        /// </summary>
        public static readonly ToolDefinition ArchGoalTool
            = new ToolDefinition(Default, "ArchiMate.Goal", ToolType.Box,
                                 x => new ArchGoalTool(x, ArchGoalTool, new ToolParameters()),
                                 typeof(ConcreteArchGoal), null, 780);

        public static readonly ToolDefinition ArchOutcomeTool
            = new ToolDefinition(Default, "ArchiMate.Outcome", ToolType.Box,
                                 x => new ArchOutcomeTool(x, ArchOutcomeTool, new ToolParameters()),
                                 typeof(ConcreteArchOutcome), null, 580);

        public static readonly ToolDefinition ArchPrincipleTool
            = new ToolDefinition(Default, "ArchiMate.Principle", ToolType.Box,
                                 x => new ArchPrincipleTool(x, ArchPrincipleTool, new ToolParameters()),
                                 typeof(ConcreteArchPrinciple), null, 540);

        public static readonly ToolDefinition ArchRequirementTool
            = new ToolDefinition(Default, "ArchiMate.Requirement", ToolType.Box,
                                 x => new ArchRequirementTool(x, ArchRequirementTool, new ToolParameters()),
                                 typeof(ConcreteArchRequirement), null, 760);

        public static readonly ToolDefinition ArchConstraintTool
            = new ToolDefinition(Default, "ArchiMate.Constraint", ToolType.Box,
                                 x => new ArchConstraintTool(x, ArchConstraintTool, new ToolParameters()),
                                 typeof(ConcreteArchConstraint), null, 620);

        public static readonly ToolDefinition ArchMeaningTool
            = new ToolDefinition(Default, "ArchiMate.Meaning", ToolType.Box,
                                 x => new ArchMeaningTool(x, ArchMeaningTool, new ToolParameters()),
                                 typeof(ConcreteArchMeaning), null, 420);

        /// <summary>
        /// Value uses ArchValueTool over ConcreteArchValue with no stereotype and no predicate.
        /// </summary>
        public static readonly ToolDefinition ArchValueTool
            = new ToolDefinition(Default, "ArchiMate.Value", ToolType.Box,
                                 x => new ArchValueTool(x, ArchValueTool, new ToolParameters()),
                                 typeof(ConcreteArchValue), null, 500);

        public static readonly ToolDefinition ArchResourceTool
            = new ToolDefinition(Default, "ArchiMate.Resource", ToolType.Box,
                                 x => new ArchResourceTool(x, ArchResourceTool, new ToolParameters()),
                                 typeof(ConcreteArchResource), null, 640);

        public static readonly ToolDefinition ArchCapabilityTool
            = new ToolDefinition(Default, "ArchiMate.Capability", ToolType.Box,
                                 x => new ArchCapabilityTool(x, ArchCapabilityTool, new ToolParameters()),
                                 typeof(ConcreteArchCapability), null, 760);

        public static readonly ToolDefinition ArchCourseOfActionTool
            = new ToolDefinition(Default, "ArchiMate.CourseOfAction", ToolType.Box,
                                 x => new ArchCourseOfActionTool(x, ArchCourseOfActionTool, new ToolParameters()),
                                 typeof(ConcreteArchCourseOfAction), null, 620);

        public static readonly ToolDefinition ArchValueStreamTool
            = new ToolDefinition(Default, "ArchiMate.ValueStream", ToolType.Box,
                                 x => new ArchValueStreamTool(x, ArchValueStreamTool, new ToolParameters()),
                                 typeof(ConcreteArchValueStream), null, 600);

        /// <summary>
        /// Equipment, Facility, Distribution Network and Material each get their own tool class and
        /// item type. None of them passes a stereotype.
        /// </summary>
        public static readonly ToolDefinition ArchEquipmentTool
            = new ToolDefinition(Default, "ArchiMate.Equipment", ToolType.Box,
                                 x => new ArchEquipmentTool(x, ArchEquipmentTool, new ToolParameters()),
                                 typeof(ConcreteArchEquipment), null, 400);

        public static readonly ToolDefinition ArchFacilityTool
            = new ToolDefinition(Default, "ArchiMate.Facility", ToolType.Box,
                                 x => new ArchFacilityTool(x, ArchFacilityTool, new ToolParameters()),
                                 typeof(ConcreteArchFacility), null, 430);

        public static readonly ToolDefinition ArchDistributionNetworkTool
            = new ToolDefinition(Default, "ArchiMate.DistributionNetwork", ToolType.Box,
                                 x => new ArchDistributionNetworkTool(x, ArchDistributionNetworkTool, new ToolParameters()),
                                 typeof(ConcreteArchDistributionNetwork), null, 300);

        public static readonly ToolDefinition ArchMaterialTool
            = new ToolDefinition(Default, "ArchiMate.Material", ToolType.Box,
                                 x => new ArchMaterialTool(x, ArchMaterialTool, new ToolParameters()),
                                 typeof(ConcreteArchMaterial), null, 330);

        public static readonly ToolDefinition ArchLocationTool
            = new ToolDefinition(Default, "ArchiMate.Location", ToolType.Box,
                                 x => new ArchLocationTool(x, ArchLocationTool, new ToolParameters()),
                                 typeof(ConcreteArchLocation), null, 500);

        /// <summary>
        /// Grouping is the last box definition in the run. After it, ToolType switches to
        /// Relationship, except for the two junction definitions.
        /// </summary>
        public static readonly ToolDefinition ArchGroupingTool
            = new ToolDefinition(Default, "ArchiMate.Grouping", ToolType.Box,
                                 x => new ArchGroupingTool(x, ArchGroupingTool, new ToolParameters()),
                                 typeof(ConcreteArchGrouping), null, 700);

        /// <summary>
        /// Relationship definitions use ToolType.Relationship instead of ToolType.Box. Each passes
        /// empty ToolParameters and a null predicate, so no stereotype is attached or tested.
        /// </summary>
        public static readonly ToolDefinition ArchAccessTool
            = new ToolDefinition(Default, "ArchiMate.Access", ToolType.Relationship,
                                 x => new ArchAccessTool(x, ArchAccessTool, new ToolParameters()),
                                 typeof(ConcreteArchAccess), null, 880);

        /// <summary>
        /// Aggregation builds ArchAggregationTool over ConcreteArchAggregation with no parameters
        /// or predicate.
        /// </summary>
        public static readonly ToolDefinition ArchAggregationTool
            = new ToolDefinition(Default, "ArchiMate.Aggregation", ToolType.Relationship,
                                 x => new ArchAggregationTool(x, ArchAggregationTool, new ToolParameters()),
                                 typeof(ConcreteArchAggregation), null, 960);

        public static readonly ToolDefinition ArchAssignmentTool
            = new ToolDefinition(Default, "ArchiMate.Assignment", ToolType.Relationship,
                                 x => new ArchAssignmentTool(x, ArchAssignmentTool, new ToolParameters()),
                                 typeof(ConcreteArchAssignment), null, 940);

        public static readonly ToolDefinition ArchAssociationTool
            = new ToolDefinition(Default, "ArchiMate.Association", ToolType.Relationship,
                                 x => new ArchAssociationTool(x, ArchAssociationTool, new ToolParameters()),
                                 typeof(ConcreteArchProcess), null, 1000);

        /// <summary>
        /// Composition follows the relationship pattern, with empty ToolParameters and a null
        /// predicate over ConcreteArchComposition.
        /// </summary>
        public static readonly ToolDefinition ArchCompositionTool
            = new ToolDefinition(Default, "ArchiMate.Composition", ToolType.Relationship,
                                 x => new ArchCompositionTool(x, ArchCompositionTool, new ToolParameters()),
                                 typeof(ConcreteArchComposition), null, 980);

        /// <summary>
        /// Flow uses ArchFlowTool and ConcreteArchFlow, with no stereotype and no predicate.
        /// </summary>
        public static readonly ToolDefinition ArchFlowTool
            = new ToolDefinition(Default, "ArchiMate.Flow", ToolType.Relationship,
                                 x => new ArchFlowTool(x, ArchFlowTool, new ToolParameters()),
                                 typeof(ConcreteArchFlow), null, 920);

        public static readonly ToolDefinition ArchInfluenceTool
            = new ToolDefinition(Default, "ArchiMate.Influence", ToolType.Relationship,
                                 x => new ArchInfluenceTool(x, ArchInfluenceTool, new ToolParameters()),
                                 typeof(ConcreteArchInfluence), null, 760);

        /// <summary>
        /// Junctions are declared as ToolType.Box even though they sit among the relationships.
        /// Instead of ToolParameters, the factory passes ArchJunctionToolParameters carrying
        /// JunctionType.And. This definition and ArchOrJunctionTool share both ArchJunctionTool and
        /// ConcreteArchJunction.
        /// </summary>
        public static readonly ToolDefinition ArchJunctionTool
            = new ToolDefinition(Default, "ArchiMate.Junction", ToolType.Box,
                                 x => new ArchJunctionTool(x, ArchJunctionTool, new ArchJunctionToolParameters(JunctionType.And)),
                                 typeof(ConcreteArchJunction), null, 620);

        /// <summary>
        /// Same tool class and item type as ArchJunctionTool, but built with JunctionType.Or. Both
        /// junction definitions pass a null predicate, so the two differ only in key, junction type
        /// and final integer.
        /// </summary>
        public static readonly ToolDefinition ArchOrJunctionTool
            = new ToolDefinition(Default, "ArchiMate.OrJunction", ToolType.Box,
                                 x => new ArchJunctionTool(x, ArchOrJunctionTool, new ArchJunctionToolParameters(JunctionType.Or)),
                                 typeof(ConcreteArchJunction), null, 600);

        /// <summary>
        /// Realization is a relationship definition with empty parameters and no predicate, over
        /// ConcreteArchRealization.
        /// </summary>
        public static readonly ToolDefinition ArchRealizationTool
            = new ToolDefinition(Default, "ArchiMate.Realization", ToolType.Relationship,
                                 x => new ArchRealizationTool(x, ArchRealizationTool, new ToolParameters()),
                                 typeof(ConcreteArchRealization), null, 860);

        /// <summary>
        /// Serving uses ArchServingTool over ConcreteArchServing, following the same relationship
        /// pattern.
        /// </summary>
        public static readonly ToolDefinition ArchServingTool
            = new ToolDefinition(Default, "ArchiMate.Serving", ToolType.Relationship,
                                 x => new ArchServingTool(x, ArchServingTool, new ToolParameters()),
                                 typeof(ConcreteArchServing), null, 900);

        /// <summary>
        /// Specialization builds ArchSpecializationTool with parameterless ToolParameters and a
        /// null predicate.
        /// </summary>
        public static readonly ToolDefinition ArchSpecializationTool
            = new ToolDefinition(Default, "ArchiMate.Specialization", ToolType.Relationship,
                                 x => new ArchSpecializationTool(x, ArchSpecializationTool, new ToolParameters()),
                                 typeof(ConcreteArchSpecialization), null, 800);

        /// <summary>
        /// Triggering uses ArchTriggeringTool over ConcreteArchTriggering, with no stereotype and
        /// no predicate.
        /// </summary>
        public static readonly ToolDefinition ArchTriggeringTool
            = new ToolDefinition(Default, "ArchiMate.Triggering", ToolType.Relationship,
                                 x => new ArchTriggeringTool(x, ArchTriggeringTool, new ToolParameters()),
                                 typeof(ConcreteArchTriggering), null, 840);

        /// <summary>
        /// Used-by is the last relationship definition here. It builds ArchUsedByTool over
        /// ConcreteArchUsedBy with empty parameters and a null predicate.
        /// </summary>
        public static readonly ToolDefinition ArchUsedByTool
            = new ToolDefinition(Default, "ArchiMate.UsedBy", ToolType.Relationship,
                                 x => new ArchUsedByTool(x, ArchUsedByTool, new ToolParameters()),
                                 typeof(ConcreteArchUsedBy), null, 740);
    }
}
