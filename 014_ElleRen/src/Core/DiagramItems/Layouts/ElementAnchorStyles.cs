/*
 * Flag set of the edges an element anchors to. Flags combine bit by bit, so Top | Left gives 0x05.
 */
using System;

namespace ElleRen.Core.DiagramItems.Layouts
{
    [Flags]
    public enum ElementAnchorStyles
    {
        None    = 0x00,
        Top     = 0x01,
        Bottom  = 0x02,
        Left    = 0x04,
        Right   = 0x08
    }
}
