/*
 * Groups commands under one name so that they run, undo and redo as a unit. The list is stored as
 * the command parameter, and null entries are skipped in every pass.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Commands
{
    public class CombinedCommand : Command, CommandCategories.IProjectTreeChangeCommand
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Returns the stored list itself, so changes made to it alter what the later passes run.
        /// </summary>
        public List<Command> Commands
        {
            get { return (List<Command>)Parameter; }
        }

        /// <summary>
        /// ToList stores a new list, so later changes to the caller's list have no effect here.
        /// </summary>
        public CombinedCommand(string name, IList<Command> commands)
            : base(commands.ToList())
        {
            this.name = name;
        }

        public CombinedCommand(string name, params Command[] commands)
            : base(commands.ToList())
        {
            this.name = name;
        }

        /// <summary>
        /// Runs the commands in list order, ignores the commands each one returns, and returns this
        /// combined command.
        /// </summary>
        public override Command Execute()
        {
            foreach (var cmd in Commands)
                if (cmd != null)
                    cmd.Execute();

            return this;
        }

        public override void Undo()
        {
            // Undoes the commands in reverse order, so that each one is undone after the commands
            // that ran later.
            for (int i = Commands.Count - 1; i >= 0; i--)
                if (Commands[i] != null)
                    Commands[i].Undo();
        }

        public override void Redo()
        {
            foreach (var cmd in Commands)
                if (cmd != null)
                    cmd.Redo();
        }

        public override string ToString()
        {
            // Returns null when the command was given a null name.
            return name;
        }
    }
}
