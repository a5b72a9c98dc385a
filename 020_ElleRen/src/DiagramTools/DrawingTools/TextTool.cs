using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Drawing;

namespace ElleRen.DiagramTools.DrawingTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="TextItem"/> instances.
    /// </summary>
    public class TextTool : DiagramItemTool
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TextTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        public TextTool(SimDiagramControl control) : base(control)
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
            TextItem newItem = new TextItem(this.Control.Project,
                this.Control.Project.GenerateUniqueId(true), this.Control.Project.GetDefaultName(typeof(TextItem), ""));
            newItem.SetDefaultSize();
            
            return newItem;
        }

        /// <summary>
        /// Overrides <see cref="DiagramItemTool.GetDefaultCommand(PointF,ConcreteDiagramItem)"/>.
        /// </summary>
        /// <param name="location">Location of the new item.</param>
        /// <param name="overItem">It is not considered in this method.</param>
        /// <returns><c>CreateCommand</c> instance based on the result of an
        /// invokation of the <see cref="M:CreateNewItem()"/> method.</returns>
        public override Command GetDefaultCommand(PointF location, ConcreteDiagramItem overItem)
        {
            // The overItem argument is ignored, so a text item is never placed inside a container
            // here. The command is returned, not executed.
            ConcreteDiagramItem newItem = CreateNewItem();
            newItem.Location = location;
            return new CreateCommand(newItem, Control.Diagram,
                Properties.Settings.Default.DefaultElementProjectVisibility);
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(TextItem);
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
