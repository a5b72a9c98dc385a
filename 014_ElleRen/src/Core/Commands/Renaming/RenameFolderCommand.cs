/*
 * Renames a folder as an undoable command. It keeps the folder's prior name so that undo and redo
 * can switch the folder between that name and the requested one.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Renaming;

public class RenameFolderCommand:ChangeTrackedCommand ,IRenamingCommand
{
  private string savedName;
  private string newName;
  Folder folder;


  public Folder Folder=> folder;

  public RenameFolderCommand(Folder folder, string newName)
    : base(folder)
  {
    this.folder = folder;
    this.savedName = folder.Name;
    this.newName = newName;
  }

  protected override void SpecificExecute()
  {
    savedName = Folder.Name;
    Folder.Name = newName;
  }

  protected override void SpecificUndo()
  {
    Folder.Name = savedName;
  }

  protected override void SpecificRedo()
  {
    // Redo leaves savedName as the last execute captured it, so repeated undo and redo alternate
    // between the same two names.
    Folder.Name = newName;
  }
}
