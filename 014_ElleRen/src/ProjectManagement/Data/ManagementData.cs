using System.IO;
using ElleRen.Core.Projecting.Management;
using Task = ElleRen.Core.Projecting.Management.Task;
using ElleRen.Synchro.Serialization;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.ProjectManagement.Data;

/// <summary>
/// The project-management data of a project or of a task project on the team server: persons and
/// tasks. It is saved to and loaded from its file through ElleRen.Synchro's serialization.
/// </summary>
public class ManagementData : ISynchronizable
{
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public string Uid => ObjectUniqueID;
    public string Name { get; set; } = "";
    [field: NonSynchronized]
    public string Filename { get; set; }
    public ManagementCommonData CommonData { get; set; } = new ManagementCommonData();
    public List<Person> Persons { get; set; } = new List<Person>();
    public List<Task> Tasks { get; set; } = new List<Task>();

    /// <summary>The number for a new task: one above the highest number in use.</summary>
    public int GetTaskID() => Tasks.Count == 0 ? 1 : Tasks.Max(x => x.Id) + 1;

    public void Save(string filename)
    {
        File.WriteAllBytes(filename, new ObjectSerializer().Serialize(this, 0, true));
        Filename = filename;
    }

    public static ManagementData Load(string filename)
    {
        var data = (ManagementData)new ObjectDeserializer().Deserialize(File.ReadAllBytes(filename), 0);
        data.Filename = filename;
        return data;
    }
}
