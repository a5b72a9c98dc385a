/*
 * How an element's name is shown: local or fully qualified, alone or in one of two variants with
 * parents.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public enum NameStyle
{
    Default = 0,
    LocalName,
    FullyQualifiedName,
	LocalNameWithParents,
	FullyQualifiedNameWithParents,
	LocalNameAutoParents,
	FullyQualifiedNameAutoParents
}
