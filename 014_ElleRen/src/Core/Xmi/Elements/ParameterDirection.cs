/*
 * Named parameter directions kept in a static list and looked up by Parse.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements
{
	public class ParameterDirection
	{
		/// <summary>
		/// Must stay declared above In, Out and Return. Static initializers run in text order and
		/// each constructor adds to this list, so moving it below would leave it null during those
		/// calls.
		/// </summary>
		static List<ParameterDirection> items = new List<ParameterDirection>();

		public static readonly ParameterDirection In = new ParameterDirection("in");
		public static readonly ParameterDirection Out = new ParameterDirection("out");
		public static readonly ParameterDirection Return = new ParameterDirection("return");

		string name;
		public string Name
		{
			get { return name; }
		}

		public ParameterDirection(string name)
		{
			items.Add(this);
			this.name = name;
		}

		public static ParameterDirection Parse(string name)
		{
			if(name == null)
				return null;
			// With the input trimmed, " out " matches Out; the match is case-sensitive, so "Out"
			// gives null.
			name = name.Trim();
			foreach(ParameterDirection pd in items)
				if(pd.name == name)
					return pd;
			return null;
		}
	}
}
