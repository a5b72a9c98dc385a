/*
 * Tool parameters carrying a SysML frame kind, set at construction and still settable afterwards.
 */
using ElleRen.Core.Diagrams.UmlDiagrams;

namespace ElleRen.Core.Diagramming.Tools.SysML;

public class SysMLFrameToolParameters : ToolParameters
{
	public SysMLFrameType Type { get; set; }

	public SysMLFrameToolParameters(SysMLFrameType type)
	{
		Type = type;
	}
}
