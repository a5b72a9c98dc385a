using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITransition"/> which corresponds to an XMI element of type UML:Transition.
	/// </summary>
	
	public interface ITransition :
		INamespace,
		IRedefinableElement
	{
		
		/// <summary>
		/// Region that owns this transition.
		/// </summary>
		IRegion Container
		{
			get;
			set;
		}
		
		/// <summary>
		/// Behavior run when the transition fires; may be absent.
		/// </summary>
		IBehavior Effect
		{
			get;
			set;
		}
		
		/// <summary>
		/// Constraint that must hold for the transition to fire.
		/// </summary>
		IConstraint Guard
		{
			get;
			set;
		}
		
		/// <summary>
		/// Kind decides whether the transition is external, internal or local.
		/// </summary>
		TransitionKind Kind
		{
			get;
			set;
		}
		
		ITransition RedefinedTransition
		{
			get;
			set;
		}
		
		IClassifier RedefinitionContext
		{
			get;
			set;
		}
		
		/// <summary>
		/// Source and Target must be vertices; the reverse side is Outgoing and Incoming on
		/// IVertex.
		/// </summary>
		IVertex Source
		{
			get;
			set;
		}
		
		IVertex Target
		{
			get;
			set;
		}
		
		/// <summary>
		/// Any trigger in the list can fire the transition; an empty list means none.
		/// </summary>
		List<ITrigger> Trigger
		{
			get;
			set;
		}
	}
	
}
