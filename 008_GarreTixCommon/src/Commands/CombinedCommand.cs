using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Common.Commands
{
    /*
     * CODE.GUIDELINE:USAGE
     * USE a CombinedCommand when multiple commands are being executed as one
     *  - When you are required to only have 1 command, CombinedCommand allows you to wrap a series
     *    of commands into 1 and also execute and undo as 1.
     *  - This essentially creates a macro of sorts
     */
    
    public class CombinedCommand : Command
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// The command list is the base Parameter, so replacing Parameter with another type breaks
        /// this cast.
        /// </summary>
        public List<Command> Commands { get { return (List<Command>)Parameter; } }
        /// <summary>
        /// The incoming commands are copied into a new list, so later changes to the caller's
        /// collection do not affect this command.
        /// </summary>
        public CombinedCommand(string name, IList<Command> commands) : base(commands.ToList())
        {
            this.name = name;
        }

        public CombinedCommand(string name, params Command[] commands) : base(commands.ToList())
        {
            this.name = name;
        }
        public override Command Execute()
        {
            foreach (var command in Commands)
            {
                // Null entries are skipped. Execute runs the children in order and returns this
                // command, not the results of the children.
                command?.Execute();
            }
            return this;
        }

        public override void Undo()
        {
            // Undo runs in reverse because later commands may depend on the state that earlier
            // ones produced.
            for (int i = Commands.Count - 1; i >= 0; i--) //Undo in reverse
            {
                Commands[i]?.Undo();
            }
        }

        public override void Redo()
        {
            foreach (var command in Commands)
            {
                command?.Redo();
            }
        }

        public override string ToString()
        {
            // Throws if any entry is null, because GetType is called on every element even though
            // Execute and Undo allow nulls.
            return name + " (" + StringUtils.Truncate(string.Join(", ", Commands.Select(x => x.GetType().Name).ToArray()), 200) + ")";
        }

        public static List<Command> GetAllSubCommands(IEnumerable<Command> commands)
        {
            var list = new List<Command>();
            foreach (var command in commands)
            {
                list.AddRange(GetAllSubCommands(command));
            }

            return list;
        }

        /// <summary>
        /// The result includes the command itself, followed by a depth-first walk of every nested
        /// CombinedCommand.
        /// </summary>
        public static List<Command> GetAllSubCommands(Command command)
        {
            var list = new List<Command>();

            list.Add(command);
            if (command is CombinedCommand combinedCommand)
            {
                foreach (var subCommand in combinedCommand.Commands)
                {
                    list.AddRange(GetAllSubCommands(subCommand));
                }
            }

            return list;
        }

        /// <summary>
        /// Will iterate through the list of items and create a command for each item then combine
        /// it in a CombinedCommand. Useful for delete and move commands that are multiple
        /// </summary>
        /// <typeparam name="T">The type to modify</typeparam>
        /// <param name="commandName">The name of the command, see static CommandNames</param>
        /// <param name="getCommandFunc">The lambda that will get a single command from T</param>
        /// <param name="items">The enumerable of items to modify</param>
        /// <returns>CombinedCommand is more than one item, single command if one item, null if no items</returns>
        public static Command? Create<T>(string commandName, Func<T, Command?> getCommandFunc, IEnumerable<T>? items)
        {
            if (items == null)
            {
                return null;
            }
            // The input is turned into a list once, so a lazy sequence is never enumerated twice.
            var enumerable = items as IList<T> ?? items.ToList();
            if (enumerable.Count > 0)
            {
                if (enumerable.Count == 1)
                {
                    // Single returns the lone item directly without wrapping it. The result may be
                    // null if getCommandFunc returns null.
                    return getCommandFunc(enumerable.Single());
                }

                var list = new List<Command>(enumerable.Count);
                foreach (var location in enumerable)
                {
                    var command = getCommandFunc(location);
                    if (command != null)
                    {
                        list.Add(command);
                    }
                }

                // If every item produced null, null is returned rather than an empty combined
                // command.
                if (list.Count == 0)
                {
                    return null;
                }
                return new CombinedCommand(commandName, list);
            }
            return null;
        }

        public static Command? Create(string commandName, params Command?[] commands)
        {
            // Nulls are removed first. A single survivor is returned as it is, so callers get a
            // CombinedCommand only when there are at least two commands.
            var list = commands.Where(x => x != null).ToList();
            if (list.Count == 0)
            {
                return null;
            }
            if (list.Count == 1)
            {
                return list[0];
            }
            return new CombinedCommand(commandName, list);
        }

        /// <summary>
        /// Checks only the top-level commands; nested CombinedCommand children are not searched.
        /// </summary>
        public bool Has<T>()
        {
            return Commands.Any(x => x is T);
        }
    }
}
