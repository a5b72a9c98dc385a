using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.DrawingTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="StarItem"/> instances.
    /// </summary>
    public class StarTool : DrawingTool
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="StarTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        public StarTool(SimDiagramControl control) : base(control)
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
            // The default name is keyed on DrawingItem, the same key the image and polygon tools
            // use. The last argument, 5, is the same for every new star.
            StarItem newItem = new StarItem(this.Control.Project,
                this.Control.Project.GenerateUniqueId(true), this.Control.Project.GetDefaultName(typeof(DrawingItem),""), 5);

            newItem.SetDefaultSize();

            return newItem;
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(StarItem);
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
