/*
 * Lets a memento command act on a list of items by wrapping the list in a DiagramItemGroup, which
 * becomes both the parameter and the snapshot originator.
 */
using ElleRen.Projecting;
using System.Collections.Generic;

namespace ElleRen.Commands
{
    public abstract class MementoGroupCommand<T> : MementoCommand
    {
        public DiagramItemGroup<T> Items
        {
            get { return (DiagramItemGroup<T>)Parameter; }
        }

        public MementoGroupCommand(List<T> items) : base (new DiagramItemGroup<T>(items))
        {
        }

        public MementoGroupCommand(DiagramItemGroup<T> diagramItemGroup) : base(diagramItemGroup)
        {
        }
    }
}
