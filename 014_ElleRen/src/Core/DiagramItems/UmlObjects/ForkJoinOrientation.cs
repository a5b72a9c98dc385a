/*
 * Serializable enum with two orientations, Horizontal and Vertical, for fork/join items.
 */
using System;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public enum ForkJoinOrientation
    {
        Horizontal,
        Vertical
    }
}
