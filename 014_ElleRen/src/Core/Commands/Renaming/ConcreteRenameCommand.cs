/*
 * Renames a concrete diagram element as an undoable command. Execute records the current name and
 * applies the new one, undo puts the recorded name back, and redo reapplies the new name.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Renaming;

public class ConcreteRenameCommand:ChangeTrackedCommand,   IRenamingCommand
{
  private string savedName;
  private string newName;
  private  IConcreteDiagramElement element;


  public IConcreteDiagramElement Element =>  element;
  public ConcreteRenameCommand(IConcreteDiagramElement element, string newName)
    : base(element)
  {
    this.element =  element;
    savedName = element.Name;
    this.newName = newName;
  }

  protected override void SpecificExecute()
  {
    // The name is captured again here, not just in the constructor, so undo restores the name the
    // element had when the command actually ran.
    savedName = Element.Name;
    Element.Name = newName;
  }

  protected override void SpecificUndo()
  {
    Element.Name = savedName;
  }

  protected override void SpecificRedo()
  {
    Element.Name = newName;
  }
}
