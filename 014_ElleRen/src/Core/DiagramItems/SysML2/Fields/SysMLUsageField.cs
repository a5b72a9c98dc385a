/*
 * Wraps a SysML usage model element as an editable diagram field, so that it can be displayed,
 * compared, parsed from text and saved. Almost every property reads from and writes to the
 * attached Usage. Only the definition list has its own local fallback, kept for when no Usage is
 * attached. Text comes in through ParseIn, which runs the regex parser and writes each captured
 * group into the field and its Usage. GetFieldDisplayString and GetFieldText turn the field back
 * into SysML-like notation. XML load and save cover only the local definition list, inside a
 * "usage" element, after the base class has handled its own data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Synchro.Synchronization;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    /// <summary>
    /// Used in all <see cref="ISysMLUsage">SysML usages</see>.
    /// </summary>
    public class SysMLUsageField : SysMLField, IMultiTypedField
    {
        /// <summary>
        /// Type name.
        /// </summary>
        public const string FieldTypeName = "sysml2-usage-field";

        /// <summary>
        /// Local definition store, used only when no Usage is attached. InitializeLists creates it,
        /// CopyFrom copies it, and the XML load and save methods persist it.
        /// </summary>
        private NotifyingList<UmlType> definitions;

        /// <summary>
        /// Return sysml usage.
        /// </summary>
        [Comparable]
        [ModelPart]
        public ISysMLUsage Usage
        {
            get { return ModelElement as ISysMLUsage; }
            set
            {
                // The setter does nothing when the same instance is assigned again or the field is
                // locked. MarkAsChanged runs before ModelElement is replaced, and listeners are
                // notified only after the swap.
                if (ModelElement != value && !IsLocked())
                {
                    MarkAsChanged();
                    ModelElement = value;
                    OnPropertyChanged(value, "Usage");
                }
            }
        }

        public override string TypeName => FieldTypeName;

        [Comparable(SetMethod = "SetTaggedValues")]
        [ModelPart]
        public ReadOnlyCollection<UmlType> Definitions
        {
            // Falls back to the local list when there is no Usage, or when the Usage returns null
            // for its definitions.
            get => Usage?.Definitions ?? definitions.AsReadOnly();
            // Goes through SetDefinitions, so the lock check applies; value is enumerated with
            // ToList, so it must not be null.
            set => SetDefinitions(value.ToList());
        }

        IReadOnlyList<UmlType> IMultiTypedField.Types
        {
            get => Definitions;
            set
            {
                // Unlike SetDefinitions, this path checks no lock and calls no MarkAsChanged; with
                // a Usage it replaces the usage's definitions, otherwise it refills the local
                // list.
                if (Usage != null)
                {
                    Usage.Definitions = value.ToList().AsReadOnly();
                    return;
                }

                definitions.Set(value, false);
            }
        }

        /// <inheritdoc />
        [Comparable(SetMethod = "SetTaggedValues")]
        [ModelPart]
        public ReadOnlyCollection<ISysMLUsage> Subsettings
        {
            // Yields null when no Usage is attached; there is no local fallback for subsettings or
            // redefinitions.
            get => Usage?.Subsettings;
            set => SetSubsettings(value.ToList());
        }

        /// <inheritdoc />
        [Comparable(SetMethod = "SetTaggedValues")]
        [ModelPart]
        public ReadOnlyCollection<ISysMLUsage> Redefinitions
        {
            get => Usage?.Redefinitions;
            set => SetRedefinitions(value.ToList());
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public SysMLFeatureDirection FeatureDirection
        {
            // Reads fall back to Unspecified without a Usage, but this setter and the other plain
            // setters below dereference Usage directly, so writing them requires an attached
            // Usage.
            get => Usage?.FeatureDirection ?? SysMLFeatureDirection.Unspecified;
            set => Usage.FeatureDirection = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public string UpperBound
        {
            get => Usage?.UpperBound;
            set => Usage.UpperBound = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public string LowerBound
        {
            get => Usage?.LowerBound;
            set => Usage.LowerBound = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public ISysMLUsage UpperBoundUsage
        {
            get => Usage?.UpperBoundUsage;
            set => Usage.UpperBoundUsage = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public ISysMLUsage LowerBoundUsage
        {
            get => Usage?.LowerBoundUsage;
            set => Usage.LowerBoundUsage = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public bool IsNonUnique
        {
            get => Usage?.IsNonUnique ?? false;
            set => Usage.IsNonUnique = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public bool IsOrdered
        {
            get => Usage?.IsOrdered ?? false;
            set => Usage.IsOrdered = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart(Priority = 10, ReferenceField = "ValueReference")]
        public string Value
        {
            // Prefers the name of the referenced item over the literal text. Example: a
            // ValueReference named "maxSpeed" gives "maxSpeed" even if Usage.Value holds "5". With
            // no Usage, both branches end in null.
            get => Usage?.ValueReference == null ? Usage?.Value : Usage.ValueReference.Name;
            set => Usage.Value = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public bool IsInitialValue
        {
            get => Usage?.IsInitialValue ?? false;
            set => Usage.IsInitialValue = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public bool IsDefaultValue
        {
            get => Usage?.IsDefaultValue ?? false;
            set => Usage.IsDefaultValue = value;
        }

        /// <inheritdoc />
        [Comparable(IsReference = true)]
        [ModelPart(Priority = 11, NameInsteadOfReferenceField = "Value", Name = "Value",
            PossibleReferenceItemsEnumerator = nameof(GetPossibleDefaultValues))]
        public IIdentifiableProjectItem ValueReference
        {
            // Paired with Value through the ModelPart attributes; candidate items for this
            // reference come from GetPossibleDefaultValues.
            get => Usage?.ValueReference;
            set => Usage.ValueReference = value;
        }

        /// <inheritdoc />
        [ModelPart]
        public bool IsAbstract
        {
            get => Usage?.IsAbstract ?? false;
            set => Usage.IsAbstract = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public bool IsReference
        {
            get => Usage?.IsReference ?? false;
            set => Usage.IsReference = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public bool IsReadOnly
        {
            get => Usage?.IsReadOnly ?? false;
            set => Usage.IsReadOnly = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public bool IsDerived
        {
            get => Usage?.IsDerived ?? false;
            set => Usage.IsDerived = value;
        }

        /// <inheritdoc />
        [Comparable]
        [ModelPart]
        public bool IsEnd
        {
            get => Usage?.IsEnd ?? false;
            set => Usage.IsEnd = value;
        }

        /// <summary>
        /// Create new instance.
        /// </summary>
        public SysMLUsageField(ISysMLUsage usage)
            : base(usage)
        {
        }

        /// <summary>
        /// Constructor for copy.
        /// </summary>
        public SysMLUsageField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SysMLUsageField()
        {
        }

        /// <inheritdoc />
        public override void CopyFrom(BaseField other, bool copyId)
        {
            // The base copy runs first. The local definitions are copied only when the source is
            // also a SysMLUsageField; any other field type leaves them untouched.
            base.CopyFrom(other, copyId);
            SysMLUsageField field = other as SysMLUsageField;
            if (field != null)
            {
                definitions.Set(field.definitions, false);
            }
        }

        /// <inheritdoc />
        protected override void InitializeLists()
        {
            base.InitializeLists();
            // The null check keeps an existing list, along with its contents and owner binding, if
            // this method runs more than once.
            if (definitions == null)
                definitions = new NotifyingList<UmlType>(this, nameof(definitions));
        }

        /// <inheritdoc />
        public override string GetFieldDisplayString()
        {
            // Builds one line in SysML-like order: prefix, visibility, direction, modifiers, name,
            // ": " definitions, ":>" subsettings, ":>>" redefinitions, multiplicity, value, then
            // the constraint body. Example: private visibility, Input direction, name "speed",
            // definition Real, bounds "0" and "1", and value "5" give "private in speed :
            // Real[0..1] = 5" after the prefix. Public visibility adds nothing.
            StringBuilder text = new StringBuilder();

            text.Append(GetFieldPrefix());

            if (Visibility == SysMLVisibilityType.Private)
            {
                text.Append("private ");
            }
            else if (Visibility == SysMLVisibilityType.Protected)
            {
                text.Append("protected ");
            }

            if (FeatureDirection == SysMLFeatureDirection.Input)
            {
                text.Append("in");
                text.Append(" ");
            }
            else if (FeatureDirection == SysMLFeatureDirection.Output)
            {
                text.Append("out");
                text.Append(" ");
            }
            else if (FeatureDirection == SysMLFeatureDirection.InputOutput)
            {
                text.Append("inout");
                text.Append(" ");
            }

            if (IsReadOnly)
            {
                text.Append("readonly");
                text.Append(" ");
            }

            if (IsDerived)
            {
                text.Append("/");
                text.Append(" ");
            }

            if (IsEnd)
            {
                text.Append("^");
                text.Append(" ");
            }

            if (IsReference)
            {
                text.Append("ref");
                text.Append(" ");
            }

            text.Append(Name);

            // Reads Usage.Definitions directly, not the fallback property. Together with the Count
            // calls on Subsettings and Redefinitions, this means the method requires an attached
            // Usage.
            if (Usage.Definitions != null && Usage.Definitions.Count > 0)
            {
                text.Append(" : ");
                text.Append(string.Join(", ", Usage.Definitions.Select(s => s.Name)));
            }

            if (Subsettings.Count > 0)
            {
                text.Append(" :> ");
                text.Append(string.Join(", ", Subsettings.Select(s => s.Name)));
            }

            if (Redefinitions.Count > 0)
            {
                text.Append(" :>> ");
                text.Append(string.Join(", ", Redefinitions.Select(r => r.Name)));
            }

            // The block is written when either bound is set. The lower bound appears only together
            // with "..", and the upper bound is appended even when empty, so lower "1" with an
            // empty upper gives "[1..]". The "nonunique" and "ordered" keywords can only appear
            // inside this block.
            if (!string.IsNullOrEmpty(LowerBound) || !string.IsNullOrEmpty(UpperBound))
            {
                text.Append("[");

                if (!string.IsNullOrEmpty(LowerBound))
                {
                    text.Append(LowerBound);
                    text.Append("..");
                }

                text.Append(UpperBound);

                text.Append("]");

                if (IsNonUnique)
                {
                    text.Append(" ");
                    text.Append("nonunique");
                }

                if (IsOrdered)
                {
                    text.Append(" ");
                    text.Append("ordered");
                }
            }

            // The operator is written only when there is a value or a reference. "default" goes in
            // front of it, ":=" marks an initial value and "=" is used otherwise.
            if (ValueReference != null || !string.IsNullOrEmpty(Value))
            {
                if (IsDefaultValue)
                {
                    text.Append(" default");
                }

                if (IsInitialValue)
                {
                    text.Append(" := ");
                }
                else
                {
                    text.Append(" = ");
                }
            }

            // Here the reference is shown through ToString, while the Value getter uses the
            // reference's Name.
            if (ValueReference != null)
            {
                text.Append(ValueReference.ToString());
            }
            else if (Value != null)
            {
                text.Append(Value);
            }

            // The braced body is added only for constraint usages whose expression is not blank.
            if (Usage is SysMLConstraintUsage constraint && !string.IsNullOrWhiteSpace(constraint.BooleanExpression))
            {
                text.Append(" {");
                text.Append(constraint.BooleanExpression);
                text.Append("}");
            }

            return text.ToString();
        }

        /// <inheritdoc />
        public override StructuredString GetFieldText(IConcreteDiagramElement owner)
        {
            // Produces tagged parts for the diagram renderer. Compared with GetFieldDisplayString,
            // it leaves out the prefix, direction, modifiers, subsettings, redefinitions and
            // multiplicity. The constraint braces are appended untagged.
            StructuredString text = new StructuredString();
            if (Visibility == SysMLVisibilityType.Private)
            {
                text.Append("private ", FieldPartType.Visibility);
            }
            else if (Visibility == SysMLVisibilityType.Protected)
            {
                text.Append("protected ", FieldPartType.Visibility);
            }

            text.Append(Name, FieldPartType.Name);

            if (Definitions.Count > 0)
            {
                text.Append(" : ");
                foreach (var type in Definitions)
                {
                    // The qualified name is used when the type belongs to a type set other than
                    // the repository's default one. If the type has no type set, or the owner,
                    // model or repository is missing, the short name is used.
                    if (type.ParentTypeSet != null && OwnerElement?.Model?.Repository != null &&
                        OwnerElement.Model.Repository.DefaultTypeSetName != type.ParentTypeSet.Name)
                    {
                        text.Append(type.FullName, FieldPartType.Type);
                    }
                    else
                    {
                        text.Append(type.Name, FieldPartType.Type);
                    }

                    text.Append(", ");
                }

                // Every type is followed by ", ", so the last appended part is dropped to end the
                // list on a type name.
                text.RemoveLast();
            }

            if (ValueReference != null || !string.IsNullOrEmpty(Value))
            {
                if (IsDefaultValue)
                {
                    text.Append(" default");
                }

                if (IsInitialValue)
                {
                    text.Append(" := ");
                }
                else
                {
                    text.Append(" = ");
                }
            }

            if (ValueReference != null)
            {
                text.Append(ValueReference.ToString(), FieldPartType.Value);
            }
            else if (Value != null)
            {
                text.Append(Value, FieldPartType.Value);
            }

            if (Usage is SysMLConstraintUsage constraint && !string.IsNullOrWhiteSpace(constraint.BooleanExpression))
            {
                text.Append(" {");
                text.Append(constraint.BooleanExpression);
                text.Append("}");
            }

            return text;
        }

        private static SysMLField ParseSysMLUsageField(Project project, SysMLUsageField field, string definition)
        {
            // The named groups, in order, are: optional variant, variation and visibility
            // keywords; the name up to ':' or '{'; types after ':'; subsettings after ':>';
            // redefinitions after ':>>'; multiplicity in brackets; a "default" keyword; '=' or
            // ':=' followed by the value; and a braced expression. Example: "speed : Real = 5"
            // gives Name "speed", a Types group starting with "Real", ValueOperator "=" and Value
            // "5".
            Regex r = new Regex(
                @"^\s*(?<Variant>(variant))?\s*\s*(?<Variation>(variation))?\s*\s*(?<Visibility>(private|protected|public))?\s*(?<Name>[^:{]*)(?:\s*:\s*(?<Types>[^:>={\[]+))?(?:\s*:>\s*(?<Subsettings>[^:>={\[]+))?(?:\s*:>>\s*(?<Redefinitions>[^:>={\[]+))?(?:\s*\[(?<Multiplicity>[^\]]+)\]\s*)?(?:\s*(?<IsDefault>default))?(?:\s*(?<ValueOperator>=|:=)\s*(?<Value>.*))?(?:\s*\{(?<Expression>[^}]+)\}\s*)?$");
            // If the text does not match, every group is empty. The field then gets an empty name,
            // no definitions, subsettings or redefinitions, and an empty value.
            var mY = r.Match(definition);
            var name = mY.Groups["Name"].Value.Trim();
            field.Name = name;

            //Variation
            var variation = mY.Groups["Variant"].Value.Trim();
            // Writes through Usage, so parsing requires an attached Usage.
            field.Usage.IsVariant = variation == "variant";

            variation = mY.Groups["Variation"].Value.Trim();
            field.Usage.IsVariation = variation == "variation";

            //Visibility
            var visibility = mY.Groups["Visibility"].Value.Trim();
            field.Visibility = SysMLVisibilityType.ParseVisibilityByName(visibility);

            //Type
            var types = mY.Groups["Types"].Value.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
            // Entries are split on commas or semicolons, with empty pieces dropped; each name is
            // resolved through the project's type manager.
            field.SetDefinitions(types.Select(x => project.TypeManager.GetTypeByName(x, true)).ToList());

            //Subsettings
            var subsettings = mY.Groups["Subsettings"].Value.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
            // Each name resolves to the first ISysMLUsage in the project with exactly that name. A
            // name with no match becomes a null entry in the list.
            field.SetSubsettings(subsettings.Select(x =>
                project.FindModelElements(e => e is ISysMLUsage && e.Name == x).FirstOrDefault() as
                    ISysMLUsage).ToList());

            //Redefinitions
            var redefinitions = mY.Groups["Redefinitions"].Value.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
            field.SetRedefinitions(redefinitions.Select(x =>
                project.FindModelElements(e => e is ISysMLUsage && e.Name == x).FirstOrDefault() as
                    ISysMLUsage).ToList());

            //Is Default
            var isDefault = mY.Groups["IsDefault"].Value;
            // An absent keyword explicitly clears the flag, so re-parsing text without "default"
            // resets it.
            if (!string.IsNullOrEmpty(isDefault))
            {
                field.IsDefaultValue = true;
            }
            else
            {
                field.IsDefaultValue = false;
            }

            //Initial Value Operator
            var valueOperator = mY.Groups["ValueOperator"].Value;
            // IsInitialValue changes only when an operator is present; text without one keeps the
            // previous setting.
            if (valueOperator == ":=")
            {
                field.IsInitialValue = true;
            }
            else if (valueOperator == "=")
            {
                field.IsInitialValue = false;
            }

            //Value
            var value = mY.Groups["Value"].Value;
            // Assigned even when empty, so text without a value operator clears any earlier value.
            field.Value = value;

            //Multiplicity
            var multiplicity = mY.Groups["Multiplicity"].Value;
            // Example: "0..*" has ".." at index 1, so the lower bound is "0" and the upper is
            // taken from index 3, giving "*". With no brackets at all, UpperBound becomes empty
            // and LowerBound keeps its previous value.
            var indexOfMultiple = multiplicity.IndexOf("..");
            if (indexOfMultiple != -1)
            {
                var lower = multiplicity.Substring(0, indexOfMultiple);
                field.LowerBound = lower;
            }

            var upper = multiplicity.Substring(Math.Min(indexOfMultiple + 2, multiplicity.Length));
            field.UpperBound = upper;

            //Constraint body
            var constraintExpression = mY.Groups["Expression"].Value;
            // Only constraint usages receive the braced expression; an empty group clears their
            // existing expression.
            if (field.Usage is SysMLConstraintUsage constraint)
            {
                constraint.BooleanExpression = constraintExpression;
            }

            // Returns the same instance it was given, with its Usage updated in place.
            return field;
        }

        /// <inheritdoc />
        protected override void LoadFromXElement(Project project, XElement elem)
        {
            // The base load runs first. Then each "t" element under "usage/types" is resolved or
            // created from its "ref" and "name" attributes, matching what SaveSysMLFieldData
            // writes. Entries are added to the existing local list, not swapped in for it.
            base.LoadFromXElement(project, elem);
            var usageXElement = elem.Element("usage");
            if (usageXElement != null && usageXElement.Element("types") != null)
            {
                foreach (XElement typeXElement in usageXElement.Element("types").Elements("t"))
                {
                    this.definitions.Add(project.TypeManager.GetTypeOrCreateNew(SimXmlReader.GetValue(typeXElement.Attribute("ref")),
                        SimXmlReader.GetValue(typeXElement.Attribute("name"))));
                }
            }
        }

        /// <inheritdoc />
        protected override void SaveSysMLFieldData(XmlTextWriter xw, SysMLField sysMLField)
        {
            // The "usage" element is always written, and the "types" element only when the local
            // list has entries. Each type is stored by Id and Name. Definitions held by an
            // attached Usage are not written here.
            xw.WriteStartElement("usage");
            if (definitions.Count > 0)
            {
                xw.WriteStartElement("types");
                foreach (var type in definitions)
                {
                    xw.WriteStartElement("t");
                    xw.WriteAttributeString("ref", type.Id);
                    xw.WriteAttributeString("name", type.Name);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Set usage subsettings.
        /// </summary>
        /// <param name="fields">Fields to be set.</param>
        public void SetSubsettings(IEnumerable<ISysMLUsage> fields)
        {
            // Changes to a locked field are silently ignored.
            if (IsLocked())
            {
                return;
            }

            if (Usage != null)
            {
                // '??' binds tighter than '?:', so this reads as fields != null ? fields.ToList()
                // : (null ?? new List), and a null argument becomes an empty list. Without a Usage
                // the call has no effect, because subsettings have no local store.
                Usage.Subsettings = (fields != null ? fields.ToList() : null ?? new List<ISysMLUsage>()).AsReadOnly();
                return;
            }
        }

        /// <summary>
        /// Set usage redefinitions.
        /// </summary>
        /// <param name="fields">Fields to be set.</param>
        public void SetRedefinitions(IEnumerable<ISysMLUsage> fields)
        {
            if (IsLocked())
            {
                return;
            }

            if (Usage != null)
            {
                Usage.Redefinitions = (fields != null ? fields.ToList() : null ?? new List<ISysMLUsage>()).AsReadOnly();
                return;
            }
        }

        /// <summary>
        /// Set definition(s).
        /// </summary>
        /// <param name="types">Fields to be set.</param>
        public void SetDefinitions(List<UmlType> types)
        {
            // Like the other setters, a locked field ignores the call.
            if (IsLocked())
            {
                return;
            }

            if (Usage != null)
            {
                // With a Usage, definitions go straight to it and no MarkAsChanged is called here;
                // the local list is not touched.
                Usage.Definitions = (types != null ? types.ToList() : null ?? new List<UmlType>()).AsReadOnly();
                return;
            }

            // Marks the change before the local list is replaced.
            MarkAsChanged();
            definitions.Set(types, false);
        }

        /// <inheritdoc />
        public BasicMemento ToggleType(UmlType newType)
        {
            // Retyping is delegated entirely to the shared retyper; its memento is returned so the
            // change can be recorded.
            BasicMemento ret = Core.Helpers.AutoRetyping.BasicRetyper.Retype(this, newType);
            return ret;
        }

        /// <inheritdoc />
        public void AddType(UmlType type)
        {
            // AddType and RemoveType act on the Usage when one is attached, otherwise on the local
            // list. Neither checks the lock or marks a change.
            if (Usage != null)
            {
                Usage.AddType(type);
                return;
            }

            definitions.Add(type);
        }

        /// <inheritdoc />
        public void RemoveType(UmlType type)
        {
            if (Usage != null)
            {
                Usage.RemoveType(type);
                return;
            }

            definitions.Remove(type);
        }

        /// <inheritdoc />
        public override void ParseIn(Project project, IConcreteDiagramElement owner, string definition,
            out BasicMemento dependantChangeMemento)
        {
            // No dependent change is ever reported. Parsing writes straight into this field and
            // its Usage.
            dependantChangeMemento = null;
            ParseSysMLUsageField(project, this, definition);
        }

        /// <inheritdoc />
        public override FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner,
            string definition)
        {
            // The definition text is not examined here: a result is always built with true for any
            // input.
            return new FieldParsingCheckResult(this, owner, true);
        }

        /// <summary>
        /// Get the list of possible default values for the usage field.
        /// </summary>
        /// <returns>A <see cref="List{T}"/> of <see cref="IIdentifiableProjectItem"/>.</returns>
        public virtual List<IIdentifiableProjectItem> GetPossibleDefaultValues()
        {
            // Returns an empty list, never null, when there is no Usage or the Usage yields null.
            return Usage?.GetPossibleDefaultValues() ?? new List<IIdentifiableProjectItem>();
        }
    }
}
