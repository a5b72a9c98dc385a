namespace GarreTix.Controls.FormattedTextBox
{
    /// <summary>
    /// Marks a command that edits the text of a text editor (the formatted text box's commands).
    /// </summary>
    public interface ITextEditorCommand
    {
    }
}
