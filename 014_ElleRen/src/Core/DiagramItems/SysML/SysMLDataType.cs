/*
 * Defines a SysML 1 data type with a properties compartment and an operations compartment. Both
 * are created through SysMLCompartments when its lists are initialised, and they are saved as the
 * type's only details.
 */
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 data type: a multi-part element whose compartments hold its fields.
/// </summary>
[Obsolete]
public class SysMLDataType : AbstractMultiPartElement, ISysMLEntity
{
    public override string TypeName => "sysml-data-type";

    protected SysMLDataType()
    {
    }

    public SysMLDataType(Project project, string name) : base(project, name)
    {
    }

    public SysMLDataType(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override List<ElementCompartmentType> GetCompartmentTypes()
    {
        // Properties become an attributes compartment and operations an operations compartment, in
        // this order.
        return [ElementCompartmentType.PropertiesCompartment, ElementCompartmentType.OperationsCompartment];
    }

    public override void InitializeLists()
    {
        base.InitializeLists();
        // This is assigned after base.InitializeLists, so it is the list that is kept. Each call
        // builds fresh compartments from GetCompartmentTypes.
        Compartments = GetCompartmentTypes().Select(x => SysMLCompartments.Create(this, x)).ToList();
    }

    public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLDataType(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        // No attribute of its own is written, only the compartments.
        SaveCompartments(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        LoadCompartments(elem);
    }
}
