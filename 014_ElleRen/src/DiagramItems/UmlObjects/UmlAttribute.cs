using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using ElleRen.Types;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents an Attribute in the UML sense of the word.
	/// </summary>
	[Serializable]
	public class UmlAttribute: IStereotypable
	{
		#region Pole i vlastnosti

		public string Id { get; set; }

		public string Name { get; set; }

		public string Type { get; set; }

		public VisibilityType Visibility { get; set; }

		public string DefaultValue { get; set; }

		private bool isAbstract;
		public bool IsAbstract {
			get { return isAbstract; }
			set { isAbstract = value; }
		}

		private bool isVirtual;
		public bool IsVirtual {
			get { return isVirtual; }
			set { isVirtual = value; }
		}

		private List<string> stereotypes = new List<string>();
		public List<string> Stereotypes {
			get { return stereotypes; }
		}
		#endregion

		#region Konstruktory

		protected UmlAttribute() : base() { }

		/// <summary>
		/// Initializes a new attribute which has the specified name with
		/// a <see cref="VisibilityTypes.Public">Public</see> visibility.
		/// </summary>
		/// <param name="name">The name to assign to the new attribute.</param>
		public UmlAttribute(string name)
			: this()
		{
			this.Name = name;
			this.Visibility = VisibilityTypes.Public;
		}

		/// <summary>
		/// Initializes a new attribute which has the specifid name, type and visibility.
		/// </summary>
		/// <param name="name">The name to assign to the new attribute.</param>
		/// <param name="type">The type to assign to the new attribute.</param>
		/// <param name="visibility">The visibility to assign to the new attribute.</param>
		public UmlAttribute(string name, string type, VisibilityType visibility)
			: this()
		{
			this.Name = name;
			this.Type = type;
			this.Visibility = visibility;
		}

		public UmlAttribute(string name, string type, VisibilityType visibility, string defaultValue)
			: this()
		{
			this.Name = name;
			this.Type = type;
			this.Visibility = visibility;
			this.DefaultValue = defaultValue;
		}

		#endregion

		#region Metode

		public override string ToString()
		{
			return GetAttributeString(true);
		}

		public static UmlAttribute ParseAttribute(string text)
		{
			return ParseAttributeIn(new UmlAttribute(), text);
		}

		/// <summary>
		/// Fills an existing attribute from text such as "+ «id» count : int = 0". Name, type,
		/// default value and stereotypes are always overwritten, even when empty. Visibility
		/// changes only if a symbol was given.
		/// </summary>
		public static UmlAttribute ParseAttributeIn(UmlAttribute attribute, string text)
		{
			// Groups in order: an optional visibility symbol, optional stereotypes in << >> or «
			// », a name up to ':' or '=', an optional type up to '=', and the rest as the default
			// value.
			Regex regex = new Regex(@"\s*(?<Visibility>[+\-~#])?\s*((<<|«)(?<Stereotypes>[^>»]*)(>>|»))?\s*(?<Name>[^:=]*):?(?<Type>[^=]*)?=?\s*(?<DefaultValue>.*)");
			Match match = regex.Match(text);

			string name = match.Groups["Name"].Value.Trim();
			attribute.Name = name;

			string stereotypesListText = match.Groups["Stereotypes"].Value;
			// Stereotypes may be separated by ',' or ';'; empty entries are dropped and each is
			// trimmed.
			string[] stereotypes = stereotypesListText.Split(new string[] { "," , ";" }, StringSplitOptions.RemoveEmptyEntries);
			attribute.Stereotypes.Clear();
			if (stereotypes.Length > 0) {
				foreach (string stereotype in stereotypes) {
					attribute.Stereotypes.Add(stereotype.Trim());
				}
			}

			if (!string.IsNullOrEmpty(match.Groups["Visibility"].Value)) {
				attribute.Visibility = VisibilityType.Parse(match.Groups["Visibility"].Value);
			}

			attribute.Type = match.Groups["Type"].Value.Trim();
			attribute.DefaultValue = match.Groups["DefaultValue"].Value.Trim();

			return attribute;
		}

		/// <summary>
		/// Builds the inverse of ParseAttributeIn. Stereotypes are always joined with ',', and the
		/// type and default parts are skipped when empty.
		/// </summary>
		internal string GetAttributeString(bool withVisibility)
		{
			StringBuilder sb = new StringBuilder();
			if (withVisibility) {
				sb.Append(Visibility.Symbol);
				sb.Append(" ");
			}

			if (stereotypes.Count > 0) {
				sb.Append("«");
				foreach (string stereotype in stereotypes) {
					sb.Append(stereotype);
					sb.Append(",");
				}
				// Removes the comma added after the last stereotype.
				sb.Remove(sb.Length - 1, 1);
				sb.Append("» ");
			}

			sb.Append(Name);
			if (!string.IsNullOrEmpty(Type)) {
				sb.Append(" : ");
				sb.Append(Type);
			}

			if (!string.IsNullOrEmpty(DefaultValue)) {
				sb.Append(" = ");
				sb.Append(DefaultValue);
			}

			return sb.ToString();
		}

		#endregion
	}
}
