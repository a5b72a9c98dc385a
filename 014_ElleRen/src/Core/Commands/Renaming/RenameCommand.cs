using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Renaming;

/// <summary>
/// Gives a named item (a field, a row of a table editor, a level ...) another name; the tracked
/// element, when there is one, is marked as changed.
/// </summary>
public class RenameCommand : ChangeTrackedCommand, IRenamingCommand
{
  private readonly INamedItem item;
  private readonly string newName;
  private string oldName;

  public INamedItem Item => item;

  public RenameCommand(INamedItem item, IChangeTrackable trackedElement, string newName)
    : base(trackedElement)
  {
    this.item = item;
    this.newName = newName;
  }

  public RenameCommand(INamedItem item, string newName)
    : this(item, item as IChangeTrackable, newName)
  {
  }

  protected override void SpecificExecute()
  {
    oldName = item.Name;
    item.Name = newName;
  }

  protected override void SpecificUndo()
  {
    item.Name = oldName;
  }

  protected override void SpecificRedo()
  {
    item.Name = newName;
  }
}
