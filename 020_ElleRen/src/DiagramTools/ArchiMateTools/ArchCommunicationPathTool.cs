/*
 * Places ArchCommunicationPath items as entities, not relationships: the EntityTool base calls
 * CreateNewEntity for a click, a drag or GetElement, and each call makes a fresh
 * ArchCommunicationPath named with the project's default name for that type.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.ArchiMateTools
{
    public class ArchCommunicationPathTool : EntityTool
    {
        public ArchCommunicationPathTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            var newElement = new ArchCommunicationPath(Control.Project, Control.Project.GetDefaultName(typeof(ArchCommunicationPath), null))
                                 .GetConcreteItem() as ConcreteEntity;
            // Gives the shape its default size; EntityTool may still change it from tool settings
            // and the grid.
            newElement.SetDefaultSize();

            return newElement;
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
