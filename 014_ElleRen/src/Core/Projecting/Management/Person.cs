using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.Management;

/// <summary>A person of the project-management data, referred to by its <see cref="Uid"/>.</summary>
public class Person : ISynchronizable
{
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public string Uid => ObjectUniqueID;
    public string Name { get; set; } = "";
    /// <summary>The person's colour: the label over the elements they made and their swatch in lists.</summary>
    public Color Color { get; set; } = Color.SteelBlue;
}
