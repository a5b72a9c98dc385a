/*
 * Thirteen UML relation kinds with fixed numbers, from 0 for Custom to 12 for Dependency.
 */
using System;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public enum UmlRelationType
	{
		Custom = 0,
		Association = 1,
		UniAssociation = 2,
		BiAssociation = 3,
		Aggregation = 4,
		Composition = 5,
		Generalization = 6,
		Realization = 7,
		Transition = 8,
		Include = 9,
		Extend = 10,
		CommunicationMessage = 11,
		Dependency = 12
	}
}
