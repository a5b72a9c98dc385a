using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.DrawingTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="RoundedRectangleItem"/>
    /// instances.
    /// </summary>
    public class RoundRectangleTool : DrawingTool
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RoundRectangleTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        public RoundRectangleTool(SimDiagramControl control) : base(control)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates a new element, which is to be drawn by this tool.
        /// </summary>
        /// <returns>ProjectItem to be drawn by this tool.</returns>
        public override ConcreteDiagramItem CreateNewItem()
        {
            // The default name is keyed on RoundedRectangleItem. The last argument, 10, is the
            // same for every new item; later edits go through the item itself.
            RoundedRectangleItem newItem = new RoundedRectangleItem(this.Control.Project,
                this.Control.Project.GenerateUniqueId(true), this.Control.Project.GetDefaultName(typeof(RoundedRectangleItem),""), 10);
            newItem.SetDefaultSize();

            return newItem;
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(RoundedRectangleItem);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
        #endregion
    }
}
