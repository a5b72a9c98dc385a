using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Renaming;

/// <summary>
/// Undoable rename of a model element, from its grids, editors and the search's replace.
/// </summary>
public class RenameModelElementCommand : RenameProjectItemCommand
{
  public IModelElement ModelElement => (IModelElement)Item;

  public RenameModelElementCommand(IModelElement element, string newName)
    : base(element, newName)
  {
  }
}
