using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.ProjectXml;

namespace ElleRen.Core.Diagrams.UmlDiagrams;

/// <summary>
/// Uml Diagram Parameter.
/// </summary>
    #nullable disable
    [System.Serializable]
    public class UmlDiagramParameter
{
    private string name;
    /// <summary>
    /// A parameter with no other values starts with the void type and the input kind.
    /// </summary>
    private UmlType type = UmlType.Void;
    private UmlDiagramParameterKind kind = UmlDiagramParameterKind.Input;

    /// <summary>
    /// Gets or sets the parameter name.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    /// <summary>
    /// Gets or sets the parameter type.
    /// </summary>
    /// <value>The type.</value>
    public UmlType Type
    {
        get { return this.type; }
        set { this.type = value; }
    }

    /// <summary>
    /// Gets or sets the parameter kind.
    /// </summary>
    public UmlDiagramParameterKind Kind
    {
        get { return this.kind; }
        set { this.kind = value; }
    }

    public UmlDiagramParameter()
    {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="UmlDiagramParameter"/> class.
    /// </summary>
    public UmlDiagramParameter(string name, UmlType type, UmlDiagramParameterKind kind)
    {
        this.name = name;
        this.type = type;
        this.kind = kind;
    }

    /// <summary>
    /// Creates a new instance of the <see cref="UmlDiagramParameter"/> class.
    /// </summary>
    /// <param name="parameter">The parameter.</param>
    public UmlDiagramParameter(UmlDiagramParameter parameter)
    {
        this.CopyFrom(parameter);
    }

    /// <summary>
    /// Copies the values from specified parameter.
    /// </summary>
    /// <param name="parameter">The parameter.</param>
    public void CopyFrom(UmlDiagramParameter parameter)
    {
        // Copies the type by reference, so both parameters share one UmlType object; a null
        // parameter throws.
        this.kind = parameter.kind;
        this.name = parameter.name;
        this.type = parameter.type;
    }

        public void Save(System.Xml.XmlTextWriter xw)
    {
        xw.WriteStartElement("parameter");
        xw.WriteAttributeString("name", this.name);
        xw.WriteAttributeString("type", this.type.Name);
        // Both the type name and its id are written, so loading can find the type by id or create
        // it from the name.
        xw.WriteAttributeString("type-id", this.type.Id);
        // Input is the default and is left out; loading reads a missing kind back as Input.
        if (this.kind != UmlDiagramParameterKind.Input)
            xw.WriteAttributeString("kind", UmlDiagramParameter.KindToString(this.kind));
        xw.WriteEndElement();
    }

    private static string KindToString(UmlDiagramParameterKind kind)
    {
        switch (kind)
        {
            case UmlDiagramParameterKind.Input:
                return "in";
            case UmlDiagramParameterKind.Output:
                return "out";
            case UmlDiagramParameterKind.InputOutput:
                return "inout";
            default:
                // An unknown kind writes an empty string, and KindFromString turns that back into
                // Input.
                return "";
        }
    }

    private static UmlDiagramParameterKind KindFromString(string kind)
    {
        switch (kind)
        {
            case "in":
                return UmlDiagramParameterKind.Input;
            case "out":
                return UmlDiagramParameterKind.Output;
            case "inout":
                return UmlDiagramParameterKind.InputOutput;
            default:
                // Any unknown, empty or missing value falls back to Input, so a bad kind in the
                // file never makes loading fail.
                return UmlDiagramParameterKind.Input;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UmlDiagramParameter"/> class from xml element.
    /// </summary>
    /// <param name="project">Current project.</param>
    /// <param name="xElem">Xml element that is used to create parameter.</param>
    /// <returns>New parameter instance.</returns>
    public static UmlDiagramParameter FromXElement(Project project, XElement xElem)
    {
        // Sets the fields directly through an object initializer; the type comes from the
        // project's type manager and is created there if no type has that id.
        return new UmlDiagramParameter()
        {
            name = XmlUtils.GetValue(xElem.Attribute("name")),
            type = project.TypeManager.GetTypeOrCreateNew(SimXmlReader.GetValue(xElem.Attribute("type-id")), SimXmlReader.GetValue(xElem.Attribute("type"))),
            kind = UmlDiagramParameter.KindFromString(XmlUtils.GetValue(xElem.Attribute("kind")))
        };
    }
}
