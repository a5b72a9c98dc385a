using System.Collections.Generic;

namespace GarreTix.Common.Commands
{
    /// <summary>
    /// A command modification is a specialized group option that has modifier options
    /// that can be applied to input rules in certain cases.
    /// For example, before adding a connector,
    /// the user may want to use a different domain, use a different routing algorithm, etc.
    /// The Command Modification provides the structure to allow for decomposed commands or
    /// rerouted commands
    /// </summary>
    public class CommandModifications
    {
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// These are the commands that are decomposed or a rerouted version of the command being imported.
        /// For example, if you are pasting control points, you may want to get rid of routing control points (A
        /// control point without anything overlapping it).
        /// </summary>
        public List<ModificationCommand> ModificationCommands { get; private set; }

        public CommandModifications(string name, string description)
        {
            this.Name = name;
            this.Description = description;
            // Never null, even when no commands are given.
            this.ModificationCommands = new List<ModificationCommand>();
        }

        public CommandModifications(string name, string description, List<ModificationCommand> commands) : this(name, description)
        {
            // Copies the given list, so later changes to the caller's list are not seen here; a
            // null list throws.
            this.ModificationCommands = new List<ModificationCommand>(commands);
        }
    }
}
