using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITimeExpression"/> which corresponds to an XMI element of type UML:TimeExpression.
	/// </summary>
	
	public interface ITimeExpression :
		IValueSpecification
	{
		
		/// <summary>
		/// Expr gives the time value; Observation lists the observations it refers to, possibly
		/// none.
		/// </summary>
		IValueSpecification Expr
		{
			get;
			set;
		}
		
		List<IObservation> Observation
		{
			get;
			set;
		}
	}
	
}
