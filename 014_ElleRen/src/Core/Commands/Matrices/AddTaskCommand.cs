using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Adds a task (a row) of the given name to a matrix; undo takes it out again.
    /// </summary>
    public class AddTaskCommand : MatrixHeadersCommand
    {
        private readonly string name;

        public AddTaskCommand(Matrix matrix, string name)
            : base(matrix)
        {
            this.name = name;
        }

        protected override void Change()
        {
            Matrix.AddRow(name);
        }
    }
}
