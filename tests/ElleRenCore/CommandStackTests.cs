/*
 * Two small command classes drive a GarreTix CommandStack directly. A Core command renames the
 * first slot of a string array, so the test can observe each change, and an older cumulative
 * command counts how often it is merged.
 */
using GarreTix.Common.Commands;
using Xunit;

namespace Tests.ElleRenCore
{
    /// <summary>
    /// Core's commands and the older ElleRen.Commands ones run on the project's undo stack, which
    /// holds GarreTix commands: the stack reaches their own Execute, Undo, Redo and cumulation.
    /// </summary>
    public class CommandStackTests
    {
        /// <summary>
        /// Execute stores the current value before overwriting it, so Undo restores what was there
        /// before. Redo writes the new name again without storing anything.
        /// </summary>
        private class RenameCommand : ElleRen.Core.Commands.Command
        {
            private readonly string[] target;
            private readonly string name;
            private string saved;

            public RenameCommand(string[] target, string name) : base(target)
            {
                this.target = target;
                this.name = name;
            }

            public override ElleRen.Core.Commands.Command Execute()
            {
                saved = target[0];
                target[0] = name;
                return this;
            }

            public override void Undo() { target[0] = saved; }
            public override void Redo() { target[0] = name; }
        }

        /// <summary>
        /// Because IsCumulative is true, the stack merges this command into the one before it.
        /// CumulateWith keeps the base behaviour and only counts calls in Merges.
        /// </summary>
        private class DragCommand : ElleRen.Commands.Command
        {
            public int Merges;
            public DragCommand() : base(null) { }
            public override bool IsCumulative => true;
            public override ElleRen.Commands.Command Execute() { return this; }
            public override void Undo() { }
            public override void Redo() { }
            public override void CumulateWith(ElleRen.Commands.Command command) { base.CumulateWith(command); Merges++; }
        }

        [Fact]
        public void CommandExecutedUndoneAndRedone()
        {
            var stack = new CommandStack();
            string[] folder = { "Folder1" };

            stack.Execute(new RenameCommand(folder, "Orders"));
            Assert.Equal("Orders", folder[0]);
            stack.Undo();
            Assert.Equal("Folder1", folder[0]);
            stack.Redo();
            Assert.Equal("Orders", folder[0]);
        }

        /// <summary>An older cumulative command right after another merges into one undo step.</summary>
        [Fact]
        public void CumulativeCommandsMergeIntoOneStep()
        {
            var stack = new CommandStack();
            var second = new DragCommand();

            stack.Execute(new DragCommand());
            stack.Execute(second);

            // The merge is made by calling CumulateWith once on the newly executed command.
            Assert.Equal(1, second.Merges);
            // After merging, the two executes leave a single undo entry.
            Assert.Single(stack.UndoStack);
        }
    }
}
