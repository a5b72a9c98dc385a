/*
 * Models a classifier's operation: its return type, visibility, flags and parameters, plus
 * conditions, raised exceptions, source bodies and an optional redefined operation. The property
 * setters mark a change before storing and invalidate the layout where the shown text depends on
 * the value. ParseOperationIn writes a parsed notation into an operation through those setters,
 * and CheckParsing runs the same two patterns first to report unknown types.
 * GetOperationStructuredString builds the notation back. GetFromXElement reads what Save wrote,
 * but it keeps the redefined operation only as an id; BindReferences must resolve that id later
 * against the candidate operations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.Types;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// An operation of a class (or of another element with operations), shown as one line
/// "+ «stereotype» name(parameter : Type, ...) : ReturnType[multiplicity]" and parsed back from
/// the same notation; "_ " before the name makes it static.
/// </summary>
[Serializable]
public class OperationField : UmlField, IEditableField, IMovableField, IRemovableField, INamedField, ITypedField, IBasicModifiable, ICompartmentField
{
    /// <summary>
    /// Also the TypeName, and the tag Save writes and GetFromXElement is handed.
    /// </summary>
    public const string XmlTagName = "operation";

    /// <summary>
    /// A new operation is public and returns void until something says otherwise.
    /// </summary>
    private VisibilityType visibility = VisibilityTypes.Public;
    private UmlType returnType = UmlType.Void;
    private string returnMultiplicity;
    private bool isAbstract;
    private bool isVirtual;
    private bool isStatic;
    private bool isQuery;
    private List<OperationParameter> parameters = new List<OperationParameter>();
    private Dictionary<string, string> sourceCodeBody = new Dictionary<string, string>();
    private List<string> preconditions = new List<string>();
    private List<string> postconditions = new List<string>();
    private List<UmlType> raisedExceptions = new List<UmlType>();
    private OperationField redefinedOperation;
    /// <summary>
    /// Holds the id of the redefined operation, read from the project file, until BindReferences
    /// finds that operation. Setting Redefines clears it.
    /// </summary>
    private string redefinedOperationRef;

    public OperationField(string name)
    {
        // NewUid makes a fresh id with the prefix "o", and VersionedEntityId starts equal to it.
        Uid = NewUid("o");
        VersionedEntityId = Uid;
        Name = name;
    }

    public OperationField(string name, UmlType returnType, VisibilityType visibility) : this(name)
    {
        // Set through the properties, so a null return type becomes void and a null visibility
        // becomes undefined.
        ReturnType = returnType;
        Visibility = visibility;
    }

    /// <summary>A copy with the same identity; the parameters are copies too.</summary>
    public OperationField(OperationField operation)
    {
        // copyId true keeps the source's id; CopyFrom gives the copy parameters of its own.
        CopyFrom(operation, true);
    }

    public override string TypeName => XmlTagName;

    public new IElementWithOperations Owner
    {
        // Null when the base owner is not an element with operations.
        get { return base.Owner as IElementWithOperations; }
        set { base.Owner = value; }
    }

    #region Properties

    public VisibilityType Visibility
    {
        get { return visibility; }
        set
        {
            if (visibility != value)
            {
                MarkAsChanged();
                // Null is stored as Undefined, so the field is never null after this setter and
                // Save can read its name.
                visibility = value ?? VisibilityTypes.Undefined;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public UmlType ReturnType
    {
        get { return returnType; }
        set
        {
            if (returnType != value)
            {
                MarkAsChanged();
                // Null is stored as void, the same value that notation without ": Type" produces.
                returnType = value ?? UmlType.Void;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    /// <summary>The return type, as a typed field's type.</summary>
    public UmlType Type
    {
        // Lets type-changing code treat the return type like an attribute's type; both directions
        // go through ReturnType, so changes are marked.
        get { return ReturnType; }
        set { ReturnType = value; }
    }

    public string TypeSize { get; set; }

    /// <summary>
    /// False tells callers that the return type takes no size. TypeSize is still copied by
    /// CopyFrom, but Save does not write it.
    /// </summary>
    public bool TypeSizeSupported => false;

    public string ReturnMultiplicity
    {
        get { return returnMultiplicity; }
        set
        {
            if (returnMultiplicity != value)
            {
                MarkAsChanged();
                returnMultiplicity = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public int GetMaxReturnMultiplicity()
    {
        return OperationParameter.GetMaxMultiplicity(returnMultiplicity);
    }

    public bool IsAbstract
    {
        get { return isAbstract; }
        // Abstract and static invalidate the layout, whereas the virtual and query setters below
        // only mark the change.
        set { if (isAbstract != value) { MarkAsChanged(); isAbstract = value; InvalidateLayoutOfAllInstances(); } }
    }

    public bool IsVirtual
    {
        get { return isVirtual; }
        set { if (isVirtual != value) { MarkAsChanged(); isVirtual = value; } }
    }

    public bool IsStatic
    {
        get { return isStatic; }
        set { if (isStatic != value) { MarkAsChanged(); isStatic = value; InvalidateLayoutOfAllInstances(); } }
    }

    public bool IsQuery
    {
        get { return isQuery; }
        set { if (isQuery != value) { MarkAsChanged(); isQuery = value; } }
    }

    /// <summary>The values that the operation returns are unique (UML isUnique).</summary>
    public bool IsUnique { get; set; }

    /// <summary>The values that the operation returns are ordered (UML isOrdered).</summary>
    public bool IsOrdered { get; set; }

    /// <summary>The operation redefines no other (UML isRoot).</summary>
    public bool IsRoot { get; set; }

    /// <summary>The operation cannot be redefined (UML isLeaf).</summary>
    public bool IsLeaf { get; set; }

    /// <summary>The name of the behaviour that implements the operation.</summary>
    public string Method { get; set; }

    public UmlCallConcurrencyKind Concurrency { get; set; }

    /// <summary>
    /// The live list. Adding to it directly skips the change marking, the owner setting and the
    /// layout invalidation that AddParameter does.
    /// </summary>
    public List<OperationParameter> Parameters => parameters;

    public void AddParameter(OperationParameter parameter)
    {
        // A null parameter is ignored without marking a change.
        if (parameter == null) return;
        MarkAsChanged();
        // The parameter's owner is set before it joins the list.
        parameter.Owner = this;
        parameters.Add(parameter);
        InvalidateLayoutOfAllInstances();
    }

    public void ClearParameters()
    {
        // An empty list returns at once, so clearing an operation without parameters marks no
        // change.
        if (parameters.Count == 0) return;
        MarkAsChanged();
        parameters.Clear();
        InvalidateLayoutOfAllInstances();
    }

    /// <summary>The operation's body per language.</summary>
    public Dictionary<string, string> SourceCodeBody
    {
        get { return sourceCodeBody; }
        // Null becomes an empty dictionary, so Save and CopyFrom can always enumerate it.
        set { sourceCodeBody = value ?? new Dictionary<string, string>(); }
    }

    public List<string> Preconditions => preconditions;

    public List<string> Postconditions => postconditions;

    public List<UmlType> RaisedExceptions => raisedExceptions;

    /// <summary>The operation of a super class that this one redefines, or null.</summary>
    public OperationField Redefines
    {
        get { return redefinedOperation; }
        set
        {
            if (redefinedOperation != value)
            {
                MarkAsChanged();
                redefinedOperation = value;
                // Dropping the pending id keeps a later BindReferences call from replacing the
                // operation set here, and makes IsBindingNeeded false.
                redefinedOperationRef = null;
            }
        }
    }

    #endregion

    #region Text notation

    /// <summary>Every part may be left out, so any text matches; the parameters are the text between the brackets.</summary>
    private static readonly Regex operationRegex = new Regex(
        @"^\s*(?<Visibility>[+\-~#])?\s*(?:(?:<<|«)(?<Stereotypes>[^>»]*)(?:>>|»))?\s*(?<Static>_ +)?" +
        @"(?<Name>[^:(]*?)\s*(?:\((?<Params>[^)]*)\))?\s*(?::\s*(?<Type>[^\[]*?)\s*(?:\[(?<Multiplicity>[^\]]*)\])?)?\s*$");

    /// <summary>One parameter: an optional direction, the name, ": Type", [multiplicity] and "= default".</summary>
    private static readonly Regex parameterRegex = new Regex(
        @"^\s*(?:(?<Direction>inout|in|out|return)\s+)?(?<Name>[^:=\[]*?)\s*(?::\s*(?<Type>[^=\[]*?)\s*)?(?:\[(?<Multiplicity>[^\]]*)\])?\s*(?:=\s*(?<DefaultValue>.*?))?\s*$");

    public static OperationField ParseOperation(Project project, string text)
    {
        return ParseOperationIn(project, new OperationField(""), text);
    }

    /// <summary>
    /// Sets the operation from its notation. Stereotypes, parameters and return type are replaced
    /// by what the text names (no return type: void); visibility and static change only where the
    /// text gives them. Parameters are split at "," or ";".
    /// </summary>
    public static OperationField ParseOperationIn(Project project, OperationField operation, string text)
    {
        // Example: "+ «get» _ find(in key : String, count : int [0..1] = 1) : Item[*]" gives the
        // visibility "+", the stereotype "get", static, the name "find", two parameter texts, the
        // type "Item" and the multiplicity "*". "_find" stays a name, because "_" must be followed
        // by at least one space.
        Match match = operationRegex.Match(text ?? "");
        operation.Name = match.Groups["Name"].Value.Trim();

        operation.SetStereotypes(FieldNotation.ParseStereotypes(match.Groups["Stereotypes"].Value));

        if (match.Groups["Visibility"].Success)
            operation.Visibility = VisibilityType.Parse(match.Groups["Visibility"].Value);
        if (match.Groups["Static"].Success)
            operation.IsStatic = true;

        operation.ClearParameters();
        // Blank pieces are skipped, so "f(a, ,b)" yields two parameters; text without brackets or
        // with empty brackets leaves the operation with none.
        foreach (string parameterText in match.Groups["Params"].Value.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries))
        {
            if (parameterText.Trim().Length > 0)
                operation.AddParameter(ParseParameter(project, parameterText));
        }

        // Empty type text, or a missing project, gives void. Otherwise GetTypeByName is called
        // with true here, whereas CheckParsing calls it with false and counts null as an unknown
        // type.
        operation.ReturnType = GetType(project, match.Groups["Type"].Value.Trim());
        // Without brackets the return multiplicity becomes empty text rather than null; Save
        // writes no attribute for it either way.
        operation.ReturnMultiplicity = match.Groups["Multiplicity"].Success ? match.Groups["Multiplicity"].Value.Trim() : "";
        return operation;
    }

    private static OperationParameter ParseParameter(Project project, string text)
    {
        // Example: "count : int [0..1] = 1" gives the name "count", the type "int", the
        // multiplicity "0..1" and the default "1". "input : int" has no direction, because "in"
        // must be followed by whitespace.
        Match match = parameterRegex.Match(text);
        var parameter = new OperationParameter(match.Groups["Name"].Value.Trim(), GetType(project, match.Groups["Type"].Value.Trim()));
        // Text without a direction keyword leaves the direction that the parameter's constructor
        // set.
        switch (match.Groups["Direction"].Value)
        {
            case "in": parameter.Direction = ParameterDirectionType.In; break;
            case "out": parameter.Direction = ParameterDirectionType.Out; break;
            case "inout": parameter.Direction = ParameterDirectionType.InOut; break;
            case "return": parameter.Direction = ParameterDirectionType.Return; break;
        }
        // Unlike the return multiplicity, a parameter without brackets gets null here.
        parameter.Multiplicity = match.Groups["Multiplicity"].Success ? match.Groups["Multiplicity"].Value.Trim() : null;
        string defaultValue = match.Groups["DefaultValue"].Value.Trim();
        parameter.DefaultValue = defaultValue.Length == 0 ? null : defaultValue;
        return parameter;
    }

    private static UmlType GetType(Project project, string typeName)
    {
        return typeName.Length == 0 || project == null ? UmlType.Void : project.TypeManager.GetTypeByName(typeName, true);
    }

    public StructuredString GetOperationStructuredString(bool withVisibility, bool withParameters, bool withReturnType = true)
    {
        var text = new StructuredString();
        // A visibility with no symbol writes nothing, not even the separating space.
        if (withVisibility && visibility != null && !string.IsNullOrEmpty(visibility.Symbol))
        {
            text.Append(visibility.Symbol, FieldPartType.Visibility);
            text.Append(" ");
        }
        FieldNotation.AppendStereotypes(text, Stereotypes);
        text.Append(Name, FieldPartType.Name);
        text.Append("(");
        // The brackets are always written. Without parameters they stay empty, as in "size()";
        // with parameters but withParameters false, they show "...".
        if (parameters.Count > 0)
            text.Append(withParameters ? OperationParameter.GetParametersString(parameters) : "...", FieldPartType.Parameters);
        text.Append(")");
        // A void return type is left out together with its multiplicity, so "+ size() : int" shows
        // a type, while a void operation ends at ")". Parsing such text gives void again.
        if (withReturnType && returnType != null && returnType != UmlType.Void)
        {
            text.Append(" : ", FieldPartType.TypeSeparator);
            text.Append(returnType.Name, FieldPartType.Type);
            if (!string.IsNullOrEmpty(returnMultiplicity))
            {
                text.Append("[");
                text.Append(returnMultiplicity, FieldPartType.Multiplicity);
                text.Append("]");
            }
        }
        return text;
    }

    public string GetOperationString(bool withVisibility, bool withParameters)
    {
        return GetOperationStructuredString(withVisibility, withParameters).ToString();
    }

    public string GetOperationString(bool withVisibility, bool withParameters, bool withReturnType)
    {
        return GetOperationStructuredString(withVisibility, withParameters, withReturnType).ToString();
    }

    public override string ToString()
    {
        return GetOperationString(true, true);
    }

    #endregion

    #region IEditableField

    public StructuredString GetFieldText(IConcreteDiagramElement owner)
    {
        return GetOperationStructuredString(true, true);
    }

    public StructuredString GetEditString()
    {
        return GetOperationStructuredString(true, true);
    }

    public string GetMainText()
    {
        return Name;
    }

    public int GetFieldIndex()
    {
        return Owner?.GetIndexOf(this) ?? -1;
    }

    public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
    {
        dependantChangeMemento = null;
        ParseOperationIn(project, this, definition);
    }

    /// <summary>
    /// The text can always be parsed; a return type or parameter type that the project lacks is
    /// reported ("Type", or "Param.Type" with the parameter's index), so that the editor offers to
    /// create it.
    /// </summary>
    public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
    {
        // Always parsable; only errors are added. Without a project, no type can be looked up, so
        // no error is reported.
        var result = new FieldParsingCheckResult(this, owner, true);
        if (project == null) return result;
        Match match = operationRegex.Match(definition ?? "");
        // Split and filtered exactly as ParseOperationIn does, so index i is the position the
        // parameter will have once the text is parsed in.
        string[] parameterTexts = match.Groups["Params"].Value.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries).Where(x => x.Trim().Length > 0).ToArray();
        for (int i = 0; i < parameterTexts.Length; i++)
        {
            string typeName = parameterRegex.Match(parameterTexts[i]).Groups["Type"].Value.Trim();
            if (typeName.Length > 0 && project.TypeManager.GetTypeByName(typeName, false) == null)
                result.AddError(new FieldParsingError(FieldParsingErrorType.UnknownType, typeName, "Param.Type", i));
        }
        string returnTypeName = match.Groups["Type"].Value.Trim();
        if (returnTypeName.Length > 0 && project.TypeManager.GetTypeByName(returnTypeName, false) == null)
            result.AddError(new FieldParsingError(FieldParsingErrorType.UnknownType, returnTypeName, "Type"));
        return result;
    }

    public IEditableField GetCopy()
    {
        return GetCopy(false);
    }

    /// <summary>A copy with an identity of its own.</summary>
    public IEditableField GetCopy(bool deepCopy)
    {
        // The name-only constructor gives the copy a fresh id, and CopyFrom with false keeps that
        // id.
        var copy = new OperationField("");
        copy.CopyFrom(this, false);
        return copy;
    }

    public void ClearOwner()
    {
        base.Owner = null;
    }

    public override void CopyFrom(BaseField other, bool copyId)
    {
        base.CopyFrom(other, copyId);
        if (other is OperationField operation)
        {
            // The fields are assigned directly, so copying marks no change and invalidates no
            // layout.
            visibility = operation.visibility;
            returnType = operation.returnType;
            returnMultiplicity = operation.returnMultiplicity;
            isAbstract = operation.isAbstract;
            isVirtual = operation.isVirtual;
            isStatic = operation.isStatic;
            isQuery = operation.isQuery;
            TypeSize = operation.TypeSize;
            // Each parameter is copied and owned by this operation, so editing one operation's
            // parameters never touches the other's.
            parameters = operation.parameters.Select(x => new OperationParameter(x) { Owner = this }).ToList();
            // The collections are new, but the UmlType objects in them and the redefined operation
            // are shared with the source.
            sourceCodeBody = new Dictionary<string, string>(operation.sourceCodeBody);
            preconditions = new List<string>(operation.preconditions);
            postconditions = new List<string>(operation.postconditions);
            raisedExceptions = new List<UmlType>(operation.raisedExceptions);
            redefinedOperation = operation.redefinedOperation;
            redefinedOperationRef = operation.redefinedOperationRef;
        }
    }

    #endregion

    #region Commands and references

    public GarreTix.Common.Commands.Command GetMoveUpCommand()
    {
        return new MoveOperationUpCommand(this);
    }

    public GarreTix.Common.Commands.Command GetMoveDownCommand()
    {
        // Moving down is built from the owner and a target index one past the current position.
        return new MoveOperationCommand(this, Owner, GetFieldIndex() + 1);
    }

    public GarreTix.Common.Commands.Command GetRemoveCommand(bool allowDeleteFromProject)
    {
        return new RemoveOperationCommand(this);
    }

    public BasicMemento ChangeType(UmlType newType, string size = null)
    {
        // The memento is made before the return type changes, so it is built while the old type is
        // still in place.
        var memento = new TypedFieldMemento(this);
        ReturnType = newType;
        return memento;
    }

    /// <summary>True while the redefined operation is known only by the id read from the project file.</summary>
    public bool IsBindingNeeded()
    {
        return redefinedOperationRef != null;
    }

    /// <summary>Finds the redefined operation among the given ones (a super class's); false when it is not there.</summary>
    public bool BindReferences(IEnumerable<OperationField> operations)
    {
        // Tagged values are bound on every call, even when there is no redefined operation to
        // find.
        TaggedValue.BindTaggedValues(Project, this);
        if (redefinedOperationRef == null) return true;
        // A null list finds nothing; the result is then false and the id is kept, so a later call
        // can try again.
        OperationField found = operations?.FirstOrDefault(x => x.Uid == redefinedOperationRef);
        if (found == null) return false;
        redefinedOperation = found;
        redefinedOperationRef = null;
        return true;
    }

    #endregion

    #region Project file

    /// <summary>
    /// Writes an "operation" element: id, name, return type, visibility and flags, then
    /// parameters, stereotypes, conditions, raised exceptions, source codes, tagged values and
    /// documentation.
    /// </summary>
    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(XmlTagName);
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", Name ?? "");
        // The type name and type id are always written, as empty text when missing;
        // GetFromXElement looks the type up by both.
        xw.WriteAttributeString("type", returnType?.Name ?? "");
        xw.WriteAttributeString("type-id", returnType?.Id ?? "");
        if (!string.IsNullOrEmpty(returnMultiplicity)) xw.WriteAttributeString("multiplicity", returnMultiplicity);
        xw.WriteAttributeString("visibility", visibility?.Name ?? "");
        xw.WriteAttributeString("abstract", isAbstract ? XmlUtils.BoolTrue : XmlUtils.BoolFalse);
        xw.WriteAttributeString("virtual", isVirtual ? XmlUtils.BoolTrue : XmlUtils.BoolFalse);
        xw.WriteAttributeString("static", isStatic ? XmlUtils.BoolTrue : XmlUtils.BoolFalse);
        // Query is written only when true, unlike the three flags above, which are always written;
        // a missing attribute reads as false.
        if (isQuery) xw.WriteAttributeString("query", XmlUtils.BoolTrue);
        if (!string.IsNullOrEmpty(CustomID)) xw.WriteAttributeString("custom-id", CustomID);
        if (!string.IsNullOrEmpty(HyperLink)) xw.WriteAttributeString("hyperlink", HyperLink);
        // A bound operation gives its uid, and an id that is still unbound is written back as
        // read, so saving before binding keeps the reference.
        string redefines = redefinedOperation?.Uid ?? redefinedOperationRef;
        if (!string.IsNullOrEmpty(redefines)) xw.WriteAttributeString("redefines", redefines);

        // The parameters element is always written, even when empty; the lists that follow are
        // written only when they have entries.
        xw.WriteStartElement("parameters");
        foreach (OperationParameter parameter in parameters) parameter.Save(xw);
        xw.WriteEndElement();
        FieldNotation.SaveStereotypes(xw, Stereotypes);
        SaveTexts(xw, "preconditions", "precondition", preconditions);
        SaveTexts(xw, "postconditions", "postcondition", postconditions);
        if (raisedExceptions.Count > 0)
        {
            xw.WriteStartElement("raised-exceptions");
            foreach (UmlType exception in raisedExceptions)
            {
                xw.WriteStartElement("exception");
                xw.WriteAttributeString("type", exception.Name);
                xw.WriteAttributeString("type-id", exception.Id ?? "");
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }
        if (sourceCodeBody.Count > 0)
        {
            xw.WriteStartElement("source-codes");
            foreach (KeyValuePair<string, string> code in sourceCodeBody)
            {
                xw.WriteStartElement("source-code");
                xw.WriteAttributeString("language", code.Key);
                // The body goes into CDATA, so code text needs no escaping; a null body is written
                // as empty.
                xw.WriteCData(code.Value ?? "");
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }
        TaggedValue.SaveTaggedValues(xw, this);
        ItemDocumentation.SaveDocumentations(xw, Documentations);
        xw.WriteEndElement();
    }

    private static void SaveTexts(XmlTextWriter xw, string listName, string itemName, List<string> texts)
    {
        // An empty list writes no element at all, which GetFromXElement reads back as an empty
        // list.
        if (texts.Count == 0) return;
        xw.WriteStartElement(listName);
        foreach (string text in texts) xw.WriteElementString(itemName, text);
        xw.WriteEndElement();
    }

    /// <summary>Reads what Save wrote.</summary>
    public static OperationField GetFromXElement(Project project, XElement elem)
    {
        var operation = new OperationField(XmlUtils.GetValue(elem.Attribute("name")) ?? "");
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        if (!string.IsNullOrEmpty(id)) operation.Uid = operation.VersionedEntityId = id;
        // The return type is found by id and name, or created; without a project it is void.
        operation.returnType = project?.TypeManager.GetTypeOrCreateNew(XmlUtils.GetValue(elem.Attribute("type-id")), XmlUtils.GetValue(elem.Attribute("type"))) ?? UmlType.Void;
        operation.returnMultiplicity = XmlUtils.GetValue(elem.Attribute("multiplicity"));
        operation.visibility = VisibilityType.ParseVisibilityByName(XmlUtils.GetValue(elem.Attribute("visibility")));
        // Each flag is true only when the attribute equals XmlUtils.BoolTrue; any other text, or a
        // missing attribute, gives false.
        operation.isAbstract = XmlUtils.GetValue(elem.Attribute("abstract")) == XmlUtils.BoolTrue;
        operation.isVirtual = XmlUtils.GetValue(elem.Attribute("virtual")) == XmlUtils.BoolTrue;
        operation.isStatic = XmlUtils.GetValue(elem.Attribute("static")) == XmlUtils.BoolTrue;
        operation.isQuery = XmlUtils.GetValue(elem.Attribute("query")) == XmlUtils.BoolTrue;
        operation.CustomID = XmlUtils.GetValue(elem.Attribute("custom-id"));
        operation.HyperLink = XmlUtils.GetValue(elem.Attribute("hyperlink"));
        // Kept as an id until BindReferences resolves it against the candidate operations.
        operation.redefinedOperationRef = XmlUtils.GetValue(elem.Attribute("redefines"));

        XElement parameters = elem.Element("parameters");
        if (parameters != null)
            foreach (XElement parameter in parameters.Elements(OperationParameter.XmlTagName))
                operation.AddParameter(OperationParameter.GetFromXElement(project, parameter));
        FieldNotation.LoadStereotypes(operation, elem);
        operation.preconditions.AddRange(elem.Element("preconditions")?.Elements("precondition").Select(x => x.Value) ?? Enumerable.Empty<string>());
        operation.postconditions.AddRange(elem.Element("postconditions")?.Elements("postcondition").Select(x => x.Value) ?? Enumerable.Empty<string>());
        XElement exceptions = elem.Element("raised-exceptions");
        // Raised exceptions are read only when there is a project to resolve their types.
        if (exceptions != null && project != null)
            foreach (XElement exception in exceptions.Elements("exception"))
                operation.raisedExceptions.Add(project.TypeManager.GetTypeOrCreateNew(XmlUtils.GetValue(exception.Attribute("type-id")), XmlUtils.GetValue(exception.Attribute("type"))));
        XElement codes = elem.Element("source-codes");
        if (codes != null)
            foreach (XElement code in codes.Elements("source-code"))
                operation.sourceCodeBody[XmlUtils.GetValue(code.Attribute("language")) ?? ""] = code.Value;
        operation.SetTaggedValues(TaggedValue.GetTaggedValuesFromXElement(project, operation, elem.Element("tagged-values")));
        operation.Documentations.Set(ItemDocumentation.LoadDocumentations(elem), false);
        return operation;
    }

    /// <summary>The form FieldPattern reads a saved operation with.</summary>
    public static OperationField FromXElement(Project project, XElement elem)
    {
        // Same result as GetFromXElement, including the id that BindReferences still has to
        // resolve.
        return GetFromXElement(project, elem);
    }

    #endregion
}
