/*
 * Chooses which size to make equal across items: width, height, or both.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.TextRendering;
using ElleRen.Core.TextRendering.Controls;
using ElleRen.Core.Helpers;

namespace ElleRen.Core.Commands
{
	public enum MakeSameType
	{
		Width,
		Height,
		Both
	}
}
