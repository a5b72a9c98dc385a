/*
 * Models a UML property of a class: its flags, multiplicity, type, default value, redefines and
 * subsets links, and per-language accessor code. Most setters call MarkAsChanged only when the
 * value actually differs. SaveUmlPropertyDetail and LoadUmlPropertyFromXElement persist it as a
 * child "property" element. Loading leaves redefines and subsets as Placeholder objects and the
 * default enumeration item as a bare uid, so BindToEntities must run afterwards against the
 * project to resolve them. ParsePartIn reads the textual notation through one regex into an
 * existing property, GetPropertyString writes a similar notation back, and SetField routes edits
 * of the Name field through that parser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using AppServices;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Placeholders;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting.SourceCodes;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public abstract class UmlProperty<T> : ModelElement<T>, IUmlProperty, ISyntacticItem, IBindableFromProject where T : IConcreteDiagramElement
	{
		/// <summary>
		/// Literal default text; the DefaultValue getter returns it only when no enumeration item
		/// reference is set.
		/// </summary>
		private string defaultValue;
		/// <summary>
		/// Resolved enumeration item used as the default; while set, its name wins over
		/// defaultValue in DefaultValue and GetPropertyString.
		/// </summary>
		private Fields.EnumerationItemField defaultValueReference;
		private bool isReadOnly;
		private UmlAggregationKind aggregationKind;
		private bool isDerived;
		private bool isDerivedUnion;
		private bool isID;
		private string multiplicity;
		private Ordering ordering;
		private Uniqueness uniqueness;
		/// <summary>
		/// Starts as UmlType.Void, which GetPropertyString treats as "no type" and omits.
		/// </summary>
		private UmlType type = UmlType.Void;
		private string constraint;
		/// <summary>
		/// After loading or SetRedefinesRef this may be a Placeholder holding only a uid, until
		/// BindToEntities swaps in the real property.
		/// </summary>
		private IUmlProperty redefines;
		private IUmlProperty subsets;
		private Types.VisibilityType visibility = Types.VisibilityTypes.Undefined;
		private bool isStatic;
		/// <summary>
		/// Created lazily on first access of SourceCodeSets.
		/// </summary>
		private NotifyingDictionary<string, SourceCodeSet> sourceCodeSets;

		#region Properties

		public UmlClass Class
		{
			get { return Owner as UmlClass; }
		}

		[Comparable]
		[ModelPart]
		public string DefaultValue
		{
			// Example: with a reference to an item named "Red" and defaultValue "red", the getter
			// yields "Red".
			get
			{
				if (defaultValueReference != null)
					return defaultValueReference.Name;
				return defaultValue;
			}
			// The text is stored either way, but the element is marked changed only when it
			// differs.
			set
			{
				if (defaultValue != value)
					MarkAsChanged();
				defaultValue = value;
			}
		}

		[Comparable(IsReference = true)]
		public Fields.EnumerationItemField DefaultValueReference
		{
			get { return defaultValueReference; }
			set
			{
				if (defaultValueReference != value)
					MarkAsChanged();
				defaultValueReference = value;
			}
		}

		/// <summary>
		/// Setters of this shape return early on an equal value, so MarkAsChanged fires only on a
		/// real change.
		/// </summary>
		[Comparable]
		public bool IsReadOnly
		{
			get { return isReadOnly; }
			set
			{
				if (isReadOnly == value)
					return;
				MarkAsChanged();
				isReadOnly = value;
			}
		}

		[Comparable]
		public UmlAggregationKind AggregationKind
		{
			get { return aggregationKind; }
			set
			{
				if (aggregationKind == value)
					return;
				MarkAsChanged();
				aggregationKind = value;
			}
		}

		[Comparable]
		public bool IsDerived
		{
			get { return isDerived; }
			set
			{
				if (isDerived == value)
					return;
				MarkAsChanged();
				isDerived = value;
			}
		}

		[Comparable]
		public bool IsDerivedUnion
		{
			get { return isDerivedUnion; }
			set
			{
				if (isDerivedUnion == value)
					return;
				MarkAsChanged();
				isDerivedUnion = value;
			}
		}

		[Comparable]
		public bool IsID
		{
			get { return isID; }
			set
			{
				if (isID == value)
					return;
				MarkAsChanged();
				isID = value;
			}
		}

		[Comparable]
		[ModelPart]
		public string Multiplicity
		{
			get { return multiplicity; }
			set
			{
				if (multiplicity == value)
					return;
				MarkAsChanged();
				multiplicity = value;
			}
		}

		[Comparable]
		public Ordering Ordering
		{
			get { return ordering; }
			set
			{
				if (ordering == value)
					return;
				MarkAsChanged();
				ordering = value;
			}
		}

		[Comparable]
		public Uniqueness Uniqueness
		{
			get { return uniqueness; }
			set
			{
				if (uniqueness == value)
					return;
				MarkAsChanged();
				uniqueness = value;
			}
		}

		[Comparable(IsReference = true)]
		[ModelPart]
		public UmlType Type
		{
			get { return type; }
			set
			{
				if (type == value)
					return;
				MarkAsChanged();
				type = value;
			}
		}

		[Comparable]
		public string Constraint
		{
			get { return constraint; }
			set
			{
				if (constraint == value)
					return;
				MarkAsChanged();
				constraint = value;
			}
		}

		[Comparable(IsReference = true)]
		public IUmlProperty Redefines
		{
			get { return redefines; }
			set
			{
				if (redefines != value)
					MarkAsChanged();
				redefines = value;
			}
		}

		[Comparable(IsReference = true)]
		public IUmlProperty Subsets
		{
			get { return subsets; }
			set
			{
				if (subsets != value)
					MarkAsChanged();
				subsets = value;
			}
		}

		[Comparable]
		[ModelPart]
		public Types.VisibilityType Visibility
		{
			get { return visibility; }
			set
			{
				if (visibility == value)
					return;
				MarkAsChanged();
				visibility = value;
			}
		}

		[Comparable]
		[ModelPart]
		public bool IsStatic
		{
			get { return isStatic; }
			set
			{
				if (isStatic == value)
					return;
				MarkAsChanged();
				isStatic = value;
			}
		}

		/// <summary>
		/// IsLeaf, IsRoot, IsAbstract and IsVirtual are plain auto-properties and do not call
		/// MarkAsChanged.
		/// </summary>
		public bool IsLeaf { get; set; }

		public bool IsRoot { get; set; }

		/// <summary>
		/// A view over AggregationKind: setting false yields None whatever kind was set before, and
		/// setting true yields Composite.
		/// </summary>
		public bool IsComposite
		{
			get { return AggregationKind == UmlAggregationKind.Composite; }
			set { AggregationKind = value ? UmlAggregationKind.Composite : UmlAggregationKind.None; }
		}

		public bool IsAbstract { get; set; }

		public bool IsVirtual { get; set; }

		Ordering IUmlMultiplicityElement.Ordered
		{
			get { return Ordering; }
			set { Ordering = value; }
		}

		IUmlClass IUmlProperty.Class
		{
			get { return Owner as IUmlClass; }
		}

		/// <summary>
		/// A value that is not an EnumerationItemField turns into null through the "as" cast.
		/// </summary>
		IIdentifiableProjectItem IUmlProperty.DefaultValueReference
		{
			get { return DefaultValueReference; }
			set { DefaultValueReference = value as Fields.EnumerationItemField; }
		}

		/// <summary>
		/// The code of the property's accessors, per language: sections Get and Set.
		/// </summary>
		public NotifyingDictionary<string, SourceCodeSet> SourceCodeSets =>
			sourceCodeSets ??= new NotifyingDictionary<string, SourceCodeSet>(this, nameof(SourceCodeSets));

		/// <summary>
		/// A new list on each call: section keys "get" and "set" with display names "Get" and
		/// "Set".
		/// </summary>
		public IList<SourceCodeSection> GetSourceCodeSections()
		{
			return new List<SourceCodeSection> { new SourceCodeSection("get", "Get"), new SourceCodeSection("set", "Set") };
		}

		/// <summary>
		/// Yields null for a null language or for a language with no stored set.
		/// </summary>
		public string GetSourceCode(string language, string section)
		{
			return language != null && SourceCodeSets.TryGetValue(language, out SourceCodeSet set) ? set.GetSourceCode(section) : null;
		}

		/// <summary>
		/// The set for a language is created on first write, and the element is marked changed even
		/// when the code is unchanged.
		/// </summary>
		public void SetSourceCode(string language, string section, string newSourceCode)
		{
			if (language == null)
				return;
			if (!SourceCodeSets.ContainsKey(language))
				SourceCodeSets.Add(language, new SourceCodeSet(this, language));
			SourceCodeSets[language].SetSourceCode(section, newSourceCode);
			MarkAsChanged();
		}
		#endregion Properties

		protected UmlProperty() { }

		public UmlProperty(Project project, string name)
			: base(project, name)
		{
		}

		public UmlProperty(Project project, string name, string id)
			: base(project, name, id)
		{
		}


		/// <summary>
		/// Only non-default values are written, and the loader reads a missing attribute back as
		/// the default.
		/// </summary>
		protected void SaveUmlPropertyDetail(XmlTextWriter xw)
		{
			// in an element of its own, as the item's "type" attribute names the element kind
			xw.WriteStartElement("property");
			SimXmlWriter.SaveTypeReference(xw, Type);
			if (isID)
				xw.WriteAttributeString("is-id", SimXmlWriter.BooleanToString(isID));
			if (isDerivedUnion)
				xw.WriteAttributeString("derived-union", SimXmlWriter.BooleanToString(isDerivedUnion));
			if (isReadOnly)
				xw.WriteAttributeString("read-only", SimXmlWriter.BooleanToString(isReadOnly));
			if (isDerived)
				xw.WriteAttributeString("derived", SimXmlWriter.BooleanToString(isDerived));

			if (!string.IsNullOrEmpty(DefaultValue))
				xw.WriteAttributeString("default-value", defaultValue);
			// Saved as a uid; after loading it is resolved by BindDefaultValueReference.
			if (defaultValueReference != null)
				xw.WriteAttributeString("default-value-ref", defaultValueReference.Uid);
			if (!string.IsNullOrEmpty(Multiplicity))
				xw.WriteAttributeString("multiplicity", multiplicity);
			if (ordering != Ordering.Default)
				xw.WriteAttributeString("ordering", Serializers.OrderingSerializer.ToString(ordering));
			if (uniqueness != Uniqueness.Default)
				xw.WriteAttributeString("uniqueness", Serializers.UniquenessSerializer.ToString(uniqueness));
			if (aggregationKind != UmlAggregationKind.None)
				xw.WriteAttributeString("aggregation", Serializers.AggregationKindSerializer.ToString(aggregationKind));
			if (redefines != null)
				xw.WriteAttributeString("redefines", redefines.Uid);
			if (subsets != null)
				xw.WriteAttributeString("subsets", subsets.Uid);
			if (!string.IsNullOrEmpty(constraint))
				xw.WriteAttributeString("constraint", constraint);
			// These flags are written only when true, so their absence means false.
			if (isStatic) xw.WriteAttributeString("static", SimXmlWriter.BooleanToString(true));
			if (IsLeaf) xw.WriteAttributeString("leaf", SimXmlWriter.BooleanToString(true));
			if (IsRoot) xw.WriteAttributeString("root", SimXmlWriter.BooleanToString(true));
			if (IsAbstract) xw.WriteAttributeString("abstract", SimXmlWriter.BooleanToString(true));
			if (IsVirtual) xw.WriteAttributeString("virtual", SimXmlWriter.BooleanToString(true));
			xw.WriteEndElement();
		}



		/// <summary>
		/// Fields are assigned directly rather than through the setters, so loading does not mark
		/// the element changed; with no "property" child, the method returns with nothing altered.
		/// </summary>
		protected void LoadUmlPropertyFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
		{
			elem = elem.Element("property");
			if (elem == null) return;
			type = SimXmlReader.LoadTypeReference(reader.Project, elem);
			isID = SimXmlReader.GetBoolean(elem.Attribute("is-id"));
			isDerivedUnion = SimXmlReader.GetBoolean(elem.Attribute("derived-union"));
			isReadOnly = SimXmlReader.GetBoolean(elem.Attribute("read-only"));
			isDerived = SimXmlReader.GetBoolean(elem.Attribute("derived"));
			defaultValue = SimXmlReader.GetValue(elem.Attribute("default-value"));
			// Only the uid is kept here; the item itself is looked up later in
			// BindDefaultValueReference.
			defaultValueRef = SimXmlReader.GetValue(elem.Attribute("default-value-ref"));
			multiplicity = SimXmlReader.GetValue(elem.Attribute("multiplicity"));
			ordering = Serializers.OrderingSerializer.FromString(SimXmlReader.GetValue(elem.Attribute("ordering")));
			uniqueness = Serializers.UniquenessSerializer.FromString(SimXmlReader.GetValue(elem.Attribute("uniqueness")));
			aggregationKind = Serializers.AggregationKindSerializer.FromString(SimXmlReader.GetValue(elem.Attribute("aggregation")));
			constraint = SimXmlReader.GetValue(elem.Attribute("constraint"));
			isStatic = SimXmlReader.GetBoolean(elem.Attribute("static"));
			IsLeaf = SimXmlReader.GetBoolean(elem.Attribute("leaf"));
			IsRoot = SimXmlReader.GetBoolean(elem.Attribute("root"));
			IsAbstract = SimXmlReader.GetBoolean(elem.Attribute("abstract"));
			IsVirtual = SimXmlReader.GetBoolean(elem.Attribute("virtual"));

			// Links are restored as Placeholder objects carrying the uid; BindToEntities resolves
			// them.
			var redefinesUid = SimXmlReader.GetValue(elem.Attribute("redefines"));
			if (!string.IsNullOrEmpty(redefinesUid))
				redefines = new Placeholder(redefinesUid);
			var subsetsUid = SimXmlReader.GetValue(elem.Attribute("subsets"));
			if (!string.IsNullOrEmpty(subsetsUid))
				subsets = new Placeholder(subsetsUid);
		}


		/// <summary>
		/// Returns false at the first reference it cannot resolve and keeps any binding already
		/// made. Example: redefines found but subsets missing leaves redefines bound and subsets a
		/// Placeholder, so a later call retries only subsets.
		/// </summary>
		public virtual bool BindToEntities(Project project)
		{
			if (redefines is Placeholder)
			{
				var p = project.FindModelElementInAllRepositories(redefines.Uid) as IUmlProperty;
				if (p == null)
					return false;
				redefines = p;
			}
			if (subsets is Placeholder)
			{
				var p = project.FindModelElementInAllRepositories(subsets.Uid) as IUmlProperty;
				if (p == null)
					return false;
				subsets = p;
			}
			if (!BindDefaultValueReference())
				return false;
			return true;
		}

        /// <summary>
        /// An empty or whitespace uid counts as bound. When the type's class is an enumeration, the
        /// item is looked up by Uid and true is returned even if none matches; the pending uid is
        /// cleared only on a match, so a later call can retry. Any other type returns false.
        /// </summary>
        internal bool BindDefaultValueReference() {
            if (string.IsNullOrWhiteSpace(this.defaultValueRef))
                return true;

            if (this.type != null && this.type.ClassForType is UmlEnumeration) {
                var typeEnum = (UmlEnumeration) this.type.ClassForType;
                var enumeration = typeEnum.EnumerationItems.FirstOrDefault(x => x.Uid == this.defaultValueRef);
                this.defaultValueReference = enumeration;
                if (this.defaultValueReference != null)
                    this.defaultValueRef = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Default-item uid read from XML and waiting to be resolved; null once bound.
        /// </summary>
        private string defaultValueRef;

        /// <summary>
        /// A new property read from the attribute notation ("+ name : Type[multiplicity] = default").
        /// </summary>
        public static global::ElleRen.Core.DiagramItems.Uml.UmlProperty ParseProperty(Project project, string text)
        {
            // Parsing is handed to AttributeField.ParseAttribute; the property it builds is
            // returned.
            return AttributeField.ParseAttribute(project, text).Property;
        }

        /// <summary>
        /// Overwrites the given property from the text and returns the same instance. Most parts
        /// are reset when absent from the text, but IsStatic and IsDerived are only switched on
        /// here and are left as they were otherwise.
        /// </summary>
        public static IUmlProperty ParsePartIn(Project project, IUmlProperty property,
                                             string text)
		{
			// Every group in the pattern is optional, so a match always exists, possibly with
			// empty groups.
			var match = GetPropertyRegex().Match(text);

			// Extract the name and remove leading and trailing spaces:
			var name = match.Groups["Name"].Value.Trim();

			property.Name = name;

			// Extract the stereotypes, remove empty stereotypes and remove leading and trailing spaces in front of the stereotypes:
			var stereotypeNames = match.Groups["Stereotypes"].Value.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);

			property.ClearStereotypes();
			if (stereotypeNames.Length > 0)
			{
				foreach (var st in stereotypeNames) property.AddStereotype(st.Trim());
			}

			if (!string.IsNullOrEmpty(match.Groups["Visibility"].Value))
				property.Visibility = Types.VisibilityType.Parse(match.Groups["Visibility"].Value);
			else
				property.Visibility = Types.VisibilityTypes.Undefined;

			// A suffix of two or more bracketed sizes stays part of the type name: "m : int[2][3]"
			// gives "int[2][3]", while "x : int[5]" gives type "int" and multiplicity "5".
			var typeName = match.Groups["Type"].Value.Trim() + match.Groups["MoreDimensionalArray"].Value.Trim();

			property.Type = project.TypeManager.GetTypeByName(typeName, true);
			var defaultValue = match.Groups["DefaultValue"].Value.Trim();
			// For an enumeration type, the default text is matched to an item by exact name first,
			// then case-insensitively; with no match the reference is cleared. The raw text is
			// stored in DefaultValue in every case.
			if (property.Type != null && property.Type.ClassForType is UmlEnumeration)
			{
				var enumeration = (UmlEnumeration)property.Type.ClassForType;
                Fields.EnumerationItemField container = enumeration.EnumerationItems.FirstOrDefault(x => x.Name == defaultValue);
                if (container == null) {
                    container =
                        enumeration.EnumerationItems.FirstOrDefault(
                            x => x.Name.Equals(defaultValue, StringComparison.CurrentCultureIgnoreCase));
                }
				if (container == null)
					property.DefaultValueReference = null;
				else
					property.DefaultValueReference = container;

			}
			property.DefaultValue = defaultValue;
			var multiplicityGroup = match.Groups["Multiplicity"];
			string groupValue = multiplicityGroup.Value;
			if (multiplicityGroup.Success)
			{
				groupValue = groupValue.Trim();

				// "unordered" is tested first because it also ends with "ordered". Example: "0..*
				// ordered" leaves multiplicity "0..*".
				if (groupValue.EndsWith("unordered"))
				{
					property.Ordering = Ordering.Unordered;
					groupValue = groupValue.Remove(groupValue.Length - "unordered".Length).Trim();
				}
				else if (groupValue.EndsWith("ordered"))
				{
					groupValue = groupValue.Remove(groupValue.Length - "ordered".Length).Trim();
					property.Ordering = Ordering.Ordered;
				}
				else
				{
					property.Ordering = Ordering.Default;
				}


				// Empty brackets "[]" become "*"; no brackets at all give an empty multiplicity.
				if (groupValue == "")
					property.Multiplicity = "*";
				else
					property.Multiplicity = groupValue;
			}
			else
				property.Multiplicity = "";

			if (!string.IsNullOrEmpty(match.Groups["Static"].Value))
				property.IsStatic = true;

			if (!string.IsNullOrEmpty(match.Groups["Derived"].Value))
				property.IsDerived = true;

			// The brace text is split on commas and trimmed. Each recognised keyword sets a flag
			// and is removed, and whatever is left is joined back into Constraint. Example: "{id,
			// readOnly, max<5}" sets IsID and IsReadOnly and leaves Constraint "max<5".
			var listOfConstraints = match.Groups["Constraint"].Value.Split(',').ToList();
			// remove unneeded spaces before and after the constraints
			for (var i = 0; i < listOfConstraints.Count; i++) listOfConstraints[i] = listOfConstraints[i].Trim();

			var idConstraint = "id";
			property.IsID = listOfConstraints.Contains(idConstraint);
			listOfConstraints.Remove(idConstraint);

			var readOnlyConstraint = "readOnly";
			property.IsReadOnly = listOfConstraints.Contains(readOnlyConstraint);
			listOfConstraints.Remove(readOnlyConstraint);

			var unionConstraint = "union";
			property.IsDerivedUnion = listOfConstraints.Contains(unionConstraint);
			listOfConstraints.Remove(unionConstraint);

			var orderedConstraint = "ordered";
			var unorderedConstraint = "unordered";
			if (listOfConstraints.Contains(orderedConstraint)) property.Ordering = Ordering.Ordered;
			else if (listOfConstraints.Contains(unorderedConstraint)) property.Ordering = Ordering.Unordered;
			else property.Ordering = Ordering.Default;
			listOfConstraints.Remove(orderedConstraint);
			listOfConstraints.Remove(unorderedConstraint);

			var uniqueConstraint = "unique";
			var nonUniqueConstraint = "nonunique";
			if (listOfConstraints.Contains(uniqueConstraint)) property.Uniqueness = Uniqueness.Unique;
			else if (listOfConstraints.Contains(nonUniqueConstraint)) property.Uniqueness = Uniqueness.Nonunique;
			else property.Uniqueness = Uniqueness.Default;
			listOfConstraints.Remove(uniqueConstraint);
			listOfConstraints.Remove(nonUniqueConstraint);

			const string redefinesKeyword = "redefines ";
			// The keyword includes its trailing space; the rest of the entry is the name looked up
			// among the superclasses' owned items.
			var redefinesItem = listOfConstraints.FirstOrDefault(x => x.StartsWith(redefinesKeyword));
			if (redefinesItem == null) property.Redefines = null;
			else
			{
				var redefinesPropertyName = redefinesItem.Substring(redefinesKeyword.Length).Trim();
				property.Redefines = GetSuperPartByName(property, redefinesPropertyName);
			}
			// When no entry matched, redefinesItem is null and this Remove leaves the list
			// unchanged.
			listOfConstraints.Remove(redefinesItem);

			const string subsetsKeyword = "subsets ";
			var subsetsItem = listOfConstraints.FirstOrDefault(x => x.StartsWith(subsetsKeyword));
			if (subsetsItem == null) property.Subsets = null;
			else
			{
				var subsetsPropertyName = subsetsItem.Substring(subsetsKeyword.Length).Trim();
				property.Subsets = GetSuperPartByName(property, subsetsPropertyName);
			}
			listOfConstraints.Remove(subsetsItem);

			if (listOfConstraints.Count > 0)
				property.Constraint = string.Join(", ", listOfConstraints.ToArray());
			else
				property.Constraint = "";
			return property;
		}

		/// <summary>
		/// Groups: stereotypes in &lt;&lt; &gt;&gt; or « », a visibility sign + - ~ #, "_" plus
		/// spaces for static, "/" for derived, a name ending at ':', '=', '{' or '[', a type, two
		/// or more [n] sizes, a bracketed multiplicity, a default after '=', and constraints in
		/// braces. A new Regex is built on each call.
		/// </summary>
		private static Regex GetPropertyRegex()
		{
			return new Regex(@"\s*((<<|«)(?<Stereotypes>[^>»]*)(>>|»))?\s*(?<Visibility>[+\-~#])?" +
				@"\s*(?<Static>_ +)?(?<Derived>/)?\s*(?<Name>[^:={[]*):?(?<Type>[^=[{]*)?(?<MoreDimensionalArray>(\[[0-9]*\]){2,})?" +
				@"(\[(?<Multiplicity>[^][]*)\])?\s*=?\s*(?<DefaultValue>[^{]*)(\{(?<Constraint>[^}]*)\})?");
		}

		/// <summary>
		/// Searches only when the owner is a UmlClass, else returns null. First throws
		/// InvalidOperationException when none of the classes from GetSuperElements owns an
		/// IUmlProperty with that name.
		/// </summary>
		private static IUmlProperty GetSuperPartByName(IUmlProperty property, string name)
		{
			if ((property as ModelElement)?.Owner is UmlClass owner)
				return
					owner.GetSuperElements<UmlClass>().SelectMany(x => x.OwnedItems).First(
						x => x is IUmlProperty && x.Name == name) as IUmlProperty;
			return null;
		}


		#region Field methods

		/// <summary>
		/// An edit of the "Name" field reparses the whole text into this property and returns no
		/// dependent memento; other fields go to the base class.
		/// </summary>
		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
		{
			string s = field.Name;
			if (s == "Name")
			{
				UmlProperty<T>.ParsePartIn(Project, this, newValue);
				dependantChangeMemento = null;
				return true;
			}
			return base.SetField(field, newValue, out dependantChangeMemento);
		}

		/// <summary>
		/// Visibility, static and stereotypes are not written. Example: derived "items" of type
		/// Item, multiplicity "0..*", Unique and Ordered gives "/ items : Item[0..*] {unique,
		/// ordered}".
		/// </summary>
		public string GetPropertyString()
		{
			var propStr = new StringBuilder();
			if (IsDerived)
			{
				propStr.Append("/ ");
			}
			propStr.Append(Name);
			if (Type != null && Type != UmlType.Void)
			{
				propStr.Append(" : ");
				propStr.Append(Type.Name);
			}
			if (!string.IsNullOrWhiteSpace(Multiplicity))
			{
				propStr.Append("[");
				propStr.Append(Multiplicity);
				propStr.Append("]");
			}

			if (DefaultValueReference != null)
			{
				propStr.Append(" = ");
				propStr.Append(DefaultValueReference.Name);
			}
			else if (!string.IsNullOrEmpty(DefaultValue))
			{
				propStr.Append(" = ");
				propStr.Append(DefaultValue);
			}

			// Constraints are joined with ", " in a fixed order: id, readOnly, union, redefines,
			// subsets, uniqueness, ordering, then the free text.
			var constraints = new StringBuilder();
			if (IsID)
			{
				if (constraints.Length > 0) constraints.Append(", ");
				constraints.Append("id");
			}

			if (IsReadOnly)
			{
				if (constraints.Length > 0) constraints.Append(", ");
				constraints.Append("readOnly");
			}
			
			if (IsDerivedUnion)
			{
				if (constraints.Length > 0) constraints.Append(", ");
				constraints.Append("union");
			}

			if (Redefines != null)
			{
				if (constraints.Length > 0) constraints.Append(", ");
				constraints.Append("redefines ");
				constraints.Append(Redefines.Name);
			}

			if (Subsets != null)
			{
				if (constraints.Length > 0) constraints.Append(", ");
				constraints.Append("subsets ");
				constraints.Append(Subsets.Name);
			}


			if (Uniqueness != Uniqueness.Default)
			{
				if (constraints.Length > 0) constraints.Append(", ");
				switch (Uniqueness)
				{
					case Uniqueness.Nonunique:
						constraints.Append("nonunique");
						break;
					case Uniqueness.Unique:
						constraints.Append("unique");
						break;
				}
			}


			if (Ordering != Ordering.Default)
			{
				if (constraints.Length > 0) constraints.Append(", ");
				switch (Ordering)
				{
					case Ordering.Unordered:
						constraints.Append("unordered");
						break;
					case Ordering.Ordered:
						constraints.Append("ordered");
						break;
				}
			}

			if (!string.IsNullOrWhiteSpace(Constraint))
			{
				if (constraints.Length > 0) constraints.Append(", ");
				constraints.Append(Constraint);
			}

			if (constraints.Length > 0)
			{
				propStr.Append(" {");
				propStr.Append(constraints.ToString());
				propStr.Append("}");
			}



			return propStr.ToString();

		}

		StructuredString IUmlProperty.GetPropertyString()
		{
			return new StructuredString().Append(GetPropertyString());
		}

		/// <summary>
		/// An empty id clears the link; otherwise a Placeholder is stored until BindToEntities
		/// resolves it.
		/// </summary>
		public void SetRedefinesRef(string id)
		{
			Redefines = string.IsNullOrEmpty(id) ? null : new Placeholder(id);
		}

		public void SetSubsetsRef(string id)
		{
			Subsets = string.IsNullOrEmpty(id) ? null : new Placeholder(id);
		}

		/// <summary>The lower bound of the multiplicity ("0..5" gives 0, "3" gives 3); null when none is set or it is not a number.</summary>
		public int? GetMinMultiplicity()
		{
			if (string.IsNullOrWhiteSpace(Multiplicity))
				return null;
			// A lone "*", or "*..n", has lower part "*" and gives 0; a non-numeric part such as
			// "a..b" gives null.
			string lower = Multiplicity.Split(new[] { ".." }, StringSplitOptions.None)[0].Trim();
			if (lower == "*")
				return 0;
			return int.TryParse(lower, out int value) ? value : (int?)null;
		}

		/// <summary>The upper bound of the multiplicity ("0..5" gives 5, "*" gives int.MaxValue); null when none is set.</summary>
		public int? GetMaxMultiplicity()
		{
			if (string.IsNullOrWhiteSpace(Multiplicity))
				return null;
			// The upper bound is read by OperationParameter.GetMaxMultiplicity.
			return Fields.OperationParameter.GetMaxMultiplicity(Multiplicity);
		}

		public BasicMemento ChangeType(UmlType newType)
		{
			// The memento is built before the assignment, while the old type is still in place.
			var memento = new TypedElementMemento(this);
			Type = newType;
			return memento;
		}
		#endregion Field methods
		

		/// <summary>
		/// The part argument is ignored; the full property regex is always returned.
		/// </summary>
		public Regex GetRegex(string part = null)
		{
			return GetPropertyRegex();
		}

		/// <summary>
		/// Maps regex group names to sub-text kinds, e.g. the "DefaultValue" group to
		/// FieldSubText.Value.
		/// </summary>
		public Dictionary<string, FieldSubText> GetSubTextTypes()
		{
			return new Dictionary<string, FieldSubText>
					{{"Type", FieldSubText.Type}, {"Multiplicity", FieldSubText.Multiplicity}, {"DefaultValue", FieldSubText.Value}};
		}

		public abstract ISyntacticItem GetNewItem(Project project, string definition);
	}
}
