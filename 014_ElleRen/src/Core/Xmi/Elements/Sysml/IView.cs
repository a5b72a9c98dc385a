using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a view over a base class, with a list of stakeholders and one viewpoint.
/// </summary>
public interface IView : IXmiElement
{
	IClass Base_Class { get; set; }
	List<IStakeholder> Stakeholder { get; set; }
	IViewpoint ViewPoint { get; set; }
}
