/*
 * Sequence message kinds: call, return, send, create and destroy.
 */
using System;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public enum UmlSequenceActionType
	{
		Call = 0, Return = 1, Send = 2, Create = 3, Destroy = 4
	}
}
