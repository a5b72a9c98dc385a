namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InstanceSpecification as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInstanceSpecification : IDeploymentTarget, IPackageableElement, IDeployedArtifact
{
	List<IClassifier> Classifier { get; set; }
	List<ISlot> Slot { get; set; }
	IValueSpecification Specification { get; set; }
}
