/*
 * Memento command that acts on several items at once. The list is wrapped in a DiagramItemGroup
 * that serves as Parameter and originator, and Items casts it back.
 */
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public abstract class MementoGroupCommand<T>: MementoCommand
    {
        public DiagramItemGroup<T> Items
        {
            get { return (DiagramItemGroup<T>)this.Parameter; }
        }

        public MementoGroupCommand(List<T> items)
            : base(new DiagramItemGroup<T>(items))
        {

        }


        public MementoGroupCommand(DiagramItemGroup<T> diagramItemGroup)
            : base(diagramItemGroup)
        {

        }
    }
}
