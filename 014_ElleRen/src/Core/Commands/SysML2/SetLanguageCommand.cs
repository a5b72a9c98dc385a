/*
 * Defines an undoable command that changes the language string of a textual representation,
 * capturing the previous language on execute so undo can restore it.
 */
namespace ElleRen.Core.Commands.SysML2;

using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;

public class SetLanguageCommand : ChangeTrackedCommand
{
    private readonly SysMLTextualRepresentation textualRepresentation;
    private string oldLanguage;
    private string newLanguage;

    public SysMLTextualRepresentation TextualRepresentation
    {
        get { return textualRepresentation; }
    }

    public SetLanguageCommand(SysMLTextualRepresentation textualRepresentation, string language) : base(textualRepresentation)
    {
        this.textualRepresentation = textualRepresentation;
        newLanguage = language;
    }

    protected override void SpecificExecute()
    {
        // Read at execute time, so undo returns to the language in place just before this command
        // ran.
        oldLanguage = textualRepresentation.Language;
        textualRepresentation.Language = newLanguage;
    }

    protected override void SpecificUndo()
    {
        textualRepresentation.Language = oldLanguage;
    }

    protected override void SpecificRedo()
    {
        // Redo reapplies the language given to the constructor.
        textualRepresentation.Language = newLanguage;
    }
}
