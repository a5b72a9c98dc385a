/*
 * Carries a matrix that, on Execute, is handed to the writer's SetTransform instead of drawing
 * anything.
 */
using System.Drawing.Drawing2D;

namespace RenneTo.Commands
{
    public class TransformCommand : ShapeCommand
    {
        private Matrix matrix;

        public Matrix Matrix
        {
            get { return matrix; }
            // Storing a clone keeps later edits to the caller's matrix from changing this command,
            // and assigning null throws here.
            set { this.matrix = value.Clone(); }
        }

        public override void Execute(SvgWriter writer)
        {
            writer.SetTransform(this.matrix);
        }
    }
}
