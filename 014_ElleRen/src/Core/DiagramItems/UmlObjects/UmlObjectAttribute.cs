using System;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Common;
using System.Text.RegularExpressions;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.Mementos;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents UML object attribute
	/// </summary>
	[Serializable]
	public class UmlObjectAttribute : BaseField, IEditableField, IElementField, IRemovableField, INamedField
	{
		/// <summary>
		/// Uid of the classifier attribute read from XML; resolved into the attribute field by
		/// BindAttribute.
		/// </summary>
		private string attributeRef;
		private AttributeField attribute;
		private string value;

		/// <summary>
		/// Gets or sets the attribute.
		/// </summary>
		/// <value>The attribute.</value>
		[Comparable(IsReference=true)]
		public AttributeField Attribute
		{
			get { return attribute; }
			set 
			{
				if (attribute != value)
					MarkAsChanged();

				attribute = value; 
			}
		}

		/// <summary>
		/// Owner is always a UmlObject, so the cast is safe for fields added through UmlObject.
		/// </summary>
		public new UmlObject Owner
		{
			get { return (UmlObject)base.Owner; }
			set { base.Owner = value; }
		}


		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		[Comparable]
		public string Value
		{
			get { return value; }
			set 
			{
				if (this.value != value)
					MarkAsChanged();

				this.value = value; 
			}
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="UmlObjectAttribute"/> class.
		/// </summary>
		public UmlObjectAttribute()
		{
			// Fresh Uid per instance, so copies never share an identity with their source.
			Uid = "ao" + Guid.NewGuid().ToString("N") + DateTime.Now.Millisecond.ToString();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlObjectAttribute"/> class.
		/// </summary>
		/// <param name="attribute">The attribute.</param>
		public UmlObjectAttribute(UmlObjectAttribute attribute)
			: this()
		{
			CopyFrom(attribute, false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlObjectAttribute"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public UmlObjectAttribute(string name, string value)
			: this()
		{
			this.Name = name;
			// The backing field is set directly, so construction does not mark a change.
			this.value = value;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlObjectAttribute"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <param name="attributeRef">The attribute ref.</param>
		public UmlObjectAttribute(string name, string value, string attributeRef)
			: this(name, value)
		{
			this.attributeRef = attributeRef;
		}

		public override string ToString()
		{
			return GetAttributeString();
		}

		private string GetAttributeString()
		{
			// Unbound attributes show their own name; bound ones follow the classifier attribute's
			// current name.
			if (attribute == null)
				return Name + " = " + Value;

			return Attribute.Name + " = " + Value;
		}

		/// <summary>
		/// Binds the attributes.
		/// </summary>
		/// <param name="attributeDict">The attribute dict.</param>
		public void BindAttribute(Dictionary<string, AttributeField> attributeDict)
		{
			// A null or unknown ref leaves the current binding untouched.
			if (attributeRef != null && attributeDict.ContainsKey(attributeRef))
			{
				attribute = attributeDict[attributeRef];
			}
		}

		public Command GetRemoveCommand()
		{
			return new RemoveObjectAttributeCommand(this);
		}

		/// <summary>
		/// An object's attribute value belongs to its object alone, so removing it never deletes
		/// anything else from the project.
		/// </summary>
		public Command GetRemoveCommand(bool allowDeleteFromProject)
		{
			return GetRemoveCommand();
		}

		public Regex GetRegex(string part = null)
		{
			return GetAttributeRegex();
		}

		public static Regex GetAttributeRegex()
		{
			// Both parts are optional: "x = 5" gives name "x", value "5"; "x" gives name "x" and
			// an empty value.
			var rx = new Regex(@"\s*([^=]*)?=?\s*(.*)", RegexOptions.IgnoreCase);

			return rx;
		}

		public static UmlObjectAttribute Parse(Project project, string text)
		{
			UmlObjectAttribute om = new UmlObjectAttribute();

			return ParseIn(project, om, text);
		}

		public static UmlObjectAttribute ParseIn(Project project, UmlObjectAttribute attribute, string text)
		{
			var m = GetAttributeRegex().Match(text);

			// Groups are trimmed here since the pattern keeps trailing spaces before "=".
			var name = m.Groups[1].Value.Trim();
			var value = m.Groups[2].Value.Trim();

			attribute.Name = name;
			attribute.Value = value;

			return attribute;
		}

		public StructuredString GetFieldText(IConcreteDiagramElement owner)
		{
			return new StructuredString()
				.Append(attribute == null ? Name : Attribute.Name, FieldPartType.Name)
				.Append(" = ", FieldPartType.AssignmentSymbol)
				.Append(Value, FieldPartType.DefaultValue);
		}

		/// <summary>
		/// Any text parses: it is a name, optionally followed by "=" and a value.
		/// </summary>
		public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
		{
			return new FieldParsingCheckResult(this, owner, true);
		}

		public string GetMainText()
		{
			return Name;
		}

		public int GetFieldIndex()
		{
			// Returns -1 if the owner no longer lists this attribute; throws if there is no owner.
			return Owner.Attributes.IndexOf(this);
		}

		public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
		{
			dependantChangeMemento = null;
			ParseIn(project, this, definition);
		}

		public IEditableField GetCopy()
		{
			var copy = new UmlObjectAttribute();
			copy.CopyFrom(this, false);

			return copy;
		}

		public IEditableField GetCopy(bool deepCopy)
		{
			return GetCopy();
		}

		public void ClearOwner()
		{
			base.Owner = null;
		}

		/// <summary>
		/// The attribute binding is shared with the source, not copied; attributeRef is not carried
		/// over.
		/// </summary>
		private void CopyFrom(UmlObjectAttribute other, bool copyId)
		{
			base.CopyFrom(other, copyId);
			value = other.value;
			attribute = other.attribute;
		}
	}
}
