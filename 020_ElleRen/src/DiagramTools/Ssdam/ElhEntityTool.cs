/*
 * Entity tool for SSADM ELH entity shapes. It creates a model element named with the project's
 * default for that type, returns its typed diagram element at default size, and sets
 * AllowTemporaryTools to false.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Abstract;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.IE;
using ElleRen.Core.DiagramItems.Ssadm;
using ElleRen.Canvas;
using ElleRen.Core.Entities;
using ElleRen.Core.Projecting;
using ElleRen.Core.Connecting.Concrete;
using System.Windows.Forms;

namespace ElleRen.DiagramTools.Ssdam
{
    public class ElhEntityTool : DiagramTools.Base.EntityTool<ConcreteElhEntity>
    {
        public ElhEntityTool(CanvasProcessor canvas)
            : base(canvas)
        {
            // EventTool does the same; the JSD and requirement tools here do not set this flag.
            AllowTemporaryTools = false;
        }

        /// <summary>
        /// The element is created at RectangleF.Empty, so SetDefaultSize gives it its initial
        /// dimensions.
        /// </summary>
        public override ConcreteElhEntity CreateNewEntity()
        {
            var element = new ElhEntity(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ElhEntity))).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteElhEntity);
        }

        public override Type GetElementType()
        {
            return typeof(ElhEntity);
        }
    }
}
