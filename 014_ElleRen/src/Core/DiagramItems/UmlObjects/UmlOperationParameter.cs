using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents a operation parameter.
	/// </summary>
	[Serializable]
	public class UmlOperationParameter : IDocumentable
	{
		/// <summary>
		/// Type starts as Void and the setter never stores null, so null checks against Type are
		/// not needed.
		/// </summary>
		UmlType type = UmlType.Void;
		string id;
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		string name;
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return name; }
			// The name can only be set by a constructor, so renaming a parameter means replacing
			// the object.
			private set { name = value; }
		}
		private FormattedText documentation;
		/// <summary>
		/// Gets or sets the documentation.
		/// </summary>
		/// <value>The documentation.</value>
		public FormattedText Documentation
		{
			get { return documentation; }
			set { documentation = value; }
		}
		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		public UmlType Type
		{
			get { return type; }
			set
			{
				if (type != value)
				{
					type.RemoveIfTemporary(this);
					type = value ?? UmlType.Void;
					type.NotifyReference(this);
				}
			}
		}
		private UmlParameterDirectionType direction;
		/// <summary>
		/// Gets or sets the direction.
		/// </summary>
		/// <value>The direction.</value>
		public UmlParameterDirectionType Direction
		{
			get { return direction; }
			set { direction = value; }
		}
		string defaultValue;
		/// <summary>
		/// Gets or sets the default value.
		/// </summary>
		/// <value>The default value.</value>
		public string DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		public UmlOperationParameter(string name)
		{
			Name = name;
		}
		public UmlOperationParameter(string name, UmlType type)
			: this(name)
		{
			Type = type;
		}
		/// <summary>
		/// This copies only the id, direction, name and type. Documentation and the default value
		/// are not copied, and NotifyReference is not called for the type.
		/// </summary>
		public UmlOperationParameter(UmlOperationParameter parameter)
		{
			this.id = parameter.id;
			this.direction = parameter.direction;
			this.name = parameter.name;
			this.type = parameter.type;
		}

		/// <summary>
		/// "a : int, b" comes from a:int plus a Void-typed b. An empty list gives "".
		/// </summary>
		public static string GetParametersString(System.Collections.Generic.List<UmlOperationParameter> parameters)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (UmlOperationParameter param in parameters)
			{
				sb.Append(param.Name);
				if (param.type != UmlType.Void)
				{
					sb.Append(" : ");
					sb.Append(param.Type.Name);
				}
				sb.Append(", ");
			}
			if (sb.Length >= 2)
			{
				sb.Remove(sb.Length - 2, 2);
			}
			return sb.ToString();
		}
		/// <summary>
		/// Parses the parameters.
		/// </summary>
		/// <param name="project">The project.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns>The parsed parameters.</returns>
		public static System.Collections.Generic.List<UmlOperationParameter> ParseParameters(Project project, string parameters)
		{
			System.Collections.Generic.List<UmlOperationParameter> list = new System.Collections.Generic.List<UmlOperationParameter>();
			if (!string.IsNullOrEmpty(parameters))
			{
				string[] str = parameters.Split(new string[] { ",", ";" }, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (string s in str)
				{
					// "a:b:c" splits into three parts, so it is treated as having no type. Names
					// and types are not trimmed, so spaces go to the type lookup.
					string[] param = s.Split(new char[] { ':' });
					string paramName = "";
					if (param.Length >= 1)
					{
						paramName = param[0];
					}
					string paramType = "";
					if (param.Length == 2)
					{
						paramType = param[1];
					}
					UmlOperationParameter uParam = new UmlOperationParameter(paramName, project.TypeManager.GetTypeByName(paramType, true));
					list.Add(uParam);
				}
			}
			return list;
		}
		/// <summary>
		/// Gets the direction from string.
		/// </summary>
		/// <param name="direction">The direction.</param>
		/// <returns></returns>
		public static UmlParameterDirectionType GetDirectionFromString(string direction)
		{
			if (direction == null)
			{
				return UmlParameterDirectionType.NotSpecified;
			}
			switch (direction.ToLower())
			{
				case "in":
					return UmlParameterDirectionType.In;
				case "out":
					return UmlParameterDirectionType.Out;
				case "return":
					return UmlParameterDirectionType.Return;
				default:
					return UmlParameterDirectionType.NotSpecified;
			}
		}
	}
}
