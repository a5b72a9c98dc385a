/*
 * A closed set of message sorts, kept as shared instances. Each constructor registers its instance
 * in a static list, which Parse searches to turn an XML name back into the matching instance.
 */
using System;
using System.Collections.Generic;
using GarreTix;
using GarreTix.Common.Utils;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class MessageSort
	{
		/// <summary>
		/// This must remain above the instances, because static initializers run in text order and
		/// the constructors add to this list.
		/// </summary>
		private static List<MessageSort> items = new List<MessageSort>();
		
		public static readonly MessageSort AsynchCall = new MessageSort("asynchCall");
		public static readonly MessageSort AsynchSignal = new MessageSort("asynchSignal");
		public static readonly MessageSort DeleteMessage = new MessageSort("deleteMessage");
		public static readonly MessageSort CreateMessage = new MessageSort("createMessage");
		public static readonly MessageSort Reply = new MessageSort("reply");
		public static readonly MessageSort SynchCall = new MessageSort("synchCall");
		
		private string name;
		
		public string Name {
			get { return name; }
		}
		
		public MessageSort (string name)
		{
			items.Add(this);
			this.name = name;
		}

		public static MessageSort Parse(string name)
		{
			if(name == null)
				return null;
			
			name = name.Trim();
			
			foreach(MessageSort ms in items)
			{
				if(ms.name == name)
					return ms;
			}
			return null;
		}
	}
}
