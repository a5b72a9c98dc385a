namespace ElleRen.Core.Projecting.Management;

/// <summary>
/// A file attached to a task: its name, a description and where the file stands (on this
/// computer, in the server repository or in a SharePoint library).
/// </summary>
public class TaskAttachment
{
    public TaskAttachment()
    {
    }

    public TaskAttachment(string name, string description, GarreTixPath fileName)
    {
        Name = name;
        Description = description;
        FileName = fileName;
    }

    public string Name { get; set; } = "";

    public string Description { get; set; } = "";

    public GarreTixPath FileName { get; set; }

    public override string ToString()
    {
        return Name;
    }
}
