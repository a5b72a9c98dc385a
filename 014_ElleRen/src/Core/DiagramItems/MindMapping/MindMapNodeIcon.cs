/*
 * An empty serializable type with only a parameterless constructor.
 */
using System;

namespace ElleRen.Core.DiagramItems.MindMapping
{
	[Serializable]
	public class MindMapNodeIcon
	{

		#region Constructors

		public MindMapNodeIcon()
		{

		}

		#endregion Constructors
	}
}
