/*
 * Declares an identifiable, change-trackable element with an editable list of port fields.
 * AllPorts is a second list beside Ports, and implementers decide what it holds.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithPorts : IChangeTrackable, IIdentifiableProjectItem
    {
        IList<PortField> Ports { get; }

        IList<PortField> AllPorts { get; }

        void RemovePort(PortField port);
        
        bool InsertPort(int index, PortField port);

        int GetIndexOf(PortField port);

        void ClearPorts();

        void AddPort(PortField port);
    }
}
