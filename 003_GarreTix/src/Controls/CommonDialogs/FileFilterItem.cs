namespace GarreTix.Controls.CommonDialogs
{
    /// <summary>
    /// One entry of a file dialog's type list: a name and a wildcard filter such as "*.simp",
    /// whose extension (".simp") is added to names typed without it.
    /// </summary>
    public class FileFilterItem
    {
        public string Name { get; }
        public string Filter { get; }
        public string Extension { get; }

        public FileFilterItem(string name, string filter)
        {
            Name = name;
            Filter = filter;
            int dot = filter?.IndexOf('.') ?? -1;
            if (dot >= 0)
                Extension = filter.Substring(dot);
        }

        public override string ToString()
        {
            return Name + " (" + Filter + ")";
        }
    }
}
