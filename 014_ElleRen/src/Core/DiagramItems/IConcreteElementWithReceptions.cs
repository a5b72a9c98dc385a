/*
 * Reception display: nullable setting, bool reading, and visibility sign reading.
 */
namespace ElleRen.Core.DiagramItems;

public interface IConcreteElementWithReceptions
{
    bool? ShowReceptions { get; set; }

    bool AreReceptionsDisplayed { get; }

    bool IsVisibilitySignDisplayed { get; }
}
