/*
 * Names three paragraph kinds: LoremIpsum, SchematicWaves and SchematicLines, numbered 0 to 2.
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum ParagraphType
{
	LoremIpsum,
	SchematicWaves,
	SchematicLines
}
