using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the SysML v2 definitions that are about a subject (requirements, concerns, cases):
/// the subject, shown in its compartment, saved by uid and bound after a load.
/// </summary>
public abstract class SysMLSubjectDefinition<T> : SysMLDefinition<T>, ISysMLElementWithSubject, IBindableFromProject where T : IConcreteDiagramElement
{
    private ISysMLUsage subject;
    // the uid read from the file, resolved in BindToEntities once the whole project is read
    private string subjectRef;

    /// <summary>
    /// The usage that the element is about, shown in the subject compartment.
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

    public virtual bool BindToEntities(Project project)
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

    protected SysMLSubjectDefinition()
    {
    }

    protected SysMLSubjectDefinition(Project project, string name) : base(project, name)
    {
    }

    protected SysMLSubjectDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }
}
