using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Renaming;

/// <summary>
/// Undoable rename of an item of the project tree (a folder, a diagram, a model element); undo
/// restores the name read at execute time. An item whose changes are tracked is marked changed.
/// </summary>
public class RenameProjectItemCommand : Command, IRenamingCommand, IProjectTreeChangeCommand
{
  private string savedName;
  private readonly string newName;
  private readonly IIdentifiableProjectItem item;

  public IIdentifiableProjectItem Item => item;

  public RenameProjectItemCommand(IIdentifiableProjectItem item, string newName)
    : base(item)
  {
    this.item = item;
    savedName = item.Name;
    this.newName = newName;
  }

  public override Command Execute()
  {
    savedName = item.Name;
    SetName(newName);
    return this;
  }

  public override void Undo()
  {
    SetName(savedName);
  }

  public override void Redo()
  {
    SetName(newName);
  }

  private void SetName(string name)
  {
    item.Name = name;
    (item as IChangeTrackable)?.MarkAsChanged();
  }
}
