/*
 * A closed list of connection point kinds, looked up by name through a registry that the
 * constructor fills.
 */
using System;
using System.Collections.Generic;
using GarreTix;
using GarreTix.Common.Utils;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class ConnectionPointKind
	{
		/// <summary>
		/// Declared before the instances so that the list exists when their constructors add to it.
		/// </summary>
		private static List<ConnectionPointKind> items = new List<ConnectionPointKind>();

		public static readonly ConnectionPointKind ExitPoint = new ConnectionPointKind("exitPoint");
		public static readonly ConnectionPointKind EntryPoint = new ConnectionPointKind("entryPoint");
		
		private string name;
		
		public string Name { 
			get { return name; }
		}
		
		public ConnectionPointKind(string name)
		{
			items.Add(this);
			this.name = name;
		}
		
		/// <summary>
		/// Trims, then compares case-sensitively: " exitPoint " gives ExitPoint, while "ExitPoint"
		/// or null gives null.
		/// </summary>
		public static ConnectionPointKind Parse(string name)
		{
			if(name == null)
				return null;
			
			name = name.Trim();
			
			foreach(ConnectionPointKind item in items)
			{
				if(item.name == name)
					return item;
			}
			return null;
		}
	}
}
