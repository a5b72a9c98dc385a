using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Sets the text of a text element of a shape; the text it had is read when the command runs, and
/// undo puts it back.
/// </summary>
public class SetTextCommand(ITextElement element, string text) : Command(element) {
    private string oldText;

    public override GarreTix.Common.Commands.Command Execute() {
        oldText = element.Text;
        element.Text = text;
        return this;
    }

    public override void Undo() {
        element.Text = oldText;
    }

    public override void Redo() {
        element.Text = text;
    }
}
