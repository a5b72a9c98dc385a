namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML RemoveStructuralFeatureValueAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IRemoveStructuralFeatureValueAction : IWriteStructuralFeatureAction
{
	bool IsRemoveDuplicates { get; set; }
	IInputPin RemoveAt { get; set; }
}
