/*
 * Base contract for SysML v2 elements, covering model, linking, versioning, alias and stereotype
 * support. It adds methods returning the element's definition text, whose level parameter defaults
 * to 0, and its definition name.
 */
using GarreTix.Common.TextRendering;

using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface ISysMLElement: IModelElement, ILinkableObject, IModelVersionable, INameAliasedItem, IStereotypableElement
{
	#region Public Methods

	string GetSysMLDefinitionText(int level = 0);

	string GetSysMLElementTextDefinitionName();

	#endregion Public Methods
}
