/*
 * Sets one transparency value on a list of graphic elements as an undoable command; Execute
 * records each element's prior value, Undo restores it, and Redo reapplies the new value.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

public class SetTransparencyCommand(Graphic shape, List<GraphicElement> elements, int value) : Command(shape) {
    private readonly int newValue = value;
    /// <summary>
    /// Copied so later changes to the caller's list don't change which elements are undone.
    /// </summary>
    private readonly List<GraphicElement> elements = [..elements];
    private Dictionary<GraphicElement, int> savedValues = [];

    public override GarreTix.Common.Commands.Command Execute() {
        foreach (var element in elements) {
            // The value is saved before it is overwritten, so Undo can restore it.
            savedValues.Add(element, element.Transparency);
            element.Transparency = newValue;
        }
        return this;
    }

    public override void Undo() {
        foreach (var element in elements) element.Transparency = savedValues[element];
    }

    public override void Redo() {
        foreach (var element in elements) element.Transparency = newValue;
    }

    public SetTransparencyCommand GetReplaceCommand(SetTransparencyCommand newCommand) {
        // The merged command takes the newer value but reuses this command's saved values, so a
        // single Undo returns to the state before the first command.
        return new SetTransparencyCommand((Graphic)newCommand.Parameter!, newCommand.elements, newCommand.newValue) { savedValues = savedValues };
    }

    public bool CanReplace(GarreTix.Common.Commands.Command command) {
        // Parameter and elements are compared by reference, and the elements must match in the
        // same order.
        if (command is SetTransparencyCommand subcommand && (object)subcommand.Parameter == (object)Parameter && subcommand.elements.Count == elements.Count) {
            for (var i = 0; i < elements.Count; i++) {
                if ((object)elements[i] != (object)subcommand.elements[i]) return false;
            }
            return true;
        }
        return false;
    }
}
