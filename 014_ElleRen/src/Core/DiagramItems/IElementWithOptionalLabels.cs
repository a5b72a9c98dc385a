/*
 * Label display: a nullable setting with a bool reading.
 */
namespace ElleRen.Core.DiagramItems;

public interface IElementWithOptionalLabels
{
    bool? ShowLabels { get; set; }

    bool AreLabelsDisplayed { get; }
}
