using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the values of a stereotype instance that a properties editor gave.
    /// </summary>
    public class SetStereotypePropertiesCommand : SetFieldPropertiesCommand
    {
        public SetStereotypePropertiesCommand(StereotypeInstance stereotypeInstance, PropertiesEditorResult editorResult)
            : base(stereotypeInstance, stereotypeInstance as IChangeTrackable, editorResult)
        {
        }
    }
}
