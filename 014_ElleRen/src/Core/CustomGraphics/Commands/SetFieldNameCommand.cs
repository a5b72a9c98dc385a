using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Sets the field name of the field elements among the given elements of a shape; undo puts back
/// the names they had.
/// </summary>
public class SetFieldNameCommand(Graphic shape, List<GraphicElement> elements, string fieldName) : Command(shape) {
    private readonly List<FieldElement> fields = elements.OfType<FieldElement>().ToList();
    private List<string> oldNames;

    public override GarreTix.Common.Commands.Command Execute() {
        oldNames = fields.Select(x => x.FieldName).ToList();
        Redo();
        return this;
    }

    public override void Undo() {
        for (int i = 0; i < fields.Count; i++)
            fields[i].FieldName = oldNames[i];
    }

    public override void Redo() {
        foreach (FieldElement field in fields)
            field.FieldName = fieldName;
    }
}
