/*
 * Describes a command that obtains a local context editor from the application command processor.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.CommandCategories
{
    public interface INonProjectCommand
    {
        ILocalContextEditor GetContextEditor(ApplicationCommandProcessor applicationContext);
    }
}
