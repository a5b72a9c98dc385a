using System.Collections.Generic;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Sets one value of the given elements of a shape; the values they had are read when the command
/// runs, and undo puts them back. A subclass names the value through GetValue and SetValue.
/// </summary>
public abstract class SetElementsValueCommand<T>(Graphic shape, List<GraphicElement> elements, T value) : Command(shape) {
    /// <summary>
    /// The list is copied, so later changes to the caller's list leave this command unchanged.
    /// </summary>
    private readonly List<GraphicElement> elements = [..elements];
    private readonly Dictionary<GraphicElement, T> savedValues = [];

    protected abstract T GetValue(GraphicElement element);

    protected abstract void SetValue(GraphicElement element, T value);

    public override GarreTix.Common.Commands.Command Execute() {
        savedValues.Clear();
        foreach (var element in elements) {
            savedValues[element] = GetValue(element);
            SetValue(element, value);
        }
        return this;
    }

    public override void Undo() {
        foreach (var (element, saved) in savedValues) SetValue(element, saved);
    }

    public override void Redo() {
        foreach (var element in elements) SetValue(element, value);
    }
}
