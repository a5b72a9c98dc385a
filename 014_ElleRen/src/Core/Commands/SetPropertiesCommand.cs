using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the properties that a properties editor gave (Values, keyed by property name or dotted
    /// path) on an element, a property or a usage, and runs the editor's extra commands; undo
    /// gives the old values back.
    /// </summary>
    public class SetPropertiesCommand : SetFieldPropertiesCommand
    {
        public SetPropertiesCommand(object element, PropertiesEditorResult editorResult)
            : base(element, element as IChangeTrackable, editorResult)
        {
        }
    }
}
