using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Drawing;
using WinForms = System.Windows.Forms;

namespace ElleRen.DiagramTools.DrawingTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="PolygonItem"/> instances.
    /// </summary>
    public class PolygonTool : Tool
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        public PolygonTool(SimDiagramControl control) : base(control)
        {
            this.AllowTemporaryTools = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overrides <see cref="Tool.MouseDown(EnhancedMouseEventArgs)"/>.
        /// </summary>
        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown (e);

            // Each press starts a new stroke and discards any earlier one. The first point is
            // where the button went down.
            this.Control.CurrentStroke = new Stroke();
            this.Control.CurrentStroke.Points.Add(e.Location);
            this.Control.Invalidate();
        }

        /// <summary>
        /// Overrides <see cref="Tool.MouseMove(EnhancedMouseEventArgs)"/>.
        /// </summary>
        public override void MouseMove(EnhancedMouseEventArgs e)
        {
            base.MouseMove (e);

            // Points are added only while the left button is held and a stroke exists.
            if (e.Button == WinForms.MouseButtons.Left &&
                this.Control.CurrentStroke != null)
            {
                this.Control.CurrentStroke.Points.Add(e.Location);
            }

            // The stroke is repainted on every move, even when no point was added.
            this.Control.InvalidateStroke();
        }

        /// <summary>
        /// Overrides <see cref="Tool.MouseUp(EnhancedMouseEventArgs)"/>.
        /// </summary>
        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            base.MouseUp(e);

            if (this.Control.CurrentStroke != null)
            {
                // The bounds come from the points collected so far. A stroke with zero width or
                // zero height, such as a click or a straight horizontal or vertical drag, creates
                // nothing.
                RectangleF bounds = DrawingUtils.GetBoundsOfPoints(
                    this.Control.CurrentStroke.Points.ToArray());

                // Just ignore the action if a stroke is defined so small that it has
                // empty dimensions
                if (bounds.Width > 0 && bounds.Height > 0)
                {
                    // The release point closes the stroke, so the shape ends where the button was
                    // let go.
                    this.Control.CurrentStroke.Points.Add(e.Location);
                    // CreateNewItem reads CurrentStroke, so it must run before the stroke is
                    // cleared below.
                    ConcreteDiagramItem newItem = CreateNewItem();
                    this.Control.Diagram.Model.Project.Execute(new CreateCommand(newItem,
                        this.Control.Diagram,
                        Properties.Settings.Default.DefaultElementProjectVisibility));
                    this.Control.Selection.Element = newItem;

                    // The container is set only after the create command has run, and only when
                    // the item under the cursor accepts children.
                    if (e.OverItem != null && e.OverItem.IsContainer)
                    {
                        newItem.Container = e.OverItem;
                    }
                }

                // The stroke is cleared whether or not an item was created, so the next press
                // starts fresh.
                this.Control.CurrentStroke = null;
                this.Control.Invalidate();
            }
        }

        /// <summary>
        /// Creates a new element, which is to be drawn by this tool.
        /// </summary>
        /// <returns>ProjectItem to be drawn by this tool.</returns>
        public virtual ConcreteDiagramItem CreateNewItem()
        {
            PolygonItem newItem = new PolygonItem(this.Control.Project,
                this.Control.CurrentStroke,
                this.Control.Project.GenerateUniqueId(true), this.Control.Project.GetDefaultName(typeof(DrawingItem),""));

            newItem.SetDefaultSize();

            return newItem;
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(PolygonItem);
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
