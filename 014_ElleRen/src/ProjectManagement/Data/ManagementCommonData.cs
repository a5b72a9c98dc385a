using ElleRen.Core.Projecting.Management;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.ProjectManagement.Data;

/// <summary>The part of a task project's management data that the server keeps as an object of its own.</summary>
public class ManagementCommonData : ISynchronizable
{
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    /// <summary>The persons, sprints, teams, product projects and modules that the tasks are planned with.</summary>
    public List<Person> Persons { get; set; } = new List<Person>();
    public List<Sprint> Sprints { get; set; } = new List<Sprint>();
    public List<Team> Teams { get; set; } = new List<Team>();
    public List<ProductProject> Projects { get; set; } = new List<ProductProject>();
    public List<ProductModule> Modules { get; set; } = new List<ProductModule>();
    /// <summary>The working hours of the task project, which persons without their own follow.</summary>
    public WorkingSchedule WorkingSchedule { get; set; } = new WorkingSchedule();
}
