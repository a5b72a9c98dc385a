/*
 * Sets an IOrientationSwitchable element's IsVertical flag undoably, using the plain Command base
 * instead of ChangeTrackedCommand. The element goes through the base constructor and is read back
 * through Parameter.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagrams;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetElementOrientationCommand : Command
    {
        #region Members

        private bool oldVertical;
        private bool newVertical;

        #endregion

        #region Properties

        /// <summary>
        /// The as cast yields null if Parameter does not hold an IOrientationSwitchable, and in
        /// that case Execute and Undo throw on the first property access.
        /// </summary>
        private IOrientationSwitchable Element => Parameter as IOrientationSwitchable;

        #endregion

        #region Construction and Destruction

        public SetElementOrientationCommand(IOrientationSwitchable element, bool setVertical) : base(element)
        {
            newVertical = setVertical;
        }

        #endregion

        #region Overridden Methods

        public override Command Execute()
        {
            oldVertical = Element.IsVertical;
            Element.IsVertical = newVertical;
            return this;
        }

        public override void Undo()
        {
            Element.IsVertical = oldVertical;
        }

        public override void Redo()
        {
            Execute();
        }

        #endregion
    }
}
