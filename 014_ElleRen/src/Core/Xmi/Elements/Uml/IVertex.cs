using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IVertex"/> which corresponds to an XMI element of type UML:Vertex.
	/// </summary>
	
	public interface IVertex :
		INamedElement
	{
		
		/// <summary>
		/// Region that owns this vertex.
		/// </summary>
		IRegion Container
		{
			get;
			set;
		}
		
		/// <summary>
		/// Incoming and Outgoing list transitions whose Target or Source is this vertex.
		/// </summary>
		List<ITransition> Incoming
		{
			get;
			set;
		}
		
		List<ITransition> Outgoing
		{
			get;
			set;
		}
	}
	
}
