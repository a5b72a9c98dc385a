/*
 * Element field that supplies a removal command. The flag controls whether the removal may also
 * delete the item from the project.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Core.Projecting.Fields;

    public interface IRemovableField : IElementField
    {
        Command GetRemoveCommand(bool allowDeleteFromProject);
    }
