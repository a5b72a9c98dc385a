/*
 * Adds port attributes to an AUTOSAR element with data fields: whether it is a service port, its
 * AsPortType and its interface type. Each setter ignores an unchanged value and otherwise marks a
 * change, stores the value and invalidates the layout of all instances. SaveDetail writes one
 * as-port element holding only non-default attributes and then lets the base write the data
 * fields; SetDetailsFromXElement reads the as-port element before the base reads the fields,
 * matching that order.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Autosar;

/// <summary>
/// An AUTOSAR port: required or provided, a service port or not, typed by its interface, with
/// its data fields.
/// </summary>
[Serializable]
public abstract class AsPort<T> : AsElementWithDataFields<T> where T : IConcreteDiagramElement
{
    private bool isService;
    private AsPortType portType;
    /// <summary>
    /// Starts as UmlType.Void, the same value the Type setter stores for null.
    /// </summary>
    private UmlType type = UmlType.Void;

    protected AsPort() { }

    protected AsPort(Project project, string name) : base(project, name) { }

    protected AsPort(Project project, string name, string id) : base(project, name, id) { }

    [Comparable]
    public bool IsService
    {
        get { return isService; }
        set
        {
            if (isService != value)
            {
                MarkAsChanged();
                isService = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    [Comparable]
    public AsPortType PortType
    {
        get { return portType; }
        set
        {
            if (portType != value)
            {
                MarkAsChanged();
                portType = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    /// <summary>The port's interface; null is stored as UmlType.Void.</summary>
    [Comparable]
    public UmlType Type
    {
        get { return type; }
        set
        {
            if (type != value)
            {
                MarkAsChanged();
                type = value ?? UmlType.Void;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("as-port");
        if (isService) xw.WriteAttributeString("service", SimXmlWriter.BooleanToString(true));
        if (portType != AsPortType.Unspecified) xw.WriteAttributeString("port-type", portType.ToString());
        // A type that UmlType.IsEmpty reports as empty writes no reference, and on load a port
        // element with neither type nor type-id keeps the current type.
        if (!UmlType.IsEmpty(type)) SimXmlWriter.SaveTypeReference(xw, type);
        xw.WriteEndElement();
        base.SaveDetail(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        var portElem = elem.Element("as-port");
        // Without an as-port element, the service flag, port type and interface type all keep what
        // they held.
        if (portElem != null)
        {
            isService = SimXmlReader.GetBoolean(portElem.Attribute("service"));
            // A missing or unknown port-type resets portType to the enum's default value, since
            // TryParse writes default(AsPortType) on failure.
            Enum.TryParse(SimXmlReader.GetValue(portElem.Attribute("port-type")), out portType);
            if (portElem.Attribute("type") != null || portElem.Attribute("type-id") != null)
                type = reader.LoadTypeReference(portElem);
        }
        base.SetDetailsFromXElement(reader, elem);
    }
}
