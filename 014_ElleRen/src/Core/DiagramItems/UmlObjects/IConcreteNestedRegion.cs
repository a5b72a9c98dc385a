/*
 * Declares a concrete, stereotypable entity that can step to its next, previous and sibling
 * regions, say whether it is a supported container, and take new bounds.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Stereotyping;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface IConcreteNestedRegion : IConcreteEntity, IStereotypableElement
    {
        IConcreteNestedRegion GetNextRegion();
        IConcreteNestedRegion GetPreviousRegion();
        List<IConcreteNestedRegion> GetSiblingRegions();
        bool IsSupportedContainer { get; }
        void SetBoundsWithoutAnyEffects(System.Drawing.RectangleF bounds);
    }
}
