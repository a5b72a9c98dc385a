/*
 * Models one message of a sequence diagram: its free text, or an operation of the receiving class
 * with argument values, a return value and a target variable, plus its kind, asynchrony and its
 * two ends. Each setter calls MarkAsChanged only when the value differs, and the setters that
 * affect the displayed text null the cached built text so GetMessageText rebuilds it. Loading from
 * XML keeps only the end ids and a placeholder operation that carries just a Uid, so
 * BindToEntities must run afterwards to resolve the ends; it then calls BindOperation, which swaps
 * the placeholder for the class's real operation. Edits to the "Message" field go through
 * ParseSequenceActionIn, which binds the text to an operation of the target lifeline's class when
 * it can and otherwise keeps it as plain text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlSequenceAction : ModelElement<ConcreteUmlSequenceAction>, IDisposable, IBindableFromProject, IAbstractRelation
    {
        private string messageNumber;
        /// <summary>
        /// Cache of the last GetMessageText result; setters that change what the text shows reset
        /// it to null, and GetMessageText rebuilds and stores it on every call.
        /// </summary>
        private string builtMessageText;
        private string messageText;
        private OperationField messageOperation;
        private string returnValue;
        private string assignToVariable;
        private UmlSequenceActionType actionType;
        private bool isAsynchronous;
        /// <summary>
        /// Uid of the "from" end as read from XML, kept until BindToEntities finds the element and
        /// clears it; FromItemId falls back to it while the end is unresolved.
        /// </summary>
        private string fromId;
        protected ISequenceActionEnd fromItem;
        private string toId;
        protected ISequenceActionEnd toItem;
        /// <summary>
        /// Maps parameter name to argument text; ParseSequenceActionIn can set it to null, and
        /// InitializeLists puts an empty dictionary back.
        /// </summary>
        private Dictionary<string, string> parameterValues = new Dictionary<string, string>();

        public override string TypeName
        {
            get { return "sequence-action"; }
        }

        [Comparable]
        public string MessageNumber
        {
            get { return messageNumber; }
            set
            {
                // The change is marked before the assignment, and assigning the value already held
                // marks nothing.
                if (messageNumber != value)
                    MarkAsChanged();
                messageNumber = value;
            }
        }

        internal string BuiltMessageText
        {
            get { return builtMessageText; }
            set { builtMessageText = value; }
        }

        [Comparable]
        public string MessageText
        {
            get { return messageText; }
            set
            {
                if (messageText != value)
                    MarkAsChanged();
                messageText = value;
                // Nulling the cache marks the built text as stale; GetMessageText computes it
                // afresh.
                builtMessageText = null;
            }
        }

        [Comparable(IsReference = true)]
        public OperationField MessageOperation
        {
            get { return messageOperation; }
            set
            {
                // Compared by reference, so a different but equal OperationField still counts as a
                // change, as when BindOperation replaces the placeholder made by loading.
                if (!ReferenceEquals(messageOperation, value))
                    MarkAsChanged();
                messageOperation = value;
                builtMessageText = null;
            }
        }

        [Comparable]
        public string ReturnValue
        {
            get { return returnValue; }
            set
            {
                if (returnValue != value)
                    MarkAsChanged();
                returnValue = value;
                builtMessageText = null;
            }
        }

        [Comparable]
        public string AssignToVariable
        {
            get { return assignToVariable; }
            set
            {
                if (assignToVariable != value)
                    MarkAsChanged();
                assignToVariable = value;
                builtMessageText = null;
            }
        }

        [Comparable]
        public Dictionary<string, string> ParameterValues
        {
            get { return parameterValues; }
            set
            {
                // Only replacing the dictionary marks a change and clears the cache; editing
                // entries of the current dictionary in place does neither.
                if (!ReferenceEquals(parameterValues, value))
                    MarkAsChanged();
                parameterValues = value;
                builtMessageText = null;
            }
        }

        [Comparable]
        public UmlSequenceActionType ActionType
        {
            get { return actionType; }
            set
            {
                if (actionType != value)
                    MarkAsChanged();
                actionType = value;
            }
        }

        [Comparable]
        public bool IsAsynchronous
        {
            get { return isAsynchronous; }
            set
            {
                if (isAsynchronous != value)
                    MarkAsChanged();
                isAsynchronous = value;
            }
        }

        [Comparable(IsReference = true)]
        public ISequenceActionEnd FromItem
        {
            get { return fromItem; }
            set
            {
                if (!ReferenceEquals(fromItem, value))
                    MarkAsChanged();
                // The action leaves the old activation bar's AssociatedActions before the end
                // changes and joins the new bar's list afterwards, so a bar's list follows this
                // end.
                if (fromItem is UmlActivationBar)
                    ((UmlActivationBar)fromItem).AssociatedActions.Remove(this);
                fromItem = value;
                builtMessageText = null;
                if (fromItem is UmlActivationBar)
                    ((UmlActivationBar)fromItem).AssociatedActions.Add(this);
            }
        }

        [Comparable(IsReference = true)]
        public ISequenceActionEnd ToItem
        {
            get { return toItem; }
            set
            {
                if (!ReferenceEquals(toItem, value))
                    MarkAsChanged();
                // Same bookkeeping as FromItem: the old bar drops this action and the new bar
                // gains it.
                if (toItem is UmlActivationBar)
                    ((UmlActivationBar)toItem).AssociatedActions.Remove(this);
                toItem = value;
                builtMessageText = null;
                if (toItem is UmlActivationBar)
                    ((UmlActivationBar)toItem).AssociatedActions.Add(this);
            }
        }

        #region IAbstractRelation

        // A message relates its two ends; the diagram generation hands it on as a relation.

        public bool DisableStartChange { get; set; }

        public bool DisableEndChange { get; set; }

        /// <summary>
        /// Reports the bound end's Uid, or the pending id while the end is unresolved; the setter
        /// only stores the pending id for BindToEntities to resolve.
        /// </summary>
        string IAbstractRelation.FromItemId { get => fromItem?.Uid ?? fromId; set => fromId = value; }

        string IAbstractRelation.ToItemId { get => toItem?.Uid ?? toId; set => toId = value; }

        /// <summary>
        /// An element that is not an ISequenceActionEnd becomes null through the cast, which clears
        /// the end.
        /// </summary>
        IModelElement IAbstractRelation.FromItem { get => FromItem; set => FromItem = value as ISequenceActionEnd; }

        IModelElement IAbstractRelation.ToItem { get => ToItem; set => ToItem = value as ISequenceActionEnd; }

        /// <summary>
        /// Swaps the two ends through their setters, so activation bars keep their lists of actions right.
        /// </summary>
        public void Reverse()
        {
            // The pending ids from loading are swapped as well after the ends, so ends that are
            // still unresolved come out reversed once BindToEntities runs.
            ISequenceActionEnd from = FromItem;
            FromItem = ToItem;
            ToItem = from;
            (fromId, toId) = (toId, fromId);
        }

        public bool CanBeStartItem(IModelElement item) => item is ISequenceActionEnd;

        public bool CanBeEndItem(IModelElement item) => item is ISequenceActionEnd;

        /// <summary>
        /// Returns the from end if it is a T, else the to end if it is a T, else default; when both
        /// match, the from end wins.
        /// </summary>
        public T GetEndElement<T>() => fromItem is T fromEnd ? fromEnd : toItem is T toEnd ? toEnd : default(T);

        /// <summary>
        /// The from end acts as the container of the relation, and is null while that end is
        /// unresolved.
        /// </summary>
        public IModelElement GetRelationshipContainer() => fromItem;

        public string GetFromRoleName() => "From";

        public string GetToRoleName() => "To";

        #endregion

        #region Constructors
        protected UmlSequenceAction() { }

        public UmlSequenceAction(Project project, string name)
            : this(project, UmlSequenceActionType.Call, name)
        {
        }

        public UmlSequenceAction(Project project, UmlSequenceActionType type, string name)
            : base(project, name)
        {
            // Set through the property, so a type that differs from the field's default value
            // marks the new element as changed.
            ActionType = type;
        }

        public UmlSequenceAction(Project project, UmlSequenceActionType type, string name, string id)
            : base(project, name, id)
        {
            ActionType = type;
        }
        #endregion

        void IDisposable.Dispose()
        {
        }

        public override ConcreteUmlSequenceAction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlSequenceAction(this, bounds);
        }

        /// <summary>
        /// Writes a nested sequence-action element; from, to and operation-ref appear only when
        /// set, number only when non-empty, and a parameters element is always written, left empty
        /// when the dictionary is null.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("sequence-action");
            // A type with no name below is written as an empty string, which GetSequenceActionType
            // reads back as Call.
            xw.WriteAttributeString("type", SequenceActionToString(ActionType));
            xw.WriteAttributeString("message", MessageText);
            xw.WriteAttributeString("is-asynchronous", SimXmlWriter.BooleanToString(isAsynchronous));
            if (fromItem != null)
                xw.WriteAttributeString("from", FromItem.Uid);
            if (toItem != null)
                xw.WriteAttributeString("to", ToItem.Uid);
            if (messageOperation != null)
                xw.WriteAttributeString("operation-ref", MessageOperation.Uid);
            xw.WriteAttributeString("return-value", ReturnValue);
            xw.WriteAttributeString("assign-to-variable", AssignToVariable);
            if (!string.IsNullOrEmpty(MessageNumber))
                xw.WriteAttributeString("number", MessageNumber);

            xw.WriteStartElement("parameters");
            if (ParameterValues != null)
            {
                foreach (KeyValuePair<string, string> parameter in ParameterValues)
                {
                    xw.WriteStartElement("parameter");
                    xw.WriteAttributeString("name", parameter.Key);
                    xw.WriteAttributeString("value", parameter.Value);
                    xw.WriteEndElement();
                }
            }
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        /// <summary>
        /// Each named type maps to the string that GetSequenceActionType maps back to the same
        /// type, so a saved type survives a reload.
        /// </summary>
        protected static string SequenceActionToString(UmlSequenceActionType type)
        {
            switch (type)
            {
                case UmlSequenceActionType.Call:
                    return "call";
                case UmlSequenceActionType.Create:
                    return "create";
                case UmlSequenceActionType.Delete:
                    return "delete";
                case UmlSequenceActionType.Reply:
                    return "reply";
                case UmlSequenceActionType.Send:
                    return "send";
                case UmlSequenceActionType.Terminate:
                    return "terminate";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Requires a sequence-action child element. ActionType and MessageText go through their
        /// setters, which mark changes and clear the cache, while the other values are written
        /// straight to the fields.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            XElement actionElem = xElem.Element("sequence-action");
            ActionType = GetSequenceActionType(SimXmlReader.GetValue(actionElem.Attribute("type")));
            MessageText = SimXmlReader.GetValue(actionElem.Attribute("message"));
            isAsynchronous = SimXmlReader.GetBoolean(actionElem.Attribute("is-asynchronous"));
            messageNumber = SimXmlReader.GetValue(actionElem.Attribute("number"));
            string operationRef = SimXmlReader.GetValue(actionElem.Attribute("operation-ref"));
            if (!string.IsNullOrEmpty(operationRef))
                messageOperation = new OperationField("") { Uid = operationRef };
            returnValue = SimXmlReader.GetValue(actionElem.Attribute("return-value"));
            assignToVariable = SimXmlReader.GetValue(actionElem.Attribute("assign-to-variable"));
            // Ends are kept as ids only, since the referenced elements may not be loaded yet;
            // BindToEntities resolves them.
            fromId = SimXmlReader.GetValue(actionElem.Attribute("from"));
            toId = SimXmlReader.GetValue(actionElem.Attribute("to"));

            XElement parametersElem = actionElem.Element("parameters");
            if (parametersElem != null)
            {
                // The dictionary is replaced only when a parameters element exists; without one
                // the current dictionary stays as it is.
                parameterValues = new Dictionary<string, string>();
                foreach (XElement parameterElem in parametersElem.Elements("parameter"))
                {
                    string name = SimXmlReader.GetValue(parameterElem.Attribute("name"));
                    string value = SimXmlReader.GetValue(parameterElem.Attribute("value"));
                    // A repeated parameter name does not throw: the later value overwrites the
                    // earlier one.
                    if (parameterValues.ContainsKey(name))
                        parameterValues[name] = value;
                    else
                        parameterValues.Add(name, value);
                }
            }
        }

        /// <summary>
        /// Also accepts "destroy" for Delete and "return" for Reply; null or any unknown string
        /// falls to Call.
        /// </summary>
        public static UmlSequenceActionType GetSequenceActionType(string type)
        {
            switch (type)
            {
                case "call":
                    return UmlSequenceActionType.Call;
                case "create":
                    return UmlSequenceActionType.Create;
                case "destroy":
                case "delete":
                    return UmlSequenceActionType.Delete;
                case "return":
                case "reply":
                    return UmlSequenceActionType.Reply;
                case "send":
                    return UmlSequenceActionType.Send;
                case "terminate":
                    return UmlSequenceActionType.Terminate;
                default:
                    return UmlSequenceActionType.Call;
            }
        }

        /// <summary>
        /// Returns true only when every pending id was found and the to end exists and is bound to
        /// a lifeline. An end with no pending id is left alone, so ends already set still count.
        /// </summary>
        public bool BindToEntities(Project project)
        {
            bool bound = true;
            if (!string.IsNullOrWhiteSpace(fromId))
            {
                // A failed lookup sets the end to null through the setter and keeps the id, so a
                // later call can try again.
                FromItem = project.FindModelElementInAllRepositories(fromId) as ISequenceActionEnd;
                if (FromItem == null)
                    bound = false;
                else
                    fromId = null;
            }
            if (!string.IsNullOrWhiteSpace(toId))
            {
                ToItem = project.FindModelElementInAllRepositories(toId) as ISequenceActionEnd;
                if (ToItem == null)
                    bound = false;
                else
                    toId = null;
            }
            // Whether the operation binds has no effect on the result; a to end that is missing or
            // not lifeline-bound makes it false even when both ids resolved.
            if (toItem != null && toItem.IsLifelineBound)
            {
                if (toItem.Lifeline != null && toItem.Lifeline.ClassifierReference != null)
                {
                    // If the classifier is not a UmlClass, cls is null and BindOperation leaves
                    // the operation untouched.
                    UmlClass cls = project.FindModelElementInAllRepositories(toItem.Lifeline.ClassifierReference.Uid) as UmlClass;
                    BindOperation(cls);
                }
            }
            else
            {
                bound = false;
            }
            return bound;
        }

        public void BindOperation(UmlClass cls)
        {
            if (ToItem != null && ToItem.Lifeline != null && ToItem.Lifeline.ClassifierReference != null && messageOperation != null && cls != null)
            {
                // Replaced by Uid; if the class has no operation with that Uid, MessageOperation
                // becomes null and the message then shows MessageText.
                MessageOperation = cls.Operations.FirstOrDefault(x => x.Uid == messageOperation.Uid);
            }
        }

        /// <summary>
        /// Parses text into an operation call on the target lifeline's class, or stores it as free
        /// text. Example: "x = add(a=1, 2) : int" gives Variable "x ", Name "add", Params "(a=1,
        /// 2)" and Return "int"; "a=1" fills a, and the positional "2" takes the name of the
        /// operation's second parameter.
        /// </summary>
        public static UmlSequenceAction ParseSequenceActionIn(Project project, UmlSequenceAction action, string text)
        {
            bool parsed = false;
            if (action.toItem != null && action.toItem.Lifeline != null && action.toItem.Lifeline.ClassifierReference != null)
            {
                UmlClass cls = project.FindModelElementInAllRepositories(action.toItem.Lifeline.ClassifierReference.Uid) as UmlClass;
                if (cls != null)
                {
                    // Optional "variable =" prefix, a name running up to ':' or '(', an optional
                    // parenthesised list, then an optional ':' before the return value.
                    Regex regex = new Regex("((?<Variable>[^=]*)=)?\\s*(?<Name>[^:(]*)(?<Params>\\([^)]*\\))?\\s*:?(?<Return>.*)?");
                    Match match = regex.Match(text);
                    if (match.Success)
                    {
                        string name = match.Groups["Name"].Value.Trim();
                        // The first operation whose name matches exactly is taken, so overloads
                        // are not told apart; a null result here makes the text fall back to plain
                        // text below.
                        action.MessageOperation = cls.Operations.Where(x => x.Name == name).FirstOrDefault();
                        if (action.messageOperation != null)
                        {
                            // The Variable group is stored untrimmed, and messageText is not
                            // changed when parsing succeeds.
                            action.assignToVariable = match.Groups["Variable"].Value;
                            string parametersText = match.Groups["Params"].Value;
                            // "()" has length 2, so an empty or missing list sets ParameterValues
                            // to null rather than to an empty dictionary.
                            if (parametersText.Length > 2)
                            {
                                action.ParameterValues = new Dictionary<string, string>();
                                string[] parameters = parametersText.Substring(1, parametersText.Length - 2).Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                for (int index = 0; index < parameters.Length; index++)
                                {
                                    string[] parts = parameters[index].Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                                    // A value without '=' is named by position; values beyond the
                                    // operation's parameter count are dropped.
                                    if (parts.Length == 1)
                                    {
                                        if (action.messageOperation.Parameters.Count > index)
                                            action.parameterValues.Add(action.messageOperation.Parameters[index].Name, parts[0].Trim());
                                    }
                                    else
                                    {
                                        action.parameterValues.Add(parts[0].Trim(), parts[1].Trim());
                                    }
                                }
                            }
                            else
                            {
                                action.ParameterValues = null;
                            }
                            action.returnValue = match.Groups["Return"].Value.Trim();
                            parsed = true;
                        }
                    }
                }
            }
            // The fallback writes the fields directly, bypassing the setters, and clears every
            // part of the operation binding.
            if (!parsed)
            {
                action.messageText = text;
                action.builtMessageText = null;
                action.messageOperation = null;
                action.parameterValues = null;
                action.assignToVariable = null;
                action.returnValue = null;
            }
            return action;
        }

        /// <summary>
        /// With no operation this returns MessageText; otherwise it builds "var = name(k=v, ...) :
        /// ret". Example: variable "r", operation "add", values {a:"1", b:""}, return "int" gives
        /// "r = add(a=1) : int", because empty values are skipped. Arguments follow the
        /// dictionary's enumeration order.
        /// </summary>
        public string GetMessageText()
        {
            StringBuilder sb = new StringBuilder();
            if (MessageOperation == null)
            {
                sb.Append(MessageText);
            }
            else
            {
                if (!string.IsNullOrEmpty(AssignToVariable))
                {
                    sb.Append(AssignToVariable);
                    sb.Append(" = ");
                }
                sb.Append(MessageOperation.Name);
                sb.Append("(");
                if (ParameterValues != null)
                {
                    bool hasParameters = false;
                    foreach (KeyValuePair<string, string> parameter in ParameterValues)
                    {
                        if (!string.IsNullOrEmpty(parameter.Value))
                        {
                            sb.Append(parameter.Key);
                            sb.Append("=");
                            sb.Append(parameter.Value);
                            sb.Append(", ");
                            hasParameters = true;
                        }
                    }
                    // Drops the trailing ", " left by the last argument appended.
                    if (hasParameters)
                        sb.Remove(sb.Length - 2, 2);
                }
                sb.Append(")");
                if (!string.IsNullOrEmpty(ReturnValue))
                {
                    sb.Append(" : ");
                    sb.Append(ReturnValue);
                }
            }
            // The result is stored as the cache even though the method never reads the cache.
            BuiltMessageText = sb.ToString();
            return BuiltMessageText;
        }

        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            // The "Message" field goes to the parser and reports success with no dependent
            // memento; every other field is handled by the base class.
            if (field.Name == "Message")
            {
                dependantChangeMemento = null;
                ParseSequenceActionIn(Project, this, newValue);
                return true;
            }
            return base.SetField(field, newValue, out dependantChangeMemento);
        }

        public override void InitializeLists()
        {
            base.InitializeLists();
            // Restores an empty dictionary when parsing or loading has left it null.
            if (parameterValues == null)
                parameterValues = new Dictionary<string, string>();
        }
    }
}
