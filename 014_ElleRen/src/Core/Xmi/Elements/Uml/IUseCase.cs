using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IUseCase"/> which corresponds to an XMI element of type UML:UseCase.
	/// </summary>
	
	public interface IUseCase :
		IBehavioredClassifier
	{
		
		/// <summary>
		/// Relationships from this use case to the use cases it extends.
		/// </summary>
		List<IExtend> Extend
		{
			get;
			set;
		}
		
		/// <summary>
		/// Points at which other use cases may extend this one.
		/// </summary>
		List<IExtensionPoint> ExtensionPoint
		{
			get;
			set;
		}
		
		List<IInclude> Include
		{
			get;
			set;
		}
		
		/// <summary>
		/// Classifiers to which this use case applies.
		/// </summary>
		List<IClassifier> Subject
		{
			get;
			set;
		}
	}
	
}
