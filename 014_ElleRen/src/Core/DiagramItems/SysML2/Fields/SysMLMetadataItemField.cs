/*
 * Represents one item of a SysML metadata usage: a name, optional stereotypes, and a value that is
 * either free text or a reference to another project item. Text such as "«st1, st2» name = value"
 * is split into these parts. The name is resolved against the attributes of the owner's metadata
 * definition when the owner has one. The value and the reference's uid are saved as attributes of
 * a "metadata" XML element. On load only the uid is kept until BindReferences resolves it. The
 * display methods prefer the reference over the text value.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Parsers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting.UnitsOfMeasurement;
using ElleRen.Core.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLMetadataItemField : SysMLField,
                                          IBindableFromProject
    {
        public const string FieldTypeName = "sysml2-metadata-item";

        /// <summary>
        /// This is the free-text value, and the display methods ignore it whenever valueReference
        /// is set.
        /// </summary>
        private string value;

        /// <summary>
        /// Holds the uid read from the file until BindReferences resolves it; it is cleared once
        /// resolution succeeds.
        /// </summary>
        private string valueReferenceRef;
        private IIdentifiableProjectItem valueReference;

        public override string TypeName => FieldTypeName;

        /// <summary>
        /// Narrows the base Owner. The direct cast throws if the owner is non-null and of another
        /// type.
        /// </summary>
        public new SysMLMetadataUsage Owner
        {
            get => (SysMLMetadataUsage)base.Owner;
            set => base.Owner = value;
        }

        /// <summary>
        /// Gets or sets the attribute usage of this metadata item
        /// </summary>
        [ModelPart]
        [Comparable]
        public SysMLAttributeUsage Usage
        {
            get => ModelElement as SysMLAttributeUsage;
            set
            {
                // Nothing happens if the value is unchanged or the field is locked. Otherwise the
                // field is marked as changed before the model element is replaced and the
                // notification is raised.
                if (ModelElement != value && !IsLocked())
                {
                    MarkAsChanged();
                    ModelElement = value;
                    OnPropertyChanged(value, nameof(Usage));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of this field.
        /// </summary>
        [ModelPart(Priority = 10, ReferenceField = "ValueReference")]
        [Comparable]
        public string Value
        {
            get => value;
            // Unlike Usage, setting this does not mark the field as changed or raise a
            // notification.
            set => this.value = value;
        }

        /// <summary>
        /// Gets or sets the referenced item used as the value instead of Value.
        /// </summary>
        [ModelPart(Priority = 11, NameInsteadOfReferenceField = "Value",
            Name = "Value", PossibleReferenceItemsEnumerator = nameof(GetPossibleDefaultValues))]
        [Comparable(IsReference = true)]
        public IIdentifiableProjectItem ValueReference
        {
            get => valueReference;
            set => valueReference = value;
        }

        #region Constructors and Initialization

        public SysMLMetadataItemField(IModelElement modelElement) : base(modelElement)
        {
        }

        public SysMLMetadataItemField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        internal SysMLMetadataItemField()
        {
        }

        #endregion Constructors and Initialization

        #region Texts

        public static SysMLMetadataItemField ParseMetaDataItemIn(Project project, SysMLMetadataItemField metadataItem, string text)
        {
            // Every group is optional, so the match always succeeds. For "<<a;b>> speed = 10",
            // Stereotypes is "a;b", Name is "speed " (trimmed later) and Value is "10". Without an
            // "=", Name takes the rest of the text and Value is empty.
            var regex =
                new Regex("" +
                          "((<<|«)(?<Stereotypes>[^>»]*)(>>|»))?" +
                          "\\s*(?<Name>[^=]*)?=?\\s*" +
                          "(?<Value>.*)");

            var match = regex.Match(text);
            var name = match.Groups["Name"].Value.Trim();


            var sysMLMetadataUsage = metadataItem?.Owner;
            // If the owner has a metadata definition, the name selects the definition's attribute
            // of the same name, and no match sets Usage to null. Otherwise the name is stored
            // directly on the field.
            if (sysMLMetadataUsage?.Definition is SysMLMetadataDefinition sysMLDataDefinition)
            {
                var attributeUsage = sysMLDataDefinition.OwnedItems.FirstOrDefault(x => x.Name == name) as SysMLAttributeUsage;
                metadataItem.Usage = attributeUsage;
            }
            else
            {
                metadataItem.Name = name;
            }
           
            // Stereotypes can be separated by commas or semicolons. Empty entries are dropped, and
            // the trimmed rest replace the existing set.
            var stereotypes = match.Groups["Stereotypes"].Value.Split(new[] {",", ";"},
                System.StringSplitOptions.RemoveEmptyEntries);
            metadataItem.ClearStereotypes();
            if (stereotypes.Length > 0)
                foreach (var stereotype in stereotypes)
                    metadataItem.AddStereotype(stereotype.Trim());

            // Only the text value is set here; ValueReference is left as it was.
            metadataItem.Value = match.Groups["Value"].Value.Trim();
            return metadataItem;
        }

        /// <summary>
        /// Builds "«a,b» name = value", with RemoveLast removing the comma after the last
        /// stereotype. If both a text value and a reference are set, both are appended, each after
        /// its own " = ".
        /// </summary>
        internal StructuredString GetMetaDataItemString()
        {
            var st = new StructuredString();
            if (Stereotypes.Count > 0)
            {
                st.Append("«");
                foreach (Stereotype stereotype in Stereotypes)
                {
                    st.Append(stereotype.ToString(), FieldPartType.Stereotype);
                    st.Append(",");
                }

                st.RemoveLast();
                st.Append("» ");
            }

            st.Append(Name, FieldPartType.Name);
            if (!string.IsNullOrEmpty(Value))
            {
                st.Append(" = ");
                st.Append(Value, FieldPartType.DefaultValue);
            }

            if (ValueReference != null)
            {
                st.Append(" = ");
                st.Append(ValueReference.ToString(), FieldPartType.DefaultValue);
            }

            return st;
        }

        public StructuredString GetEditString()
        {
            return GetMetaDataItemString();
        }

        #endregion Texts

        #region Other Methods

        /// <summary>
        /// This only binds associated diagrams and reports success. The value reference is resolved
        /// separately in BindReferences.
        /// </summary>
        public bool BindToEntities(Project project)
        {
            BindAssociatedDiagrams(project);
            return true;
        }

        public override bool IsConditionFulfilled(string condition)
        {
            // Only "HasSourceCodeLink" is recognized, and it is true when a "SourceCodePath"
            // tagged value exists. Every other condition yields false.
            if (condition == "HasSourceCodeLink" && HasTaggedValue("SourceCodePath"))
                return true;
            return false;
        }

        public List<IIdentifiableProjectItem> GetPossibleDefaultValues()
        {
            // Falls back to a new empty list when no attribute usage is set, so callers never
            // receive null.
            return Usage?.GetPossibleDefaultValues() ?? new List<IIdentifiableProjectItem>();
        }

        #endregion Other Methods

        #region Parsing

        public override void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;
            // The item is edited in place and no memento is produced.
            ParseMetaDataItemIn(project, this, definition);
        }

        public override FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
        {
            return new FieldParsingCheckResult(this, owner, true);
        }

        #endregion Parsing

        #region Save and Load from File

        protected override void SaveSysMLFieldData(XmlTextWriter xw, SysMLField sysMLField)
        {
            xw.WriteStartElement("metadata");
            // The element is always written. A value that is empty or only whitespace is omitted,
            // and a reference is stored by its uid.
            if (!string.IsNullOrWhiteSpace(value))
            {
                xw.WriteAttributeString("value", value);
            }

            if (valueReference != null)
            {
                xw.WriteAttributeString("value-ref", valueReference.Uid);
            }
            xw.WriteEndElement(); //metadata
        }

        protected override void LoadFromXElement(Project project, XElement elem)
        {
            base.LoadFromXElement(project, elem);
            var sysMLElem = elem.Element("metadata");
            if (sysMLElem != null)
            {
                // Only the raw uid is read here. The reference object is looked up later in
                // BindReferences.
                value = XmlUtils.GetValue(sysMLElem.Attribute("value"));
                valueReferenceRef = XmlUtils.GetValue(sysMLElem.Attribute("value-ref"));
            }
        }

        internal override bool BindReferences(IEnumerable<SysMLField> fields)
        {
            var ret = true;
            // A resolved uid is cleared so later calls skip the lookup. An unresolved uid is kept
            // and makes the method return false, so a later call tries again.
            if (!string.IsNullOrWhiteSpace(valueReferenceRef))
            {
                valueReference = Project.FindModelElementInAllRepositories(valueReferenceRef) as IIdentifiableProjectItem;
                if (valueReference != null)
                {
                    valueReferenceRef = null;
                }
                else
                {
                    ret = false;
                }
            }
            // Base binding runs whatever this field's result was, and both must succeed for true.
            return base.BindReferences(fields) && ret;
        }

        #endregion Save and Load from File

        #region Texts

        public override string GetFieldDisplayString()
        {
            var sb = new StringBuilder();
            sb.Append(GetFieldPrefix());
            sb.Append(Name);
            sb.Append(" = ");
            // With name "speed" and text value "10" the result is the prefix plus "speed = 10".
            // The " = " appears even when there is no value.
            if (valueReference != null)
            {
                sb.Append(valueReference.ToString());
            }
            else
            {
                sb.Append(value);
            }
            return sb.ToString();
        }

        public override StructuredString GetFieldText(IConcreteDiagramElement owner)
        {
            var st = new StructuredString();
            st.Append(Name, FieldPartType.Name);
            // The value or reference is appended untagged here, while GetMetaDataItemString tags
            // it as DefaultValue.
            st.Append(" = ", FieldPartType.AssignmentSymbol);
            if (valueReference != null)
            {
                st.Append(valueReference.ToString());
            }
            else
            {
                st.Append(value);
            }

            return st;
        }


        #endregion Texts
    }
}
