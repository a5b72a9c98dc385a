/*
 * A diagram tool that creates UML timing frames. Unlike the other entity tools, it constructs the
 * ConcreteUmlTimingFrame directly around a new UmlTimingFrame instead of calling GetConcreteItem.
 * It names the frame with the project's default name for the type and gives the frame its default
 * size.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Startup;
using ElleRen.Core.UndoCommands;

namespace ElleRen.DiagramTools.UmlTools
{
    public class TimingFrameTool : BaseTools.EntityTool
    {
        public TimingFrameTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            var item = new ConcreteUmlTimingFrame(new UmlTimingFrame(Control.Project,
                Control.Project.GetDefaultName(typeof(UmlTimingFrame))));                
            item.SetDefaultSize();
            return item;
        }

        public override Type GetElementType()
        {
            return typeof(UmlTimingFrame);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlTimingFrame);
        }
    }
}
