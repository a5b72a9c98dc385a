/*
 * Declares an event parent identified by Uid that holds a connector to its sub-events.
 */
namespace ElleRen.Core.DiagramItems.Ssadm {
    public interface IEventParent {
        string Uid { get; }

        Connector ConnectorToSubEvents { get; set; }
    }
}
