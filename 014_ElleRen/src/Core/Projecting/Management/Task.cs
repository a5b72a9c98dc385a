using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.Management;

/// <summary>A task of the project-management data: numbered, assigned to a person and planned into a sprint, product, module and version.</summary>
public class Task : ISynchronizable
{
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public string Uid => ObjectUniqueID;
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public string Description { get; set; } = "";
    public DateTime Created { get; set; } = DateTime.Now;
    public Person Assignee { get; set; }
    public Sprint Sprint { get; set; }
    public ProductProject Project { get; set; }
    public ProductModule Module { get; set; }
    public ProductVersion Version { get; set; }
    public TaskStatus Status { get; set; }
    public TaskType TaskType { get; set; }
}
