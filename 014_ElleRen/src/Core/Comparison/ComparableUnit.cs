namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// One side of a compared property: the property's name, its value and the item it belongs to.
    /// </summary>
    public class ComparableUnit
    {
        public ComparableUnit(string name, object value, object owner)
        {
            Name = name;
            Value = value;
            Owner = owner;
        }

        public string Name { get; }

        public object Value { get; }

        public object Owner { get; }
    }
}
