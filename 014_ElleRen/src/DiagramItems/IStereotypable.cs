/*
 * Exposes an item's stereotype names as a list whose contents callers can change.
 */
using System.Collections.Generic;

namespace ElleRen.DiagramItems
{
	public interface IStereotypable
	{
		List<string> Stereotypes { get; }
	}
}
