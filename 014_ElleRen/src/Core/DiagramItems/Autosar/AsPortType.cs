/*
 * Port kinds for the Autosar items; Unspecified comes first, so it is the zero value that an
 * uninitialized AsPortType field takes.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Typing;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Diagrams.DropActions;
using ElleRen.Synchro.Synchronization;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting.Items;
using ElleRen.Core.Diagrams;

namespace ElleRen.Core.DiagramItems.Autosar
{
    public enum AsPortType
    {
        Unspecified,
        Required,
        Provided
    }
}
