using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITimeInterval"/> which corresponds to an XMI element of type UML:TimeInterval.
	/// </summary>
	
	public interface ITimeInterval :
		IInterval
	{
		
		/// <summary>
		/// Max and Min bound the interval with time expressions.
		/// </summary>
		ITimeExpression Max
		{
			get;
			set;
		}
		
		ITimeExpression Min
		{
			get;
			set;
		}
	}
	
}
