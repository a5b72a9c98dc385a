namespace ElleRen.Core.Projecting.Aliases
{
    /// <summary>
    /// A named group of aliases (a translation, a business vocabulary ...): when it is the
    /// project's current group, elements show their alias of the group instead of their names.
    /// </summary>
    public class AliasGroup
    {
        public AliasGroup(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
