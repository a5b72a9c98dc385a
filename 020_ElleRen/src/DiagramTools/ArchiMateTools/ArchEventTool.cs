/*
 * Places ArchEvent elements on a diagram: the EntityTool base calls CreateNewEntity for a click, a
 * drag or GetElement, and each call makes a fresh ArchEvent named with the project's default name
 * for that type.
 */
using System;

namespace ElleRen.DiagramTools.ArchiMateTools
{
    using Core.DiagramItems.Archimate.Nodes;
    using Core.DiagramItems.Concrete;
    using Core.Projecting;
    using BaseTools;

    public class ArchEventTool : EntityTool
    {
        public ArchEventTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            var newElement = new ArchEvent(Control.Project, Control.Project.GetDefaultName(typeof(ArchEvent), null))
                                 .GetConcreteItem() as ConcreteEntity;
            // Gives the shape its default size before EntityTool applies tool settings and the
            // grid.
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchEvent);
        }

        public override Type GetElementType()
        {
            return typeof(ArchEvent);
        }
    }
}
