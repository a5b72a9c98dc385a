/*
 * Sets a UIParagraph's ParagraphType undoably, storing the requested type at construction and the
 * replaced type on execute.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetParagraphTypeCommand : ChangeTrackedCommand
{
    private UIParagraph paragraph;
    private ParagraphType oldType;
    private ParagraphType newType;
    public UIParagraph Paragraph => paragraph;

    public SetParagraphTypeCommand(UIParagraph paragraph, ParagraphType type) : base(paragraph)
    {
        this.paragraph = paragraph;
        newType = type;
    }

    protected override void SpecificExecute()
    {
        oldType = Paragraph.ParagraphType;
        Paragraph.ParagraphType = newType;
    }

    protected override void SpecificUndo()
    {
        Paragraph.ParagraphType = oldType;
    }

    protected override void SpecificRedo()
    {
        // Redo does not refresh oldType, so an undo after a redo still returns to the type
        // captured by the first execute.
        Paragraph.ParagraphType = newType;
    }
}
