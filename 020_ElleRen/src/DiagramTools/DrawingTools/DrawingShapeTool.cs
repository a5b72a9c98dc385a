/*
 * Drawing tool that creates simple shapes of a chosen ShapeType. Each CreateNewItem or GetElement
 * call builds a fresh SimpleShape with a new project id and the default drawing name, sized by
 * SetDefaultSize. MouseDown adds to the base handling by resetting a per-press flag.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;

namespace ElleRen.DiagramTools.DrawingTools
{
    public class DrawingShapeTool : DrawingTool
    {
        private bool createdNewEntity = false;
        /// <summary>
        /// Settable after construction, so one tool can switch shapes; later items use the new
        /// value.
        /// </summary>
        private ShapeType shapeType;
        public ShapeType ShapeType
        {
            get { return shapeType;}
            set { shapeType = value; }
        }

        public DrawingShapeTool(SimDiagramControl control, ShapeType shapeType)
            : base(control)
        {
            this.shapeType = shapeType;
        }

        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown(e);
            // Reset after the base handler has run, on every mouse press.
            createdNewEntity = false;
        }

        public override ConcreteDiagramItem CreateNewItem()
        {
            SimpleShape shape = new SimpleShape(Control.Project, shapeType, Control.Project.GenerateUniqueId(true), Control.Project.GetDefaultName(typeof(DrawingItem), ""));
            shape.SetDefaultSize();
            return shape;
        }

        /// <summary>
        /// Returns a new shape on each call rather than a cached one.
        /// </summary>
        public override ConcreteDiagramItem GetElement()
        {
            return CreateNewItem();
        }

        public override Type GetConcreteElementType()
        {
            return typeof(SimpleShape);
        }

        public override Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
