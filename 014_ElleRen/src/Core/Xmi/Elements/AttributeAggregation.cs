/*
 * A fixed set of aggregation kinds, kept as shared instances. Each constructor registers its
 * instance in a static list, so Parse can map a name read from XML back to that same instance.
 */
using System;
using System.Collections.Generic;
using GarreTix;
using GarreTix.Common.Utils;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	/// <summary>
	/// Used for AggregationKind
	/// </summary>
	public class AttributeAggregation
	{
		/// <summary>
		/// This must stay declared above the three instances, because static initializers run in
		/// text order and each constructor adds to this list.
		/// </summary>
		private static List<AttributeAggregation> items = new List<AttributeAggregation>();
		
		public static readonly AttributeAggregation Composite = new AttributeAggregation("composite");
		public static readonly AttributeAggregation Shared = new AttributeAggregation("shared");
		public static readonly AttributeAggregation None = new AttributeAggregation("none");
		
		private string name;
		
		public string Name {
			get { return name; }
		}
		
		public AttributeAggregation(string name)
		{
			items.Add(this);
			this.name = name;
		}
		
		/// <summary>
		/// Trims the name, then matches case-sensitively, and the first registered match wins. For
		/// example, " none " gives None, while "None" or an unknown name gives null.
		/// </summary>
		public static AttributeAggregation Parse(string name)
		{
			if(name == null)
				return null;
			
			name = name.Trim();
			
			foreach(AttributeAggregation aa in items)
			{
				if(aa.name == name)
					return aa;
			}
			return null;
		}
	}
}
