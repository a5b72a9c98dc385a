/*
 * Port display: nullable setting, bool reading, and visibility sign reading.
 */
namespace ElleRen.Core.DiagramItems;

public interface IConcreteElementWithPorts
{
    bool? ShowPorts { get; set; }

    bool ArePortsDisplayed { get; }

    bool IsVisibilitySignDisplayed { get; }
}
