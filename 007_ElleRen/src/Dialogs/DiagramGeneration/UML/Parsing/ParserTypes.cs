using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing;

/// <summary>
/// Character class of the token currently being scanned. A change between classes ends the token,
/// except a symbol written directly after an identifier, which has its own state.
/// </summary>
public enum ParserState
{
    None,

    /// <summary>
    /// Whitespace or other unknow char that serves as delimiter
    /// (any char other than letter, number or special character)
    /// </summary>
    WhiteSpace,

    /// <summary>
    /// One of the standalone symbols (delimited with whitespace ot other symbols)
    /// </summary>
    Symbol,

    /// <summary>
    /// identifier or keyword
    /// </summary>
    AlphaNumeric,

    /// <summary>
    /// Symbol written right after alphanumeric (without whitespace).
    /// </summary>
    SymbolAlphaNumeric
}

/// <summary>
/// States of the UML text parser while it reads boxes, relationships, parameters and compartments.
/// </summary>
public enum UmlCodeParserState
{
    None,
    Box,
    BoxNameOrType,
    BoxName,
    Relationship,
    RelationshipLineStart,
    RelationshipLineDot,
    RelationshipOtherSide,
    ElementParameters,
    Compartment,
    DecisionName,
    ForkName,
    GuardText,
    RoundBoxNameOrType,
    RoundBoxName
}

/// <summary>
/// Steps for reading one relationship line, from the left element name through both cardinalities
/// and the connector to an optional colon and name.
/// </summary>
public enum RelationshipProcessingState
{
    Unknown,
    LeftName,
    LeftNameContinuation,
    LeftCardinality,
    ConnectorType,
    RightCardinality,
    RightName,
    RightNameContinuation,
    Colon,
    ConnectorName,
    Complete
}

/// <summary>
/// Element kind named in the diagram text. Default is the first member, so it is the value of an
/// unset field.
/// </summary>
public enum ParsedType
{
    Default,
    Class,
    Package,
    UseCase,
    Actor,
    Interface,
    Enum,
    Annotation,
    Note,
    Component,
    Node,
    Frame,
    Object,
    InitialActivityNode,
    FinalActivityNode,
    Namespace,
    Rectangle,
    Boundary,
    Control,
    Entity,
    Database,
    Cloud,
    Folder,
    Participant,
    AbstractClass,
    State,
    LolipopInterface,
    Action,
    Fork,
    Decision,
    Merge,
    Join,
    SendSignal,
    ReceiptSignal,
    InitialState,
    FinalState,
    Lifeline,
    ActivationBar,
    FlowchartProcess,
    FlowchartAlternateProcess,
    FlowchartCard,
    FlowchartCollate,
    FlowchartConnector,
    FlowchartData,
    FlowchartDatabase,
    FlowchartDecision,
    FlowchartDelay,
    FlowchartDirectData,
    FlowchartDisplay,
    FlowchartDocument,
    FlowchartExtract,
    FlowchartFlow,
    FlowchartInternalStorage,
    FlowchartMerge,
    FlowchartMultiDocument,
    FlowchartOfflineStorage,
    FlowchartOffPageConnector,
    FlowchartOrJunction,
    FlowchartPredefinedProcess,
    FlowchartPreparation,
    FlowchartSequentialAccess,
    FlowchartSort,
    FlowchartStartEnd,
    FlowchartStoredData,
    FlowchartSummingJunction,
    FlowchartSwimlane,
    FlowchartTransfer,
    FlowchartUserInput,
    FlowchartUserOperation,
    MindMapStart,
    MindMapNode,
    MindMapEdge,
    // the names the Mermaid parser gives to the initial and final states
    StartState = InitialState,
    EndState = FinalState
}

public enum RelationshipType
{
    Default,
    ControlFlow,
    NoteConnector,
    StateTransition
}

/// <summary>
/// Semantic kind of a relationship line, kept separate from RelationshipType.
/// </summary>
public enum RelationshipKind
{
    Default,
    Generalization,
    Composition,
    Aggregation,
    Navigation,
    Include,
    Extend,
    Containment,
    Interface,
    // an arrow end that none of the kinds above describes
    Other
}
