using System.Collections.Generic;
using System.Linq;

namespace GarreTix.Controls.DrawnControls
{
    /// <summary>
    /// Defines a display area in which controls are laid out either
    /// dynamically or in absolute terms.
    /// </summary>
    public class Layout : DrawnControl
    {
        /// <summary>
        /// A collection of controls associated with the Layout object
        /// </summary>
        public List<DrawnControl> Controls
        {
            get { return controls; }
        }
        private List<DrawnControl> controls = new List<DrawnControl>();
        public Layout(IDrawingProcessor owner) : base(owner)
        {
        }

        /// <summary>
        /// Adds a control to the Controls collection
        /// </summary>
        /// <param name="control">The instance of the control to add to the list</param>
        public void AddControl(DrawnControl control)
        {
            // Setting Parent before adding means the child already points at this layout once it
            // appears in Controls.
            control.Parent = this;
            this.controls.Add(control);
        }
        /// <summary>
        /// Removes a control from the Controls collection
        /// </summary>
        /// <param name="control">The instance of the control to remove</param>
        public void RemoveControl(DrawnControl control)
        {
            // Parent is left as it is. Remove does nothing if the control is not in the list.
            this.controls.Remove(control);
        }
        /// <summary>
        /// Removes all controls from the Controls collection
        /// </summary>
        public void Clear()
        {
            this.controls.Clear();
        }
    }
}
