using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.Management;

/// <summary>A file attached to a task: on this computer, or on the team server once uploaded.</summary>
public class TaskAttachment : ISynchronizable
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

    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public string Name { get; set; } = "";
    public string Description { get; set; } = "";
    public GarreTixPath FileName { get; set; }

    public override string ToString()
    {
        return Name;
    }
}
