using System.IO;
using System.Xml;
using System.Xml.Linq;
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
    public ManagementData()
    {
    }

    /// <summary>Data of the team server's global task project (true) or of one project (false).</summary>
    public ManagementData(bool isGlobal)
    {
        IsGlobal = isGlobal;
    }

    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public string Uid => ObjectUniqueID;
    public string Name { get; set; } = "";
    [field: NonSynchronized]
    public string Filename { get; set; }
    public ManagementCommonData CommonData { get; set; } = new ManagementCommonData();
    /// <summary>The persons: the one list of the common data, which the persons' windows list.</summary>
    public List<Person> Persons => CommonData.Persons;
    public NotifyingList<ToDoItem> ToDoItems { get; set; } = new NotifyingList<ToDoItem>(null, "ToDoItems");
    public NotifyingList<Task> Tasks { get; set; } = new NotifyingList<Task>(null, "Tasks");
    [field: NonSynchronized]
    public bool IsGlobal { get; set; }
    /// <summary>The team server's client that a global task project was loaded through; null for a project's own data.</summary>
    [field: NonSynchronized]
    public ElleRen.Core.Client.GarreTixClient Client { get; set; }

    public void AddPerson(Person person)
    {
        if (person != null && !Persons.Contains(person)) Persons.Add(person);
    }

    public void RemovePerson(Person person)
    {
        Persons.Remove(person);
    }

    /// <summary>The number for a new task: one above the highest number in use.</summary>
    public int GetTaskID() => Tasks.Count == 0 ? 1 : Tasks.Max(x => x.Id) + 1;

    public void Save(string filename)
    {
        File.WriteAllBytes(filename, new ObjectSerializer().Serialize(this, 0, true));
        Filename = filename;
    }

    /// <summary>Writes the data into the project file, as the bytes that <see cref="Save(string)"/> writes to a file of its own.</summary>
    public void Save(XmlWriter writer)
    {
        writer.WriteStartElement("project-management");
        writer.WriteString(Convert.ToBase64String(new ObjectSerializer().Serialize(this, 0, true)));
        writer.WriteEndElement();
    }

    /// <summary>Reads the data that <see cref="Save(XmlWriter)"/> wrote.</summary>
    public static ManagementData Load(XElement element)
    {
        return (ManagementData)new ObjectDeserializer().Deserialize(Convert.FromBase64String(element.Value), 0);
    }

    public static ManagementData Load(string filename)
    {
        var data = (ManagementData)new ObjectDeserializer().Deserialize(File.ReadAllBytes(filename), 0);
        data.Filename = filename;
        return data;
    }
}
