/*
 * Declares a SysML annotation node as a versioned, linkable, alias-named model element with
 * stereotypes and a settable Body string.
 */
using GarreTix.Common.TextRendering;

using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface ISysMLAnnotationNode: IModelElement, ILinkableObject, IModelVersionable, INameAliasedItem, IStereotypableElement
{
	#region Public Properties

	string Body { get; set; }

	#endregion Public Properties
}
