namespace ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;

/// <summary>
/// Compartments a SysML v2 element can show. Only Unspecified has a set number, so every later
/// member's value comes from its position.
/// </summary>
public enum SysMLCompartmentKind
{
	#region Public Enumerations

	/// <summary>
	/// Zero is the default for an unset compartment.
	/// </summary>
	Unspecified = 0,

	/// <summary>
	/// Inserting a member in the middle shifts the numbers of all members after it, so stored
	/// numeric values would then point to other compartments.
	/// </summary>
	General,

	// Packages

	Package,

	// Namespace

	Members,

	// Membership Usages 

	Relationships,

	// General Compartments

	Variants,

	// Variation

	VariantElementUsages,

	// Variation

	Attributes,

	// Attribute Definition

	Enums,

	// Enumeration Definition

	Occurrences,

	//OccurrenceUsage

	Individuals,

	// Ocurrence Definition

	Timeslices,

	// Ocurrence Definition

	Snapshots,

	// Ocurrence Definition

	Sequence,

	// Event occurrence

	// Item Compartments

	Items,

	// Item Definition

	Parts,

	// Part Usage

	// Port Compartments

	DirectedFeatures,

	// Port Definition

	Interconnection,

	// Port Usage

	Ports,

	// Part Definition

	Connections,

	// Connection Usage 

	// Interface Compartments

	Interfaces,

	// Interface Definition

	Ends,

	// Interface Usage

	Allocation,

	// Allocation Usage

	// Action Compartments

	Actions,

	// Action Definition

	PerformActions,

	// Perform Action Usage

	Parameters,

	// Action Usage

	PerformedBy,

	// Perform Action Usage

	ActionFlow,

	// Action Usage

	// State Compartments

	States,

	// State Definition

	StateActions,

	// Action Compartment

	ExhibitStates,

	// Exhibit State Usage

	Successions,

	// State Usage

	StateTransition,

	// State Usage

	// Calculation Compartments

	Calcs,

	// Calculation Definition

	Results,

	// Calculation Usage

	// Constraint Compartments

	Constraints,

	// Constraint Definition

	AssertConstraints,

	// Constraint Usage

	// Requirement Compartments

	Requirements,

	// Requirement Definition

	RequireConstraints,

	// Requirement Definition

	AssumeConstraints,

	// Requirement Definition

	SatisfyRequirements,

	// Requirement Usage

	Satisfies,

	// Requirement Usage

	// Case Compartments

	Actors,

	// Case Definition

	Subject,

	// Case Definition

	Stakeholders,

	// Case Definition

	Frames,

	// Case Definition

	Concerns,

	// Case Definition

	Objective,

	// Case Definition

	Analyses,

	// Analysis Case Definition

	// Verification Compartments

	Verifications,

	// Verification Case Definition

	Verifies,

	// Verification Case Definition

	VerificationMethods,

	// Verification Case Definition

	// Use Case Compartments

	UseCases,

	// Use Case Definition

	IncludeUseCases,

	// Use Case Definition

	Includes,

	// Use Case Usage

	// View Compartments

	Views,

	// View Definition

	Viewpoints,

	// View Definition

	Exposes,

	// View Definition

	Filters,

	// Filter Usage

	Rendering,

	// View Rendering Usage 

	// Expression Compartments

	Body,

	// Expression

	// Behavior Compartments

	DoAction,

	// State Usage

	EntryAction,

	// State Usage

	ExitAction,

	// State Usage

	AllocatedFrom,

	// Allocation Usage

	AllocatedTo,

	// Allocation Usage

	ThenBody,

	// Transition Usage

	ElseBody,

	// Transition Usage

	LoopBody, // While Loop Action Usage or For Loop Action Usage

	/// <summary>
	/// Condition, iterator and argument compartments hold the expression parts of control nodes.
	/// </summary>
	IfCondition,

	// if expression

	ForIterator,

	// for operator

	WhileArgument, // while operator

	UntilArgument, // until operator

	// Utilities

	// Annotation Compartments

	MetadataItems,

	/// <summary>
	/// Documentation and MetadataItems hold annotation content rather than model features.
	/// </summary>
	Documentation,

	// Comment Compartments

	Result, // Function Definition

	// The names the field pages give to the kind of a single field of these compartments
	Feature = General,
	Item = Items,
	Port = Ports,
	Enumeration = Enums,
	Occurrence = Occurrences,
	Timeslice = Timeslices,
	Snapshot = Snapshots,
	State = States,
	InputOutputAttribute = DirectedFeatures,
	InputOutputParameter = Parameters,
	AnalysisCase = Analyses,
	PerformAction = PerformActions,
	MetaDataItem = MetadataItems,
	Attribute = Attributes,
	RequirementConstraint = RequireConstraints,
	Action = Actions,
	Part = Parts

	#endregion Public Enumerations
}
