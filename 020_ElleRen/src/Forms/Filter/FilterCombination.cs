/*
 * Holds the match fields of one filter entry as mutable properties and renders them as a one-line
 * label; the constructor sets every field except IsNegative, which starts false.
 */
using System;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting.Management;
using System.Text;

namespace ElleRen.Forms.Filter
{
	internal class FilterCombination
	{
		private string name;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private ElementType type;

		public ElementType Type
		{
			get { return type; }
			set { type = value; }
		}

		private string stereotype;

		public string Stereotype
		{
			get { return stereotype; }
			set { stereotype = value; }
		}

		private string collaboration;

		public string Collaboration
		{
			get { return collaboration; }
			set { collaboration = value; }
		}

		private Person person;

		public Person Person
		{
			get { return person; }
			set { person = value; }
		}

		private bool isNegative;

		public bool IsNegative
		{
			get { return isNegative; }
			set { isNegative = value; }
		}

		private string taggedValueTag;

		public string TaggedValueTag
		{
			get { return taggedValueTag; }
			set { taggedValueTag = value; }
		}

		private string taggedValueValue;

		public string TaggedValueValue
		{
			get { return taggedValueValue; }
			set { taggedValueValue = value; }
		}

		public FilterCombination(string name, ElementType type, string stereotype, string collaboration, Person person, string taggedValueTag, string taggedValueValue)
		{
			this.name = name;
			this.type = type;
			this.stereotype = stereotype;
			this.collaboration = collaboration;
			this.person = person;
			this.taggedValueTag = taggedValueTag;
			this.taggedValueValue = taggedValueValue;
		}

		/// <summary>
		/// Appends only the parts that are present; each later part adds its separator only when
		/// text already exists, so there is no leading space or comma. Example: negative,
		/// stereotype "entity", name "Order" and a person give "! &lt;&lt;entity&gt;&gt; Order, P="
		/// then the person's text.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if (isNegative)
			{
				sb.Append("! ");
			}
			// Only null is skipped here, so an empty stereotype still prints as <<>>.
			if (Stereotype != null)
			{
				sb.Append("<<");
				sb.Append(stereotype);
				sb.Append(">>");
			}
			if (!string.IsNullOrEmpty(name))
			{
				if (sb.Length > 0)
				{
					sb.Append(" ");
				}
				sb.Append(name);
			}
			if (type != null)
			{
				if (sb.Length > 0)
				{
					sb.Append(" ");
				}
				sb.Append("(");
				sb.Append(type.Name);
				sb.Append(")");
			}
			// Either half of the tagged value is enough; a missing half prints as nothing, so tag
			// "owner" alone gives {owner = }.
			if (taggedValueTag != null || taggedValueValue != null)
			{
				if (sb.Length > 0)
				{
					sb.Append(" ");
				}
				sb.Append("{");
				sb.Append(taggedValueTag);
				sb.Append(" = ");
				sb.Append(taggedValueValue);
				sb.Append("}");
			}
			// Collaboration and person are separated by commas, unlike the space-separated parts
			// before them.
			if (!string.IsNullOrEmpty(collaboration))
			{
				if (sb.Length > 0)
				{
					sb.Append(", ");
				}
				sb.Append("C=");
				sb.Append(collaboration);
			}
			if (person != null)
			{
				if (sb.Length > 0)
				{
					sb.Append(", ");
				}
				sb.Append("P=");
				sb.Append(person.ToString());
			}
			return sb.ToString();
		}
	}
}
