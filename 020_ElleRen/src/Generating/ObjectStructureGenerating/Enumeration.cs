/*
 * An Entity made from a UML class carrying the enumeration stereotype; it adds nothing beyond
 * Entity.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Generating.ObjectStructureGenerating
{
    public class Enumeration : Entity
    {
        public Enumeration(string id, string name, Modifiers modifier)
            : base(id, name, modifier)
        {

        }
    }
}
