/*
 * Names three caption kinds: custom text, schematic waves or schematic lines.
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum UICaptionType
{
	CustomText,
	SchematicWaves,
	SchematicLines
}
