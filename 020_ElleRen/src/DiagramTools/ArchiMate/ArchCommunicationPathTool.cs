/*
 * Creates a communication path entity: an ArchCommunicationPath named by the project's default
 * naming for its type, turned into its typed concrete element, sized to its default and returned.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchCommunicationPathTool : EntityTool<ConcreteArchCommunicationPath>
    {
        public ArchCommunicationPathTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchCommunicationPath CreateNewEntity()
        {
            ConcreteArchCommunicationPath element = new ArchCommunicationPath(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchCommunicationPath))).CreateTypedDiagramElement();
            // The typed element is created without explicit bounds, and this call sets its size.
            element.SetDefaultSize();
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchCommunicationPath);
        }

        public override Type GetElementType()
        {
            return typeof(ArchCommunicationPath);
        }
    }
}
