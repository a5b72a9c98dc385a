/*
 * Declares the command kinds and the prototype contract for commands, in which GetNewInstance
 * yields a fresh Command and Execute runs one and returns a Command.
 */
namespace ElleRen.Commands {
    /// <summary>
    /// Command Types
    /// </summary>
    public enum CommandType {
        /// <summary>
        /// Values count up from zero in declaration order, so inserting a member renumbers every
        /// later one.
        /// </summary>
        AutoSize = 0,
        AutoArrange,
        AlignLeft,
        AlignRight,
        AlignTop,
        AlignBottom,
        AlignHorizontalCenter,
        AlignVerticalCenter,
        AlignToGrid,
        MakeSameWidth,
        MakeSameHeight,
        MakeSameBoth,
        BringToFront,
        BringToBack,
        ForwardOne,
        BackOne,
        SetDocumentation
    }

    /// <summary>
    /// Command Prototype Interface
    /// </summary>
    public interface ICommandPrototype {
        // Methods
        Command GetNewInstance();
        Command Execute();
    }
}
