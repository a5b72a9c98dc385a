/*
 * Describes a task for transport by a string Uid, an integer Id and a name; the second constructor
 * sets all three at once.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Model;

[DataContract]
public class TaskDefinition
{
    [DataMember]
    public string Uid { get; set; }

    [DataMember]
    public int Id { get; set; }

    [DataMember]
    public string Name { get; set; }

    public TaskDefinition()
    {
    }

    public TaskDefinition(string uid, int id, string name)
    {
        Uid = uid;
        Id = id;
        Name = name;
    }
}
