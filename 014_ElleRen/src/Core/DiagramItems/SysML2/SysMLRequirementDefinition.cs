using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 requirement definition, the type of requirement usages, with the
/// subject it is about.
/// </summary>
public class SysMLRequirementDefinition : SysMLDefinition<ConcreteSysMLRequirementDefinition>, ISysMLElementWithSubject, IBindableFromProject
{
    private ISysMLUsage subject;
    // the uid read from the file, resolved in BindToEntities once the whole project is read
    private string subjectRef;

    /// <summary>
    /// The usage that the requirement is about, shown in the subject compartment.
    /// </summary>
    public ISysMLUsage Subject
    {
        get => subject;
        set
        {
            if (subject != value && !IsLocked())
            {
                MarkAsChanged();
                subject = value;
                OnPropertyChanged(value);
            }
        }
    }

    public override IList<SysMLField> GetFixedSysMLFields()
    {
        var fields = base.GetFixedSysMLFields().ToList();
        if (subject != null)
            fields.Add(new SysMLUsageField(subject) { Kind = SysMLCompartmentKind.Subject });
        return fields;
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        if (subject != null)
            xw.WriteElementString("subject", subject.Uid);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        subjectRef = XmlUtils.GetValue(elem?.Element("subject"));
    }

    public bool BindToEntities(Project project)
    {
        var bound = true;
        if (!string.IsNullOrEmpty(subjectRef))
        {
            subject = project.FindModelElementInAllRepositories(subjectRef) as ISysMLUsage;
            if (subject is null)
                bound = false;
            else
                subjectRef = null;
        }
        return bound;
    }
    public override string TypeName => "sysml2-requirement-df";

    public SysMLRequirementDefinition()
    {
    }

    public SysMLRequirementDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLRequirementDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLRequirementDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLRequirementDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "requirement def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override ISysMLUsage CreateUsageElement()
    {
        return new SysMLRequirementUsage(Project, Name) { Definition = this };
    }
}
