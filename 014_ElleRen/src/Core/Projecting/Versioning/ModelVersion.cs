namespace ElleRen.Core.Projecting.Versioning
{
    /// <summary>
    /// A version of the model (1.0, 2.0 ...) that elements are marked with (IModelVersionable):
    /// the project tree shows each element under its version.
    /// </summary>
    public class ModelVersion
    {
        public ModelVersion(string name)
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
