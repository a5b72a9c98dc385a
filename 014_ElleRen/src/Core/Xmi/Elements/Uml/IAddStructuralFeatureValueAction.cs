namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML AddStructuralFeatureValueAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IAddStructuralFeatureValueAction : IWriteStructuralFeatureAction
{
	IInputPin InsertAt { get; set; }
	bool IsReplaceAll { get; set; }
}
