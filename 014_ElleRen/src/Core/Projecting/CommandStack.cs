/*
 * Keeps an undo history as two linked lists, and the First node of each is the most recent entry.
 * Execute runs a command and pushes the result onto the undo list through AddCommand, which also
 * clears the redo list. Undo and Redo move the front command from one list to the other after
 * calling its Undo or Redo. An auto-cumulative command can merge into the entry already on top.
 * Each operation raises its own event with a CommandEventArgs.
 */
using System;
using System.Collections.Generic;

using ElleRen.Core.Commands;

namespace ElleRen.Core.Projecting
{
	public class CommandEventArgs : EventArgs
	{
		private Command command;

		public Command Command
		{
			get { return command; }
			set { command = value; }
		}

		public CommandEventArgs(Command command)
		{
			this.command = command;
		}
	}

	public class CommandStack
	{
		public delegate void ExecutedEventHandler(Object sender, CommandEventArgs e);

		/// <summary>
		/// Maximum undo depth, checked only in AddCommand. The redo list has no limit.
		/// </summary>
		private Int32 capacity = 500;
		private Boolean wasChanged;
		private Boolean readOnly = false;

		private LinkedList<Command> undoStack = new LinkedList<Command>();
		private LinkedList<Command> redoStack = new LinkedList<Command>();

		public Int32 Capacity
		{
			get { return capacity; }
			set { capacity = value; }
		}

		/// <summary>
		/// Returns true if Undo or Redo was called.
		/// </summary>
		public Boolean WasChanged
		{
			get { return wasChanged; }
			set { wasChanged = value; }
		}

		/// <summary>
		/// The live lists are exposed, so callers that change them directly bypass the events and
		/// the capacity check.
		/// </summary>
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

		public event ExecutedEventHandler Executed;
		protected virtual void OnExecuted(CommandEventArgs e)
		{
			if(Executed != null)
			{
				Executed(this, e);
			}
		}

		public event ExecutedEventHandler CommandAdded;
		protected virtual void OnCommandAdded(CommandEventArgs e)
		{
			if(CommandAdded != null)
			{
				CommandAdded(this, e);
			}
		}

		public event ExecutedEventHandler Undone;
		protected virtual void OnUndone(CommandEventArgs e)
		{
			if(Undone != null)
			{
				Undone(this, e);
			}
		}

		public event ExecutedEventHandler Redone;
		protected virtual void OnRedone(CommandEventArgs e)
		{
			if(Redone != null)
			{
				Redone(this, e);
			}
		}

		/// <summary>
		/// Blocks only Execute. AddCommand, Undo and Redo still work while it is set.
		/// </summary>
		public Boolean ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		/// <summary>
		/// Returns null when there is nothing to undo. Otherwise the command goes to the redo
		/// front, so the next Redo replays it first.
		/// </summary>
		public Command Undo()
		{
			if(undoStack.Count == 0)
			{
				return null;
			}

			wasChanged = true;

			Command command = undoStack.First.Value;
			undoStack.RemoveFirst();
			command.Undo();
			redoStack.AddFirst(command);

			OnUndone(new CommandEventArgs(command));

			return command;
		}

		public Command Redo()
		{
			if(redoStack.Count == 0)
			{
				return null;
			}

			wasChanged = true;

			Command command = redoStack.First.Value;
			redoStack.RemoveFirst();
			command.Redo();
			undoStack.AddFirst(command);

			OnRedone(new CommandEventArgs(command));

			return command;
		}

		/// <summary>
		///  Executes the <see cref="Command"/> and adds it to the <see cref="CommandStack"/>.
		/// </summary>
		/// <param name="command">Command to be executed.</param>
		public void Execute(Command command)
		{
			if(readOnly)
			{
				return;
			}

			// Execute sets this flag as well as Undo and Redo. Nothing in this class resets it.
			wasChanged = true;
			AddCommand(command, true);
			
			OnExecuted(new CommandEventArgs(command));
		}

		public void AddCommand(Command command, Boolean execute)
		{
			if(command == null)
			{
				return;
			}

			// Drops the oldest entry, the Last node, once the count exceeds capacity. Only one
			// node is dropped per call.
			if(UndoStack.Count > capacity)
			{
				UndoStack.RemoveLast();
			}

			if(command.IsAutoCumulative)
			{
				Command result;
				if(execute)
				{
					result = command.Execute();
				}
				else
				{
					result = command;
				}

				// Merges only when the current top entry accepts this command. The merged result
				// replaces the top, so repeated edits collapse into one undo step.
				if(UndoStack.First != null && UndoStack.First.Value.CanBeCumulatedWith(command))
				{
					result.CumulateWith(UndoStack.First.Value);
					UndoStack.RemoveFirst();
				}
				UndoStack.AddFirst(result);
			}
			else if(execute)
			{
				// The stored entry is whatever Execute returns, which can be a different object
				// from the command passed in.
				UndoStack.AddFirst(command.Execute());
			}
			else
			{
				UndoStack.AddFirst(command);
			}

			// Any new entry makes the redo history invalid.
			RedoStack.Clear();

			// The event carries the command that was passed in, not the executed or merged entry
			// that was stored.
			OnCommandAdded(new CommandEventArgs(command));
		}

		/// <summary>
		/// Swaps the top undo entry for the replacement and applies it with Redo. No event is
		/// raised. On an empty undo list, RemoveFirst throws InvalidOperationException.
		/// </summary>
		public void ReplaceLastCommand(Command replacement)
		{
			undoStack.RemoveFirst();
			undoStack.AddFirst(replacement);
			replacement.Redo();
		}

		public void Clear()
		{
			undoStack.Clear();
			redoStack.Clear();
		}

		/// <summary>
		/// Removes the command from the undo list only, and raises no event.
		/// </summary>
		public void Remove(Command command)
		{
			undoStack.Remove(command);
		}
	}
}
