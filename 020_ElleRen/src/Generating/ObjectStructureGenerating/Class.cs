/*
 * An Entity made from an ordinary UML class; the generator accepts only Class targets as
 * superclasses.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Generating.ObjectStructureGenerating
{
    public class Class : Entity
    {
        public Class(string id, string name, Modifiers modifier)
            : base(id, name, modifier)
        {

        }
    }
}
