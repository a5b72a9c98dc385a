namespace ElleRen.Core.Projecting.Stereotypes
{
    public partial class Stereotype
    {
        /// <summary>The class that defines a custom stereotype's attributes, or null.</summary>
        public DiagramItems.UmlObjects.UmlClass Element { get; set; }
    }
}
