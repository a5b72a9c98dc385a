/*
 * Sequence number display: a nullable setting plus a bool reading.
 */
namespace ElleRen.Core.DiagramItems;

public interface IElementWithSequenceNumber
{
    bool? ShowSequenceNumber { get; set; }

    bool IsSequenceNumberDisplayed { get; }
}
