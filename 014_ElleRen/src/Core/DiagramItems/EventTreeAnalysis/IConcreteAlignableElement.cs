/*
 * Declares an alignable concrete element with a flag for an alignment in progress and a way to
 * list its related alignable elements.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
    public interface IConcreteAlignableElement : Projecting.IConcreteDiagramElement
    {
        bool IsBeingAligned { get; set; }

        List<IConcreteAlignableElement> GetAllRelatedElements();
    }
}
