using ElleRen.Synchro.Synchronization;

namespace ElleRen.ProjectManagement.Data;

/// <summary>The part of a task project's management data that the server keeps as an object of its own.</summary>
public class ManagementCommonData : ISynchronizable
{
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
}
