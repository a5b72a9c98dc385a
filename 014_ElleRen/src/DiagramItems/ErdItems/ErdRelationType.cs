/*
 * Kinds of ERD relation with fixed numbers: custom, association, identifying.
 */
using System;

namespace ElleRen.DiagramItems.ErdItems
{
	[Serializable]
	public enum ErdRelationType
	{
		Custom = 0,
		Association = 1,
		Identifying = 2
	}
}
