/*
 * Declares a nested region entity that can step to its next, previous and sibling regions. It
 * reports whether it is a supported container and sets bounds through SetBoundsWithoutAnyEffects.
 */
using System.Collections.Generic;
using System.Drawing;

using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.Uml;

public interface IConcreteNestedRegion: IConcreteEntity
{
	IConcreteNestedRegion GetNextRegion();
	IConcreteNestedRegion GetPreviousRegion();
	List<IConcreteNestedRegion> GetSiblingRegions();

	bool IsSupportedContainer { get; }
	void SetBoundsWithoutAnyEffects(RectangleF bounds);
}
