namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DeploymentSpecification as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDeploymentSpecification : IArtifact
{
	IDeployment Deployment { get; set; }
	string DeploymentLocation { get; set; }
	string ExecutionLocation { get; set; }
}
