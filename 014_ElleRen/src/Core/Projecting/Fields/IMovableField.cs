/*
 * Element field that supplies commands to move it up or down.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Core.Projecting.Fields;

    public interface IMovableField : IElementField
    {
        Command GetMoveUpCommand();
        Command GetMoveDownCommand();
    }
