using System;
using System.Text;

using ElleRen.Core.Projecting.Management;
using ElleRen.Core.MetaModel;

namespace ElleRen.Forms.Filters {
	/// \brief A class holding one combination of filter conditions.
	class FilterCombination {
		private string name;
		private ElementType type;
		private string stereotype;
		private string collaboration;
		private Person person;
		private string taggedValueTag;
		private string taggedValueValue;
		private bool isNegative = false;

		/// \brief The name to filter by.
		public string Name {
			get { return name; }
			set { name = value; }
		}

		/// \brief The type to filter by.
		public ElementType Type {
			get { return type; }
			set { type = value; }
		}

		/// \brief The stereotype to filter by.
		public string Stereotype {
			get { return stereotype; }
			set { stereotype = value; }
		}

		/// \brief The collaboration to filter by.
		public string Collaboration {
			get { return collaboration; }
			set { collaboration = value; }
		}

		/// \brief The person to filter by.
		public Person Person {
			get { return person; }
			set { person = value; }
		}

		/// \brief Whether the filtering is negative or normal.
		public bool IsNegative {
			get { return isNegative; }
			set { isNegative = value; }
		}

		/// \Brief The tag of the tagged value to filter by.
		public string TaggedValueTag {
			get { return taggedValueTag; }
			set { taggedValueTag = value; }
		}

		/// \Brief The value of the tagged value to filter by.
		public string TaggedValueValue {
			get { return taggedValueValue; }
			set { taggedValueValue = value; }
		}

		/// \brief Create a new set of filter conditions.
		/// 
		/// \param name
		/// The name to filter by.
		/// 
		/// \param type
		/// The type to filter by.
		/// 
		/// \param stereotype
		/// The stereotype to filter by.
		/// 
		/// \param collaboration
		/// The collaboration to filter by.
		/// 
		/// \param person
		/// The person to filter by.
		/// 
		/// \param taggedValueTag
		/// The tag of the tagged value to filter by.
		/// 
		/// \param taggedValueValue
		/// The value of the tagged value to filter by.
		public FilterCombination(string name, ElementType type, string stereotype,
								 string collaboration, Person person, string taggedValueTag, string taggedValueValue) {
			this.name = name;
			this.type = type;
			this.stereotype = stereotype;
			this.collaboration = collaboration;
			this.person = person;
			this.taggedValueTag = taggedValueTag;
			this.taggedValueValue = taggedValueValue;
		}

		/// \brief Write the filter conditions to a string.
		/// 
		/// \return
		/// The conditions in user-readable form.
		public override string ToString() {
			// Output order is negation mark, stereotype, name, type, tagged value, then
			// collaboration and person after commas. Example: "! <<entity>> Order (Class) {owner =
			// x}, C=Sales, P=" followed by the person's text.
			StringBuilder sb = new StringBuilder();
			if (isNegative) {
				sb.Append("! ");
			}

			// A null stereotype is skipped, but an empty one still prints "<<>>", unlike name and
			// collaboration, which skip empty strings too.
			if (Stereotype != null) {
				sb.Append("<<");
				sb.Append(stereotype);
				sb.Append(">>");
			}
			
			if (!String.IsNullOrEmpty(name)) {
				// Separators are added only when something is already written, so a combination
				// with no conditions yields an empty string.
				if (sb.Length > 0) sb.Append(" ");
				sb.Append(name);
			}

			if (type != null) {
				if (sb.Length > 0) sb.Append(" ");
				sb.Append("(");
				sb.Append(type.Name);
				sb.Append(")");
			}

			// Printed when either part is set; a missing part appears empty, as in "{ = x}".
			if (taggedValueTag != null || taggedValueValue != null) {
				if (sb.Length > 0) sb.Append(" ");
				sb.Append("{");
				sb.Append(taggedValueTag);
				sb.Append(" = ");
				sb.Append(taggedValueValue);
				sb.Append("}");
			}
			
			if (!String.IsNullOrEmpty(collaboration)) {
				if (sb.Length > 0) sb.Append(", ");
				sb.Append("C=");
				sb.Append(collaboration);
			}

			if (person != null) {
				if (sb.Length > 0) sb.Append(", ");
				sb.Append("P=");
				// Appends the person through its own ToString.
				sb.Append(person);
			}
			return sb.ToString();
		}

	}
}
