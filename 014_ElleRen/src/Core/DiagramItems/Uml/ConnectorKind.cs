/*
 * Lists UML connector kinds, delegation and assembly, with Description names.
 */
using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.Uml;

public enum ConnectorKind
{
	[Description("Delegation")]
	Delegation,

	[Description("Assembly")]
	Assembly
}
