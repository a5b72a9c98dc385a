/*
 * State of a mapping: unresolved (the zero default), mapped or ignored.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Mapping;

public enum MappingStatus
{
    Unresolved = 0,
    Mapped,
    Ignored
}
