/*
 * Horizontal or vertical orientation of a fork/join element, marked Serializable.
 */
using System;
using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.Uml;

[Serializable]
public enum ForkJoinOrientation
{
	[Description("Horizontal")]
	Horizontal,

	[Description("Vertical")]
	Vertical
}
