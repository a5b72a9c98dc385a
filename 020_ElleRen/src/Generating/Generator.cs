/*
 * Base for generators that turn a list of diagram items into a string. Generate receives the items
 * as an argument, and the Items setter is protected, so only subclasses can store a list.
 */
using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Generating
{
    public abstract class Generator
    {
        private List<AbstractDiagramItem> items;

        public abstract string Generate(List<AbstractDiagramItem> items);

        public List<AbstractDiagramItem> Items
        {
            get { return items; }
            protected set { items = value; }
        }
    }
}
