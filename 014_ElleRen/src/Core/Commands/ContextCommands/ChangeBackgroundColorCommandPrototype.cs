using System;
using System.Collections.Generic;
using System.Drawing;

using ElleRen.Core.Helpers;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Part of <seealso href="http://en.wikipedia.org/wiki/Software_design_pattern">Prototype software design pattern</seealso>.
    /// Produces a copy of <see cref="ChangeBackgroundColorCommand"/>. This copy can be executed.
    /// Maintains properties of original command.
    /// </summary>
    public class ChangeBackgroundColorCommandPrototype : Command, IColorCommandPrototype {
        /// <summary>
        /// Index into the palette, handed to each new command with the chosen color.
        /// </summary>
        private int colorIndex;
        /// <summary>
        /// Instantinates a new <see cref="ChangeBackgroundColorCommandPrototype">ChangeBackgroundColorCommandPrototype</see>.
        /// </summary>
        /// <param name="item">List of <see cref="ConcreteDiagramItem">ConcreteDiagramItem</see> which change their background color.</param>
        /// <param name="colorIndex">Index of the color in the <see cref="Palette.DefinedColors">predefined colors array</see>.
        /// This parameter enables changes of a default color.</param>
        public ChangeBackgroundColorCommandPrototype(List<ConcreteDiagramItem> item, int colorIndex)
            : base(item) {
            this.colorIndex = colorIndex;
        }
        #region ICommandPrototype Members

        /// <summary>
        /// Returns a clone of prototype that can be executed.
        /// </summary>
        /// <returns>Command that can be executed.</returns>
        public Command GetNewInstance(Color color) {
            // The color is chosen per call, so this prototype needs GetNewInstance(Color) and
            // Execute alone cannot run.
            return new ChangeBackgroundColorCommand((List<ConcreteDiagramItem>)Parameter, color, colorIndex);
        }
        #endregion
        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be executed.
        /// </summary>
        public override Command Execute() {
            // There is no color without a caller, so Execute throws instead of creating a command.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be undone.
        /// </summary>
        public override void Undo() {
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be redone.
        /// </summary>
        public override void Redo() {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }
    }
}
