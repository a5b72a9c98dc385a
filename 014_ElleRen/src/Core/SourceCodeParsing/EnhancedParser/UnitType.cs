namespace ElleRen.Core.SourceCodeParsing.EnhancedParser;
	
/// <summary>
/// Identifies the type of the processed code structure unit.
/// </summary>
public enum UnitType {

	/// <summary>
    /// No affect on parsing. This type of block will be ignored.
    /// </summary>
    _Irrelevant,
    
    /// <summary>
    /// Identifies a main (start) block.
    /// </summary>
    Main,
    
    /// <summary>
    /// Identifies a line comment (starting with //).
    /// </summary>
    LineComment,
    
    /// <summary>
    /// Identifies a comment.
    /// </summary>
    Comment,
    
    /// <summary>
    /// Identifies a begin region (starting with #region).
    /// </summary>
    BeginRegion,
    
    /// <summary>
    /// Identifies an end region (#endregion).
    /// </summary>
    EndRegion,
    
    /// <summary>
    /// Identifies an annotation.
    /// </summary>
    Annotation,
    
    /// <summary>
    /// Identifies a usings collection.
    /// </summary>
    Using,
    
    /// <summary>
    /// Identifies a namespace.
    /// </summary>
    Namespace,
    
    /// <summary>
    /// Identifies a namespace body block.
    /// </summary>
    NamespaceBody,
    
    /// <summary>
    /// Identifies a public modifier.
    /// </summary>
    PublicModifier,
    
    /// <summary>
    /// Identifies a package modifier.
    /// </summary>
    PackageModifier,
    
    /// <summary>
    /// Identifies a protected modifier.
    /// </summary>
    ProtectedModifier,
    
    /// <summary>
    /// Identifies a private modifier.
    /// </summary>
    PrivateModifier,
    
    /// <summary>
    /// Identifies a combined package and protected access modifier.
    /// </summary>
    PackageProtectedModifier,
    
    /// <summary>
    /// Identifies a class.
    /// </summary>
    Class,
    
    /// <summary>
    /// Identifies a block with a class declaration body.
    /// </summary>
    ClassBody,
    
    /// <summary>
    /// Identifies a sealed modifier.
    /// </summary>
    SealedModifier,
    
    /// <summary>
    /// Identifies a static modifier.
    /// </summary>
    StaticModifier,
    
    /// <summary>
    /// Identifies an abstract modifier.
    /// </summary>
    AbstractModifier,
    
    /// <summary>
    /// Identifies a partial modifier.
    /// </summary>
    Partial,
    
    /// <summary>
    /// Identifies inheritance in a class.
    /// </summary>
    Inherit,
    
    /// <summary>
    /// Identifies a type symbol.
    /// </summary>
    Type,
    
    /// <summary>
    /// Identifies a generic type section.
    /// </summary>
    GenericTypePart,
    
    /// <summary>
    /// Identifies an array type symbol.
    /// </summary>
    ArrayType,
    
    /// <summary>
    /// Identifies a nullable type symbol.
    /// </summary>
    NullableType,
    
    /// <summary>
    /// Identifies a default value.
    /// </summary>
    DefaultValue,
    
    /// <summary>
    /// Identifies a property.
    /// </summary>
    Property,
    
    /// <summary>
    /// Identifies a block with a property implementation body (containing get or set blocks).
    /// </summary>
    PropertyBody,
    
    /// <summary>
    /// Identifies a virtual modifier.
    /// </summary>
    VirtualModifier,
    
    /// <summary>
    /// Identifies an override modifier.
    /// </summary>
    OverrideModifier,
    
    /// <summary>
    /// Identifies an overload modifier.
    /// </summary>
    OverloadModieir,
    
    /// <summary>
    /// Identifies a constructor definition.
    /// </summary>
    Constructor,
    
    /// <summary>
    /// Identifies a block with a constructor implementation body.
    /// </summary>
    ConstructorBody,
    
    /// <summary>
    /// Identifies a parameter.
    /// </summary>
    Parameter,
    
    /// <summary>
    /// Identifies a reference parameter.
    /// </summary>
    RefParameter,
    
    /// <summary>
    /// Identifies an output parameter.
    /// </summary>
    OutParameter,
    
    /// <summary>
    /// Identifies a delegate.
    /// </summary>
    Delegate,
    
    /// <summary>
    /// Identifies an event.
    /// </summary>
    Event,
    
    /// <summary>
    /// Identifies a declaration of an externally referenced definition.
    /// </summary>
    ExternModifier,
    
    /// <summary>
    /// Identifies an enumeration.
    /// </summary>
    Enum,
    
    /// <summary>
    /// Identifies a block with an enumeration body.
    /// </summary>
    EnumBody,
    
    /// <summary>
    /// Identifies a value in an enumeration.
    /// </summary>
    EnumItem,
    
    /// <summary>
    /// Structure.
    /// </summary>
    Struct,
    
    /// <summary>
    /// Structure body.
    /// </summary>
    StructBody,
    
    /// <summary>
    /// Identifies a field declaration.
    /// </summary>
    Field,
    
    /// <summary>
    /// Interface.
    /// </summary>
    Interface,
    
    /// <summary>
    /// Interface body.
    /// </summary>
    InterfaceBody,
    
    /// <summary>
    /// An identifiable name.
    /// </summary>
    Name,
    
    /// <summary>
    /// Annotation body.
    /// </summary>
    AnnotationBody,
    
    /// <summary>
    /// Constant.
    /// </summary>
    Constant,
    
    /// <summary>
    /// Read-only variable modifier.
    /// </summary>
    ReadOnlyModifier,
    
    /// <summary>
    /// Method parameters.
    /// </summary>
    Parameters,
    
    /// <summary>
    /// Method.
    /// </summary>
    Method,
    
    /// <summary>
    /// Method body.
    /// </summary>
    MethodBody,
    
    /// <summary>
    /// Method body. During the loading state.
    /// </summary>
    MethodBodyReading,
    
    /// <summary>
    /// A new modifier. If appears next to a field or propert, indicates that the inherited equivalent should be hidden.
    /// </summary>
    NewModifier,
    
    /// <summary>
    /// Event's body.
    /// </summary>
    EventBody,
    
    /// <summary>
    /// Generic parameter with optional constraints.
    /// </summary>
    GenericParameter,
    
    /// <summary>
    /// Generic type restriction.
    /// </summary>
    GenericCondition,
    
    /// <summary>
    /// Generic parameters collection.
    /// </summary>
    GenericParameters,
    
    /// <summary>
    /// Generic type restriction type.
    /// </summary>
    GenericConditionType,
    
    /// <summary>
    /// Value type definition.
    /// </summary>
    StructModifier,
    
    /// <summary>
    /// Interface modifier.
    /// </summary>
    InterfaceModifier,
    
    /// <summary>
    /// 'final' keyword in parameter. Identifies a parameter value unchangeable in the method.
    /// </summary>
    FinalParameter,
    
    /// <summary>
    /// Overload modifier.
    /// </summary>
    OverloadModifier,
    
    /// <summary>
    /// 'val' modifier for a parameter. Identifies a parameter value unchangeable inside the method.
    /// </summary>
    ValParameter,
    
    /// <summary>
    /// Scala value code line.
    /// </summary>
    CodeLine,
    
    /// <summary>
    /// Unit setting only Public access allowed.
    /// </summary>
    SetPublicAccess,
    
    /// <summary>
    /// Unit setting only Package and broader access allowed.
    /// </summary>
    SetPackageAccess,
    
    /// <summary>
    /// Unit setting only Protected and broader access allowed.
    /// </summary>
    SetProtectedAccess,
    
    /// <summary>
    /// Unit setting only Private and broader access allowed.
    /// </summary>
    SetPrivateAccess,
    
    /// <summary>
    /// Unit setting inline compatibility.
    /// </summary>
    InlineModifier,
    
    /// <summary>
    /// Directive (like #if, #define).
    /// </summary>
    Directive,
    
    /// <summary>
    /// Identifies an operator definition in a class.
    /// </summary>
    Operator,
    
    /// <summary>
    /// Marks the unit as unsupported.
    /// </summary>
    Unsupported,
    
    /// <summary>
    /// Constant definition modifier.
    /// </summary>
    ConstantModifier,
    
    /// <summary>
    /// Write-only variable modifier.
    /// </summary>
    WriteOnlyModifier,
    
    /// <summary>
    /// Identifies an indexer definition in a class.
    /// </summary>
    Indexer,
    
    /// <summary>
    /// Destructor(Finalize) definition in a class.
    /// </summary>   
    Destructor,
    
    /// <summary>
    /// Defines that the unit is deprecated.
    /// </summary>
    DeprecatedModifier,
    
    /// <summary>
    /// Defines an override for a constructor definition.
    /// </summary>
    ConstructorDefinition,
    
    /// <summary>
    /// Property part sharing the getter logic.
    /// </summary>
    PropertyGet,
    
    /// <summary>
    /// Property part sharing the setter logic.
    /// </summary>
    PropertySet,
    
    /// <summary>
    /// Defines a getter body in the PropertyBody.
    /// </summary>
    PropertyGetBody,
    
    /// <summary>
    /// Defines a setter body in the PropertyBody.
    /// </summary>
    PropertySetBody,
    
    /// <summary>
    /// Identifies the class name the documentation comment is written at the begining of.
    /// </summary>
    ClassName,
    
    /// <summary>
    /// Identifies a documentation comment and its parts: the content, a named item, and the content
    /// of a named item.
    /// </summary>
    DocumentationComment,
    DocumentationCommentContent,
    DocumentationCommentNamedItem,
    DocumentationCommentNamedContent,
    
    /// <summary>
    /// Identifies a type explicitly marked as not nullable.
    /// </summary>
    NotNullableType,

    /// <summary>
    /// The following units describe column and table definitions in schema scripts: nullability,
    /// sizes, keys, identity settings, ordering and references.
    /// </summary>
    Nullability,
    TypeSize,
    Schema,
    PrimaryKey,
    Identity,
    Value,
    IdentitySeed,
    IdentityIncrement,
    NotForReplication,
    Order,
    Ascending,
    Descending,
    ColumnReference,
    ForeignKey,
    ConstraintName,

    /// <summary>
    /// Identifies the name of the entity targeted by an alter statement and a reference to another
    /// entity.
    /// </summary>
    AlterTargetName,
    EntityReference,
    	
    /// <summary>
    /// Identifies a complete foreign key definition.
    /// </summary>
    ForeignKeyDefinition,
    
    /// <summary>
    /// Defines a volatile (public, synchronised) modifier for a field.
    /// </summary>
    VolatileModifier,
    
    /// <summary>
    /// Identifies the setter method for a property.
    /// </summary>
    SetterMethod,
    
    /// <summary>
    /// Identifies the getter method for a property.
    /// </summary>
    GetterMethod,
    /// <summary>
    /// The following units cover module bodies, asynchronous and factory members, mixins, type
    /// aliases, schema constraints and database objects such as views, indexes and triggers.
    /// </summary>
    ModuleBody,
    AsyncModifier,
    FactoryConstructor,
    Mixin,
    Implements,
    AddMixin,
    ExportModifier,
    TypeAlias,
    EnumBody2,
    Constraint,
    SyntaxVersion,
    Message,
    Optional,
    OneOf,
    UniqueContraint,
    Collation,
    Index,
    ClusteredConstraint,
    View,
    Query,
    Trigger,
    NonClusteredConstraint,
    Condition,
    RowGuidCol,
    Sparse,
    FileStream,
    MaskedWith,
    DestructorModifier,
    /// <summary>
    /// Defines a mutable (modifiable) field modifier.
    /// </summary>
    Mutable,
    /// <summary>
    /// Identifies implementation blocks, instance and record modifiers, parameter arrays and
    /// init-only property setters.
    /// </summary>
    ImplementationBody,
    InstanceModifier,
    Implementation,
    StaticMethod,
    RecordModifier,
    Params,
    PropertyInitSet,
    
    /// <summary>
    /// The following units describe statements and expressions inside method bodies, used when the
    /// body content is parsed rather than skipped.
    /// </summary>
    Expression,
    Literal,
    VariableAccess,
    MethodInvocation,
    VariableDeclaration,
    IfStatement,	
    ForLoop,	
    ReturnStatement,
    WhileLoop,
    SwitchStatement,
    CaseStatement,
    ParenthesizedExpression,
    LogicalOperation,
    ComparisonOperation,
    NotOperation,
    NestedBlockBody,
    ArithmeticOperation,
    NumericLiteral,
    StringLiteral,
    CharacterLiteral,
    BooleanLiteral,
    IterationStatement,
    MethodArgument,
    Identifier,	
    ForeachLoop,
    Statement,
    BreakStatement,	
    MultiOperation,	
    CreateInstance,
    ContinueStatement,
    ElseIf,
    Else,
    NamePart,
    VariableAssignment,
    VariableValue,
    SwitchStatementBody,
    /// <summary>
    /// Identifies a class name that is exported from its module.
    /// </summary>
    ExportedClassName,
    /// <summary>
    /// Identifies a declaration of a class without its body.
    /// </summary>
    ClassDeclaration
}
