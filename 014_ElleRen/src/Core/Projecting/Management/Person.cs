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
    public string FirstName { get; set; } = "";
    public string LastName { get; set; } = "";
    public string Email { get; set; } = "";
    public string PhoneNumber { get; set; } = "";
    public string Role { get; set; } = "";
    /// <summary>The person's own working hours; null for the task project's.</summary>
    public WorkingSchedule WorkingSchedule { get; set; }

    public override string ToString()
    {
        return string.IsNullOrEmpty(Name) ? (FirstName + " " + LastName).Trim() : Name;
    }
}
