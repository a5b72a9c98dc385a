namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DeploymentTarget as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDeploymentTarget : INamedElement
{
	List<IPackageableElement> DeployedElement { get; set; }
	List<IDeployment> Deployment { get; set; }
}
