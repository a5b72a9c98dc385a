using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IUnmarshallAction"/> which corresponds to an XMI element of type UML:UnmarshallAction.
	/// </summary>
	
	public interface IUnmarshallAction :
		IAction
	{
		
		/// <summary>
		/// Object is the input that gets split into its structural features.
		/// </summary>
		IInputPin Object
		{
			get;
			set;
		}
		
		/// <summary>
		/// One result pin per unmarshalled feature.
		/// </summary>
		List<IOutputPin> Result
		{
			get;
			set;
		}
		
		/// <summary>
		/// Classifier whose features give the result pins.
		/// </summary>
		IClassifier UnmarshallType
		{
			get;
			set;
		}
	}
	
}
