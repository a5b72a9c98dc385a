/*
 * Lists three inheritance kinds: Inherit, the zero default, Implement and Mixin.
 */
namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

public enum InheritanceType 
{
	Inherit,
	Implement,
	Mixin
}
