/*
 * Declares an event parent with a Uid and a connector to its sub-events. It does not inherit
 * IEventParent, and it adds a concrete connector and bounds.
 */
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Ssadm {
    public interface IConcreteEventParent {
        string Uid { get; }

        ConcreteConnector ConcreteConnectorToSubEvents { get; set; }

        Connector ConnectorToSubEvents { get; set; }

        RectangleF Bounds { get; set; }
    }
}
