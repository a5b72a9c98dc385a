namespace ElleRen.Core.Projecting.SourceCodes;

/// <summary>
/// A part of an element's source code (a property's getter or setter ...): Uid names it in the
/// element's source code sets, Name is what the editor's section list shows.
/// </summary>
public class SourceCodeSection
{
    public SourceCodeSection(string uid, string name)
    {
        Uid = uid;
        Name = name;
    }

    public string Uid { get; }

    public string Name { get; }

    public override string ToString()
    {
        return Name;
    }
}
