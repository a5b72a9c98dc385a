using System.Collections.Generic;

namespace GarreTix.Common.Commands
{
    /// <summary>
    /// This is the command stack. The purpose of the command stack is to undo and redo commands
    /// that are stored in a linked list of commands.
    /// </summary>
    public class CommandStack
    {
        public delegate void ExecutedEventHandler(object sender, CommandEventArgs e);

        //the number of times an execute, redo, or undo is called
        private long version;

        /// <summary>
        /// The number of commands this command stack can hold. (Standard FIFO queue of commands)
        /// </summary>
        private int capacity = 500;

        /// <summary>
        /// The first node is the most recent command for both lists.
        /// </summary>
        private LinkedList<Command> undoStack = new LinkedList<Command>();
        private LinkedList<Command> redoStack = new LinkedList<Command>();

        /// <summary>
        /// Gets the version - the number of times Execute, Undo, or Redo is called.
        /// The version contains the information we need to see if the commands have changed.
        /// </summary>
        public long Version
        {
            get { return version; }
        }

        public int Capacity
        {
            get { return capacity; }
            // Not validated; a negative or zero value still lets one command be trimmed per add.
            set { capacity = value; }
        }

        public event ExecutedEventHandler Executed;
        public event ExecutedEventHandler CommandAdded;
        public event ExecutedEventHandler Undone;
        public event ExecutedEventHandler Redone;

        /// <summary>
        /// Override the event OnExecute method so that you can deal with exceptions from within the
        /// outer most class.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnExecuted(CommandEventArgs e)
        {
            if (Executed != null)
            {
                Executed(this, e);
            }
        }

        /// <summary>
        /// Override the event OnCommandAdded event method, so that you can deal with exceptions from within the
        /// outer most class.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCommandAdded(CommandEventArgs e)
        {
            if (CommandAdded != null)
            {
                CommandAdded(this, e);
            }
        }

        /// <summary>
        /// Override the event OnUndone event method so that you can deal with exceptions from within the
        /// outer most class.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnUndone(CommandEventArgs e)
        {
            if (Undone != null)
            {
                Undone(this, e);
            }
        }

        /// <summary>
        /// Override the event OnRedone event method so that you can deal with exceptions from within the
        /// outer most class.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnRedone(CommandEventArgs e)
        {
            if (Redone != null)
            {
                Redone(this, e);
            }
        }

        /// <summary>
        /// Sometimes we want to set the command stack to read only, so that commands can't be executed,
        /// but this allows us to do undones and redones.
        /// </summary>
        private bool readOnly;

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// Keeps track of whether the command stack has gotten new commands since a save.
        /// </summary>
        private bool wasChanged;

        public bool WasChanged
        {
            get { return wasChanged; }
            // Set by Execute, Undo and Redo but never cleared here; the saving code resets it.
            set { wasChanged = value; }
        }

        public LinkedList<Command> UndoStack
        {
            get { return undoStack; }
            private set { undoStack = value; }
        }

        public LinkedList<Command> RedoStack
        {
            get { return redoStack; }
            private set { redoStack = value; }
        }

        public CommandStack()
        {
        }

        /// <summary>
        /// Undoes the last command, moves it to the redo stack and passes it to the OnUndone method.
        /// Returns null if the undo stack is empty.
        /// </summary>
        public Command Undo()
        {
            if (undoStack.Count == 0)
            {
                return null;
            }

            wasChanged = true; //record the command stack was changed
            version++; //record the version is increasing

            // First holds the newest command, because AddCommand always uses AddFirst.
            Command command = undoStack.First.Value; //the first one is the one last added
            undoStack.RemoveFirst();
            // The command leaves the undo list before its Undo runs, so if Undo throws it is in
            // neither list.
            command.Undo(); //execute the undo
            redoStack.AddFirst(command);

            OnUndone(new CommandEventArgs(command));
            return command;
        }

        /// <summary>
        /// Redoes the last undone command, moves it back to the undo stack and passes it to the OnRedone method.
        /// Returns null if the redo stack is empty.
        /// Records the command stack was changed so that the version increases.
        /// </summary>
        public Command Redo()
        {
            if (redoStack.Count == 0)
            {
                return null;
            }

            wasChanged = true; //record the command stack was changed
            version++; //record the version number increased

            Command command = redoStack.First.Value;
            redoStack.RemoveFirst();
            command.Redo(); //execute the written redo commands
            undoStack.AddFirst(command); //move the command back

            OnRedone(new CommandEventArgs(command));
            return command;
        }

        /// <summary>
        /// This is the basic startup for the command pattern. Does nothing if the CommandStack is read only.
        /// Records that the command stack has gone through a change and updates the version number.
        /// The command then is added to the system.
        /// </summary>
        /// <param name="command">The command to execute</param>
        public void Execute(Command command)
        {
            // Undo and Redo ignore this flag; only new commands are blocked.
            if (readOnly)
            { //can't execute a command in read only mode
                return;
            }

            wasChanged = true;
            version++;

            // Execution happens inside AddCommand, after the version bump, so listeners of
            // CommandAdded see the new version.
            this.AddCommand(command, true);

            OnExecuted(new CommandEventArgs(command));
        }

        /// <summary>
        /// The add command adds a command and optionally executes that command (calls the execute method).
        /// Auto-cumulative commands that come in quick succession are combined into one.
        /// </summary>
        /// <param name="command">The command to add to the command stack</param>
        /// <param name="execute">Whether to execute the command stack first, or just pop it into the queue as is</param>
        public void AddCommand(Command command, bool execute)
        {
            if (command == null)
            {
                return;
            }

            // Checked before inserting and trims only one node, so the list can hold capacity + 1
            // commands; with 500, at most 501.
            if (UndoStack.Count > capacity)
            { //if we've gone beyond the capacity, remove the last command
                UndoStack.RemoveLast();
            }

            if (command.IsAutoCumulative)
            { //if a command is autocumulative (only one to be in the command stack for
                //many commands that come in quick succession)
                Command newCommand;
                if (execute)
                {
                    // The returned command, not the argument, is what gets stored and merged.
                    newCommand = command.Execute();
                }
                else
                {
                    newCommand = command;
                }

                // Merge is decided on the argument but applied to the result of Execute; the older
                // entry is dropped and its timestamp carried over.
                if (UndoStack.First != null && UndoStack.First.Value.CanBeCumulatedWith(command))
                {
                    //combine the previous command and the actual command
                    newCommand.CumulateWith(UndoStack.First.Value);
                    UndoStack.RemoveFirst();
                }

                UndoStack.AddFirst(newCommand);
            }
            else
            {
                if (execute)
                {
                    UndoStack.AddFirst(command.Execute());
                }
                else
                {
                    UndoStack.AddFirst(command);
                }
            }

            // Any new command, merged or not, discards the redo history.
            RedoStack.Clear(); //clear the redo stack right away when we add a command

            // Raised with the argument, which may differ from the stored command returned by
            // Execute.
            OnCommandAdded(new CommandEventArgs(command));
        }

        /// <summary>
        /// Serves a really small function, but if we execute a command from a command modification list,
        /// it's already been executed, and then we would like to replace it with another command of the same type
        /// </summary>
        /// <param name="replacement"></param>
        public void ReplaceLastCommand(Command replacement)
        {
            // Throws if the undo list is empty. Version, WasChanged and the redo list are left as
            // they are.
            undoStack.RemoveFirst();
            undoStack.AddFirst(replacement);
            // Redo rather than Execute, because the replacement is treated as already applicable.
            replacement.Redo();
        }

        public void Clear()
        {
            // Resets the version but leaves WasChanged and raises no events.
            version = 0;
            undoStack.Clear();
            redoStack.Clear();
        }

        public void Remove(Command command)
        {
            // Removes the first matching node only; the redo list is untouched.
            undoStack.Remove(command);
        }
    }
}
