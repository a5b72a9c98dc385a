/*
 * Creates a collaboration entity: an ArchCollaboration named by the project's default naming for
 * that type, turned into its typed concrete element, given its default size and returned directly.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchCollaborationTool : EntityTool<ConcreteArchCollaboration>
    {
        public ArchCollaborationTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchCollaboration CreateNewEntity()
        {
            ConcreteArchCollaboration element = new ArchCollaboration(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchCollaboration))).CreateTypedDiagramElement();
            // The typed element is created without explicit bounds, and this call sets its size.
            element.SetDefaultSize();
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchCollaboration);
        }

        public override Type GetElementType()
        {
            return typeof(ArchCollaboration);
        }
    }
}
