using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Adds a role (a column) of the given name to a matrix; undo takes it out again.
    /// </summary>
    public class AddRoleCommand : MatrixHeadersCommand
    {
        private readonly string name;

        public AddRoleCommand(Matrix matrix, string name)
            : base(matrix)
        {
            this.name = name;
        }

        protected override void Change()
        {
            Matrix.AddColumn(name);
        }
    }
}
