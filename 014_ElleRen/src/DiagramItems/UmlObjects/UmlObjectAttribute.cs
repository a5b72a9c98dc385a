/*
 * Holds a settable name and value pair for an object attribute.
 */
using System;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlObjectAttribute
	{
		#region Properties
		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		
		private string value;
		public string Value
		{
			get { return this.value; }
			set { this.value = value; }
		}
		#endregion
		
		public UmlObjectAttribute()
		{}
		
		public UmlObjectAttribute(string name, string value)
		{
			this.name = name;
			this.value = value;
		}
		
		/// <summary>
		/// Name "count" and value "3" give "count = 3"; a null part is joined as empty text.
		/// </summary>
		public override string ToString()
		{
			return Name + " = " + Value;
		}
	}
}
