/*
 * Editor contract with an optional associated processor and an optional parent editor.
 */
namespace GarreTix.Common.Commands
{
    public interface IContextEditor
    {
        IApplicationCommandProcessor? AssociatedProcessor { get; set; }
        IContextEditor? ParentEditor { get; }
    }
}
