/*
 * Named element in the Uml.Interfaces namespace that declares its visibility again.
 */
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
    public interface IUmlPackageableElement : IUmlNamedElement
    {
        /// <summary>
        /// The new modifier hides the inherited Visibility, so an implementer may supply two
        /// separate members.
        /// </summary>
        new VisibilityType Visibility { get; set; }
    }
}
