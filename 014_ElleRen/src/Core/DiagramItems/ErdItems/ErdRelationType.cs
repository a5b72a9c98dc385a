/*
 * Kinds of ERD relation: custom, association or identifying. The enum is marked Serializable.
 */
using System;

namespace ElleRen.Core.DiagramItems.Erd
{
	[Serializable]
	public enum ErdRelationType
	{
		Custom,
		Association,
		Identifying
	}
}
