/*
 * Models one column of an ERD entity. It holds a set of change-tracked properties, renders a
 * one-line text form and parses it back, saves and loads XML, and supplies the commands and copies
 * the field editor asks for. Every [Comparable] property setter calls MarkAsChanged only when the
 * new value differs from the stored one. GetAttributeString builds the tagged line that ToString
 * and GetFieldText show. ParseAttributeIn reads the same shape back through GetAttributeRegex and
 * retypes dependent items through ErdAutoRetyper when the attribute already has an owner. Save and
 * GetFromXElement use the same XML attribute names, so a new property needs both.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;
using System.Text;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.Comparison;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Helpers.AutoRetyping;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Diagrams.Other;

namespace ElleRen.Core.DiagramItems.Erd
{
	/// <summary>
	/// Represents an attribute of an ERD entity.
	/// </summary>
	[Serializable]
	public partial class ErdEntityAttribute : BaseField, IMovableField, IElementField, IRemovableField, INamedField, ITypedField, IDocumentable, ISyntacticItem, IEditableField
	{
		#region Properties

		public string TypeName => "erd-entity-attribute";

	    /// <summary>
	    /// Gets or sets some text that makes this DiagramItem unique, no implicit logic is involved
	    /// </summary>
	    [Comparable]
	    public string CustomID
	    {
	        get
	        {
	            return customID;
	        }
	        set
	        {
	            // The value is compared before it is assigned, so setting the same value again
	            // does not mark the item changed. Every property setter in this region follows
	            // this pattern.
	            if (customID != value)
	                MarkAsChanged();
	            customID = value;
	        }
	    }

	    private string customID;

		public new IErdEntity Owner
		{
			// The cast is unchecked: base.Owner must hold an IErdEntity or null, otherwise the
			// getter throws InvalidCastException.
			get { return (IErdEntity) base.Owner; }
			set { base.Owner = value; }
		}

	    
	    /// <summary>
	    /// Attributes have no compartment here: the getter always returns null and the setter
	    /// discards its value.
	    /// </summary>
	    public IElementCompartment OwningCompartment
		{
			get { return null; }
			set {  }
		}

	    /// <summary>
		/// Gets or sets the type of the attribut.
		/// </summary>
		/// <value>The type.</value>
		[Comparable]
		public UmlType Type
		{
			get 
			{ 
				return type; 
			}
			set 
			{ 
				if (type != value)
					MarkAsChanged();
				
				type = value;
			}
		}

		private UmlType type;

		[Comparable]
		public string TypeSize
		{
			get
			{
				return this.typeSize;
			}
			set
			{
				if (typeSize != value)
					MarkAsChanged();

				this.typeSize = value;
			}
		}
		private string typeSize;
	
		[Comparable]
		public bool IsNullable
		{
			get
			{
				return this.isNullable;
			}
			set
			{
				if (isNullable != value)
					MarkAsChanged();

				this.isNullable = value;
			}
		}
		private bool isNullable;

		[Comparable]
		public bool IsPrimaryKey
		{
			get
			{
				return isPrimaryKey;
			}
			set
			{
				if (isPrimaryKey != value)
					MarkAsChanged();

				isPrimaryKey = value;
			}
		}
		private bool isPrimaryKey;

		[Comparable]
		public bool IsForeignKey
		{
			get
			{
				return isForeignKey;
			}
			set
			{
				if (isForeignKey != value)
					MarkAsChanged();

				isForeignKey = value;
			}
		}
		private bool isForeignKey;

		[Comparable]
		public string DefaultValue
		{
			get
			{
				return this.defaultValue;
			}
			set
			{
				if (defaultValue != value)
					MarkAsChanged();

				this.defaultValue = value;
			}
		}
		private string defaultValue;

		[Comparable]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				if (description != value)
					MarkAsChanged();

				this.description = value;
			}
		}
		private string description;

		[Comparable]
		public bool IsAutoIncrement
		{
			get
			{
				return this.isAutoIncrement;
			}
			set
			{
				if (isAutoIncrement != value)
					MarkAsChanged();

				this.isAutoIncrement = value;
			}
		}
		private bool isAutoIncrement;

		/// <summary>
		/// The attribute is part of the entity's business key (a Data Vault hub is built from it).
		/// </summary>
		[Comparable]
		public bool IsBusinessKey
		{
			get { return isBusinessKey; }
			set { if (isBusinessKey != value) MarkAsChanged(); isBusinessKey = value; }
		}
		private bool isBusinessKey;

		/// <summary>
		/// The name of the column's default value constraint in the database.
		/// </summary>
		[Comparable]
		public string DefaultValueConstraintName
		{
			get { return defaultValueConstraintName; }
			set { if (defaultValueConstraintName != value) MarkAsChanged(); defaultValueConstraintName = value; }
		}
		private string defaultValueConstraintName;

		[Comparable]
		public string Collation
		{
			get { return collation; }
			set { if (collation != value) MarkAsChanged(); collation = value; }
		}
		private string collation;

		/// <summary>
		/// The first value of an identity (auto-increment) column, as the database writes it.
		/// </summary>
		[Comparable]
		public string IdentitySeed
		{
			get { return identitySeed; }
			set { if (identitySeed != value) MarkAsChanged(); identitySeed = value; }
		}
		private string identitySeed;

		[Comparable]
		public string IdentityIncrement
		{
			get { return identityIncrement; }
			set { if (identityIncrement != value) MarkAsChanged(); identityIncrement = value; }
		}
		private string identityIncrement;

		[Comparable]
		public FormattedText Documentation
		{
			get { return documentation; }
			set
			{
				if (documentation != value)
					MarkAsChanged();

				documentation = value;
			}
		}
		private FormattedText documentation;

		#endregion

		/// <summary>
		/// These are the PlusHash key prefixes. The parser only recognizes single "+" and "#"
		/// characters, so "+#" reads back as two key slots that set both flags.
		/// </summary>
		private readonly string primaryKeySymbol = "+";
		private readonly string foreignKeySymbol = "#";
		private readonly string primaryForeignKeySymbol = "+#";

		/// <summary>
		/// Creates a new attribute.
		/// </summary>
		public ErdEntityAttribute()
		{
			// Every constructor of this class chains here, so an attribute never starts without a
			// uid.
			GenerateNewUid();
		}

		/// <summary>
		/// Makes new unique ID for given attribute. 
		/// It's needed whenever attribute is duplicated - that is - whe we create new attribute that does not have own unique ID.
		/// </summary>
		public void GenerateNewUid()
		{
			// The uid is "a", then the 32 hex digits of the "N" GUID format, then the current
			// millisecond (0 to 999). For example, "a" + 32 hex digits + "7" is 34 characters, and
			// the full length is 34 to 36.
			Uid = "a" + Guid.NewGuid().ToString("N") + DateTime.Now.Millisecond.ToString();
		}

		public ErdEntityAttribute(string name)
			: this()
		{
			Name = name;
		}

		public ErdEntityAttribute(ErdEntityAttribute attribute)
			: this()
		{
			// A fresh uid is generated first by this(). CopyFrom is then called with copyId true,
			// unlike GetCopy, which passes false.
			CopyFrom(attribute, true);
		}

		public void CopyFrom(ErdEntityAttribute other, bool copyId)
		{
		    base.CopyFrom(other, copyId);
		    // Only CustomID goes through its setter and may mark this attribute changed. The
		    // remaining values are written straight into the fields.
		    CustomID = other.CustomID;
			defaultValue = other.defaultValue;
			description = other.description;
			isAutoIncrement = other.isAutoIncrement;
			isBusinessKey = other.isBusinessKey;
			defaultValueConstraintName = other.defaultValueConstraintName;
			collation = other.collation;
			identitySeed = other.identitySeed;
			identityIncrement = other.identityIncrement;
			isForeignKey = other.isForeignKey;
			isNullable = other.isNullable;
			isPrimaryKey = other.isPrimaryKey;
			type = other.type;
			typeSize = other.typeSize;
			documentation = other.documentation;
		}

		public override string ToString()
		{
			// Uses the "+"/"#" key form, without nullability or description.
			return GetAttributeString(false, false);
		}

		public string GetAttributeString(bool withNullability, bool withDescription)
		{
			return GetAttributeString(withNullability, withDescription, KeyRepresentation.PlusHash).ToString();
		}

		/// <summary>
		/// The same text as parts tagged with their FieldPartType; the keys are written as
		/// <paramref name="keys"/> asks ("+", "#" and "+#"; "PK", "FK" and "PK|FK"; none where icons
		/// mark them).
		/// </summary>
		public StructuredString GetAttributeString(bool withNullability, bool withDescription, KeyRepresentation keys)
		{
			bool pkfk = keys == KeyRepresentation.PkFk;
			string pkprefix = "";
			// This picks the key prefix. With Icons it is always empty. With PK and FK it is "+#"
			// or "PK|FK", with PK only "+" or "PK", with FK only "#" or "FK", and with neither it
			// is empty.
			if (keys == KeyRepresentation.Icons)
				pkprefix = "";
			else if (IsPrimaryKey)
				if (IsForeignKey)
					pkprefix = pkfk ? "PK|FK" : primaryForeignKeySymbol;
				else
					pkprefix = pkfk ? "PK" : primaryKeySymbol;
			else 
				if (IsForeignKey)
					pkprefix = pkfk ? "FK" : foreignKeySymbol;

			StructuredString sb = new StructuredString();
			// The key and its separator are appended even when empty, so a non-key line starts
			// with a space, which the regex's leading \s* absorbs.
			sb.Append(pkprefix, FieldPartType.Key);
			sb.Append(" ", FieldPartType.KeySeparator);
			sb.Append(Name, FieldPartType.Name);
			
			// The non-short-circuit | evaluates both sides. The separator appears when there is a
			// type or when nullability is requested, so an untyped attribute can still render as
			// "Id :  NOT NULL ".
			if ((type != null) | withNullability)
				sb.Append(" : ", FieldPartType.TypeSeparator);
			
			if (type != null)
				sb.Append(type.Name, FieldPartType.Type);

			// The size is wrapped in " (" and ") ", e.g. "10" becomes " (10) ".
			if (!string.IsNullOrEmpty(typeSize))
			{
				sb.Append(" (", FieldPartType.TypeSizeStart);
				sb.Append(typeSize, FieldPartType.TypeSize); 
				sb.Append(") ", FieldPartType.TypeSizeEnd);
			}

			if (withNullability)
			{
				if (isNullable) 
					sb.Append(" NULL ", FieldPartType.Nullability);
				else
					sb.Append(" NOT NULL ", FieldPartType.Nullability);
			}

			if (!string.IsNullOrEmpty(defaultValue))
			{
				sb.Append("= ", FieldPartType.AssignmentSymbol);
				sb.Append(defaultValue, FieldPartType.DefaultValue);
			}

			// The description is added only when the caller asks for it and it is not blank.
			if (!string.IsNullOrWhiteSpace(description) & withDescription)
			{
				sb.Append(" //", FieldPartType.DescriptionSeparator);
				sb.Append(description, FieldPartType.Description);
			}
			
			// Worked example: a primary key "Id" of type int, size "10", not nullable, default
			// "0", with nullability requested, gives "+ Id : int (10)  NOT NULL = 0".
			return sb;
		}

		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("attribute");

			xw.WriteAttributeString("uid", Uid);
		    // Each XML attribute is written whatever its value. Only type and type-id are skipped,
		    // and only when Type is null.
		    xw.WriteAttributeString("cid", CustomID);
			xw.WriteAttributeString("name", Name);

		    if (Type != null)
		    {
		        xw.WriteAttributeString("type", Type.Name);
		        xw.WriteAttributeString("type-id", Type.Id);
		    }

			xw.WriteAttributeString("type-size", ElleRen.Utils.StringUtils.TryTrim(TypeSize));
			xw.WriteAttributeString("foreign-key", SimXmlWriter.BooleanToString(IsForeignKey));
			xw.WriteAttributeString("primary-key", SimXmlWriter.BooleanToString(IsPrimaryKey));
			xw.WriteAttributeString("nullable", SimXmlWriter.BooleanToString(IsNullable));
			xw.WriteAttributeString("description", Description);
			xw.WriteAttributeString("default-value", DefaultValue);
			xw.WriteAttributeString("auto-increment", SimXmlWriter.BooleanToString(IsAutoIncrement));
			// business-key is the only flag written only when it is true.
			if (IsBusinessKey) xw.WriteAttributeString("business-key", SimXmlWriter.BooleanToString(IsBusinessKey));
			xw.WriteAttributeString("default-value-name", DefaultValueConstraintName);
			xw.WriteAttributeString("collation", Collation);
			xw.WriteAttributeString("identity-seed", IdentitySeed);
			xw.WriteAttributeString("identity-increment", IdentityIncrement);

			// Style and documentation are written as children of the "attribute" element, before
			// it is closed.
			SimXmlWriter.SaveStyle(xw, this);
			SimXmlWriter.SaveDocumentation(xw, Documentation);

			xw.WriteEndElement();
		}

		/// <summary>
		/// Parses string that represents attribute definition (and description), and sets all matching attributes to given attribute based on that parsed text.
		/// </summary>
		public static ErdEntityAttribute ParseAttributeIn(Project project, ErdEntityAttribute attribute, string text, bool setDescription, out BasicMemento dependantChangeMemento)
		{
			// Every part of the pattern is optional, so Match always succeeds at the start of the
			// text, possibly with empty groups. For "+# Id : int (10) NOT NULL = 0 // key" the
			// groups are Key1 "+", Key2 "#", Name "Id", Type "int", TypeSize "(10)", Nullability
			// "NOT NULL", DefaultValue "0 " and Description "key".
			Match m = GetAttributeRegex().Match(text);

			string name = m.Groups["Name"].Value.Trim();
			attribute.Name = name;
			
			// Either key slot may hold either symbol, so "+#" and "#+" both set both flags.
			attribute.isPrimaryKey = ((m.Groups["Key1"].Value == "+") ||
				(m.Groups["Key2"].Value == "+"));

			attribute.isForeignKey = ((m.Groups["Key1"].Value == "#") ||
				(m.Groups["Key2"].Value == "#"));
			
			string typeString = m.Groups["Type"].Value.Trim();

			// The type is assigned before retyping so that Retype sees the new type.
			attribute.Type = project.TypeManager.GetTypeByName(typeString, true);

		    // Dependants are retyped only for an attribute that already belongs to an entity. A
		    // new attribute from ParseAttribute has no owner, so the memento is null.
		    if (attribute.Owner != null)
		        dependantChangeMemento = ErdAutoRetyper.Retype(attribute, attribute.Type, null);
		    else
		        dependantChangeMemento = null;

			if (!string.IsNullOrEmpty(m.Groups["TypeSize"].Value))
			{
				string s = m.Groups["TypeSize"].Value.Trim();
				// The surrounding parentheses are stripped: "(10)" gives "10". An empty "()" has
				// length 2 and leaves TypeSize unchanged.
				if (s.Length > 2)
					attribute.TypeSize = s.Substring(1, s.Length-2);
			}
			else
			{
				// Text without a size clears any earlier size.
				attribute.TypeSize = null;
			}

			attribute.DefaultValue = m.Groups["DefaultValue"].Value.Trim();

			// The regex has two Nullability groups, before and after the type, and .NET returns
			// the last capture. Only "NULL" gives true; "NOT NULL" or no marker gives false.
			attribute.IsNullable = m.Groups["Nullability"].Value.ToUpper() == "NULL";

			// The description is replaced only when requested or when the text has one. Editing a
			// line whose description is hidden therefore keeps the stored description.
			if (setDescription || !string.IsNullOrWhiteSpace(m.Groups["Description"].Value))
				attribute.Description = m.Groups["Description"].Value.Trim();	

			return attribute;
		}

	    public Regex GetRegex(string part = null)
	    {
            return AttributeField.GetAttributeRegex();
        }

        public static Regex GetAttributeRegex()
        {
            // The name stops at ':', '=' or whitespace. The type stops at '=', '(' or whitespace
            // and never swallows "//". The default value runs up to "//", and everything after
            // "//" is the description.
            return new Regex(@"\s*(?<Key1>[+#])?\s*(?<Key2>[+#])?\s*(?<Name>[^:=\s]*)\s*:?\s*(?<Nullability>(NULL|NOT NULL))?\s*(?<Type>((?!//)[^=(\s])*)?\s*(?<TypeSize>\([^\)]*\))?\s*(?<Nullability>(NULL|NOT NULL))?\s*=?\s*(?<DefaultValue>((?!//).)*)\s*(//\s*(?<Description>.*))?");
        }

        public Dictionary<string, FieldSubText> GetSubTextTypes()
        {
            // The keys are group names of GetAttributeRegex and must match them exactly.
            return new Dictionary<string, FieldSubText>
                {
                    {"Type", FieldSubText.Type},
                    {"DefaultValue", FieldSubText.Value}
                };
        }

        /// <summary>
        /// Parses string that represents attribute definition (and description), and creates new attribute based on that.
        /// </summary>
        public static ErdEntityAttribute ParseAttribute(Project project, string text, bool setDescription, out BasicMemento dependantChangeMemento)
		{
			// The new attribute gets a fresh uid and has no owner, so the retyping memento comes
			// back null.
			return ParseAttributeIn(project, new ErdEntityAttribute(), text, setDescription, out dependantChangeMemento);
		}

		public Command GetMoveUpCommand()
		{
			return new MoveErdAttributeUpCommand(this);
		}

		public Command GetMoveDownCommand()
		{
			return new MoveErdAttributeDownCommand(this);
		}

		public Command GetRemoveCommand(bool allowDeleteFromProject)
		{
		    return new RemoveErdAttributeCommand(this);
        }

		/// <summary>
		/// Gets the ErdEntityAttribute from the given xml.
		/// </summary>
		public static ErdEntityAttribute GetFromXElement(Project project, XElement xElem)
		{
			ErdEntityAttribute attr = new ErdEntityAttribute();

			// for backward compat / backup.
			attr.Uid = SimXmlReader.GetValue(xElem.Attribute("uid"));
			// A missing or empty uid is replaced in the same format as GenerateNewUid.
			if (string.IsNullOrEmpty(attr.Uid))
				attr.Uid = "a" + Guid.NewGuid().ToString("N") + DateTime.Now.Millisecond.ToString();

		    attr.CustomID = SimXmlReader.GetValue(xElem.Attribute("cid"));
            attr.Name = SimXmlReader.GetValue(xElem.Attribute("name"));
			// The type is looked up by its stored id and name; GetTypeOrCreateNew supplies one
			// when there is no match.
			attr.Type = project.TypeManager.GetTypeOrCreateNew(SimXmlReader.GetValue(xElem.Attribute("type-id")),SimXmlReader.GetValue(xElem.Attribute("type")));
			attr.TypeSize = SimXmlReader.GetValue(xElem.Attribute("type-size"));
			attr.Description = SimXmlReader.GetValue(xElem.Attribute("description"));

			attr.IsPrimaryKey = SimXmlReader.GetBoolean(SimXmlReader.GetValue(xElem.Attribute("primary-key")));
			attr.IsForeignKey = SimXmlReader.GetBoolean(SimXmlReader.GetValue(xElem.Attribute("foreign-key")));
			attr.IsNullable = SimXmlReader.GetBoolean(SimXmlReader.GetValue(xElem.Attribute("nullable")));
			attr.DefaultValue = SimXmlReader.GetValue(xElem.Attribute("default-value"));
			attr.IsAutoIncrement = SimXmlReader.GetBoolean(SimXmlReader.GetValue(xElem.Attribute("auto-increment")));
			attr.IsBusinessKey = SimXmlReader.GetBoolean(SimXmlReader.GetValue(xElem.Attribute("business-key")));
			attr.DefaultValueConstraintName = SimXmlReader.GetValue(xElem.Attribute("default-value-name"));
			attr.Collation = SimXmlReader.GetValue(xElem.Attribute("collation"));
			attr.IdentitySeed = SimXmlReader.GetValue(xElem.Attribute("identity-seed"));
			attr.IdentityIncrement = SimXmlReader.GetValue(xElem.Attribute("identity-increment"));
			
			//load styles of the attr
			SimXmlReader.LoadStyleTo(attr, xElem.Element("style"), true);

			// Without a documentation element, Documentation stays unset.
			if (xElem.Element("documentation") != null)
				attr.Documentation = SimXmlReader.LoadDocumentation(xElem.Element("documentation"));

			return attr;
		}

	    /// <summary>
	    /// Performs a retyping operation on this attribute - sets the new type and retypes the dependent items.
	    /// </summary>
	    /// <returns></returns>
	    public BasicMemento ChangeType(UmlType newType, string size = null)
	    {
	        // Sets the type and size through ErdAutoRetyper and returns the memento of the
	        // dependent changes.
	        return ErdAutoRetyper.Retype(this, newType, size);
	    }

	    public bool TypeSizeSupported => true;

	    public ISyntacticItem GetNewItem(Project project, string definition)
	    {
	        BasicMemento retypingMem;
	        // Descriptions are always taken from the definition. The retyping memento is
	        // discarded; it is null anyway because the new attribute has no owner.
	        return ParseAttribute(project, definition, true, out retypingMem);
	    }

	    public string GetFieldText(IConcreteDiagramElement owner)
	    {
	        // The owner must be a ConcreteErdEntity or the cast throws. Nullability is always
	        // shown; the description only when that entity displays field descriptions.
	        return GetAttributeString(true, ((ConcreteErdEntity)owner).IsFieldDescriptionDisplayed);
	    }

	    public int GetFieldIndex()
	    {
	        // Returns 0 when the attribute is detached or its owner has no attribute list.
	        if (Owner != null && Owner.Attributes != null)
	            return Owner.Attributes.IndexOf(this);
	        else
	            return 0;
	    }

        public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
	    {
	        // If the owner is not an IConcreteErdEntity, showDescr stays false, and the
	        // description changes only when the definition contains one.
	        bool showDescr = false;
	        
            //ErdEntityAttribute's parse also accepts description parsing, so setting showDescr to accepts this behaviour
	        if (owner is IConcreteErdEntity)
	            showDescr = ((IConcreteErdEntity) owner).IsFieldDescriptionDisplayed;

            ParseAttributeIn(project, this, definition, showDescr, out dependantChangeMemento);
	    }

	    public string GetMainText()
	    {
	        return this.Name;
	    }

	    public IEditableField GetCopy()
	    {
	        ErdEntityAttribute copy = new ErdEntityAttribute();
	        // copyId is false, and the copy keeps the fresh uid from its constructor chain.
	        copy.CopyFrom(this, false);
	        return copy;
	    }
    }
}
