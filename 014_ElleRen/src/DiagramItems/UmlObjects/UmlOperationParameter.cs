/*
 * Stores an operation parameter's name, optional type and in/out kind, and converts between a
 * parameter list and its comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlOperationParameter
	{
		#region Properties
		private string name;
		public string Name
		{
			get { return name; }
			private set { name = value; }
		}
		
		private string type;
		public string Type
		{
			get { return type; }
			private set { type = value; }
		}
		
		private UmlParameterInOutType inOutType;
		public UmlParameterInOutType InOutType
		{
			get { return inOutType; }
			set { inOutType = value; }
		}
		#endregion
		
		public UmlOperationParameter(string name)
		{
			this.name = name;
		}
		
		public UmlOperationParameter(string name, string type)
		{
			this.name = name;
			this.type = type;
		}
		
		/// <summary>
		/// Each parameter adds "name : type", or just "name" when the type is empty, and then ", ".
		/// The last separator is cut off, so [a:int, b] gives "a : int, b", and an empty list gives
		/// an empty string.
		/// </summary>
		public static string GetParametersString(List<UmlOperationParameter> parameters)
		{
			StringBuilder sb = new StringBuilder();
			foreach(UmlOperationParameter p in parameters)
			{
				sb.Append(p.Name);
				if(!string.IsNullOrEmpty(p.type))
				{
					sb.Append(" : ");
					sb.Append(p.Type);
				}
				sb.Append(", ");
			}
			if(sb.Length >= 2)
				sb.Remove(sb.Length - 2, 2);
			return sb.ToString();
		}
		
		/// <summary>
		/// Splits on commas, skipping empty pieces, and then splits each piece on ':'. A piece with
		/// exactly two parts gets a type; any other piece keeps only its first part as the name.
		/// Nothing is trimmed, so "a:int, b" yields names "a" and " b" with types "int" and "".
		/// </summary>
		public static List<UmlOperationParameter> ParseParameters(string parameters)
		{
			List<UmlOperationParameter> list = new List<UmlOperationParameter>();
			if(!string.IsNullOrEmpty(parameters))
			{
				string[] stringParameteres = parameters.Split(new string[]{","}, StringSplitOptions.RemoveEmptyEntries);
				foreach(string stringParameter in stringParameteres)
				{
					string[] info = stringParameter.Split(':');
					string propName = "";
					if(info.Length >= 1)
					{
						propName = info[0];
					}
					string propType = "";
					if(info.Length == 2)
					{
						propType = info[1];
					}
					UmlOperationParameter parameter = new UmlOperationParameter(propName, propType);
					list.Add(parameter);
				}
			}
			return list;
		}
	}
}
