/*
 * A diagram tool that creates UML terminate nodes. Its factory builds a UmlTerminateNode named
 * with the project's default name for that type and returns its concrete entity. Unlike the part
 * and pin tools, it does not call SetDefaultSize. The class has no access modifier, so it is
 * internal to its assembly.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.UndoCommands;

namespace ElleRen.DiagramTools.UmlTools
{
    class TerminateNodeTool : EntityTool
    {
        public TerminateNodeTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            return (ConcreteEntity)new UmlTerminateNode(Control.Project, 
                Control.Project.GetDefaultName(typeof(UmlTerminateNode))).
                GetConcreteItem();            
        }

        public override Type GetElementType()
        {
            return typeof(UmlTerminateNode);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlTerminateNode);
        }
    }
}
