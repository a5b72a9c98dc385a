/*
 * Defines a SysML 1 block with six compartments, built by SysMLCompartments when its lists are
 * initialised, plus an abstract flag. Saving writes the flag as an XML attribute ahead of the
 * compartments, and loading reads both back.
 */
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 block: a multi-part element whose compartments hold its fields.
/// </summary>
[Obsolete]
public class SysMLBlock : AbstractMultiPartElement, ISysMLEntity
{
    public override string TypeName => "sysml-block";

    protected SysMLBlock()
    {
    }

    public SysMLBlock(Project project, string name) : base(project, name)
    {
    }

    public SysMLBlock(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Backing field of IsAbstract. Loading sets it directly, so reading a file does not mark the
    /// element as changed.
    /// </summary>
    private bool isAbstract;

    [Projecting.Comparison.Comparable]
    public bool IsAbstract
    {
        get => isAbstract;
        set
        {
            // Only a real change on an unlocked element is recorded. Setting the same value, or
            // any value while locked, leaves the flag as it was.
            if (isAbstract != value && !IsLocked())
            {
                MarkAsChanged();
                isAbstract = value;
                OnPropertyChanged(value);
            }
        }
    }

    public override List<ElementCompartmentType> GetCompartmentTypes()
    {
        // Operations and constraints get their own compartment kinds. Properties, parts,
        // references and values all fall through to attributes compartments.
        return [ElementCompartmentType.PropertiesCompartment, ElementCompartmentType.OperationsCompartment, ElementCompartmentType.ConstraintsCompartment, ElementCompartmentType.PartsCompartment, ElementCompartmentType.ReferencesCompartment, ElementCompartmentType.ValuesCompartment];
    }

    public override void InitializeLists()
    {
        base.InitializeLists();
        Compartments = GetCompartmentTypes().Select(x => SysMLCompartments.Create(this, x)).ToList();
    }

    public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLBlock(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        // The attribute is written only when true, and before the compartments, since an
        // XmlTextWriter accepts attributes only ahead of the element's content. On load, any value
        // other than the exact text true gives false.
        if (isAbstract)
            xw.WriteAttributeString("abstract", "true");
        SaveCompartments(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        isAbstract = GarreTix.Common.Utils.XmlUtils.GetValue(elem.Attribute("abstract")) == "true";
        LoadCompartments(elem);
    }
}
