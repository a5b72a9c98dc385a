/*
 * Defines a SysML 1 value type with a single values compartment. The compartment is built through
 * SysMLCompartments when the lists are initialised, and it is saved and loaded as the type's only
 * detail.
 */
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 value type: a multi-part element whose compartments hold its fields.
/// </summary>
[Obsolete]
public class SysMLValueType : AbstractMultiPartElement, ISysMLEntity
{
    public override string TypeName => "sysml-value-type";

    protected SysMLValueType()
    {
    }

    public SysMLValueType(Project project, string name) : base(project, name)
    {
    }

    public SysMLValueType(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override List<ElementCompartmentType> GetCompartmentTypes()
    {
        // There is one compartment only, and SysMLCompartments turns the values type into an
        // attributes compartment.
        return [ElementCompartmentType.ValuesCompartment];
    }

    public override void InitializeLists()
    {
        base.InitializeLists();
        // This is set after the base initialisation, so it replaces whatever list Compartments
        // held with a one-element list.
        Compartments = GetCompartmentTypes().Select(x => SysMLCompartments.Create(this, x)).ToList();
    }

    public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLValueType(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        // No attribute of its own is written, only the compartment.
        SaveCompartments(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        LoadCompartments(elem);
    }
}
