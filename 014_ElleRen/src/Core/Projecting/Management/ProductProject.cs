using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.Management;

/// <summary>A product project of the project-management data, referred to by its <see cref="Uid"/>.</summary>
public class ProductProject : ISynchronizable
{
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public string Uid => ObjectUniqueID;
    public string Name { get; set; } = "";
    public List<ProductVersion> Versions { get; set; } = new List<ProductVersion>();

    public override string ToString()
    {
        return Name;
    }
}
