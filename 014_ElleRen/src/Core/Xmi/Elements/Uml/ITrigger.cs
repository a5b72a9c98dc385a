using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITrigger"/> which corresponds to an XMI element of type UML:Trigger.
	/// </summary>
	
	public interface ITrigger :
		INamedElement
	{
		
		/// <summary>
		/// Event that causes the trigger.
		/// </summary>
		IEvent Event
		{
			get;
			set;
		}
		
		/// <summary>
		/// Ports on which the event must arrive; empty means any port.
		/// </summary>
		List<IPort> Port
		{
			get;
			set;
		}
	}
	
}
