/*
 * Adds nothing to Entity; CSharpGenerator writes it as a C# struct.
 */
namespace ElleRen.Generating.ObjectStructureGenerating
{
    public class Structure : Entity
    {
        public Structure(string id, string name, Modifiers modifier)
            : base(id, name, modifier)
        {
        }
    }
}
