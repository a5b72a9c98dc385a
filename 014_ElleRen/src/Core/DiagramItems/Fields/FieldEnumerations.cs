/*
 * Declares field parsing error kinds, None as 0, and a change-trackable interface with abstract,
 * virtual and static flags.
 */
namespace ElleRen.Core.DiagramItems.Fields
{
    public enum FieldParsingErrorType
    {
        None = 0,
        UnknownType,
        ObjectNotFound
    }



    public interface IBasicModifiable : ElleRen.Core.ChangeTracking.IChangeTrackable
    {
        bool IsAbstract { get; set; }

        bool IsVirtual { get; set; }

        bool IsStatic { get; set; }
    }



}
