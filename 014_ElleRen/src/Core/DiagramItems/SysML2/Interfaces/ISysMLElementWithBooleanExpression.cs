/*
 * Declares a SysML model element with linking, versioning, aliases and stereotypes whose condition
 * is held as a settable BooleanExpression string.
 */
using GarreTix.Common.TextRendering;

using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface ISysMLElementWithBooleanExpression: IModelElement, ILinkableObject, IModelVersionable, INameAliasedItem, IStereotypableElement
{
	#region Public Properties

	string BooleanExpression { get; set; }

	#endregion Public Properties
}
