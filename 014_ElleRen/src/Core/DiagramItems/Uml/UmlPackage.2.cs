using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml;

/// <summary>
/// Base class for UML Package diagram item.
/// </summary>
/// <typeparam name="T"></typeparam>
[Serializable]
[ModelElement(Name = "UmlPackage")]
public abstract class UmlPackage<T> : UmlPackageableElement<T>, IUmlNamespace, IUmlEntity, IMultiMementoOriginator, IUmlPackage
    where T : class, IConcreteDiagramElement
{
    /// <summary>
    /// Null or whitespace means no URI, and then nothing is written to the project XML.
    /// </summary>
    private string uri;

    /// <summary>
    /// A Uniform Resource Identifier (URI) may be supplied to a Package instance. The URI identifies a <see cref="Package"/>
    /// that may be supplied by external tools or systems. This might be, for instance, a package of UML functionality or
    /// components that extends the environment.
    /// </summary>
    [Comparable]
    [ModelPart]
    public string Uri
    {
        get { return uri; }
        set
        {
            // Only a real change on an unlocked package marks it changed and raises the
            // notification; setting the same value does nothing.
            if (uri != value && !IsLocked())
            {
                MarkAsChanged();
                uri = value;
                OnPropertyChanged(value, "Uri");
            }
        }
    }

    /// <summary>
    /// Returns true if this instance is a container (can/will hold ilists of other objects).
    /// </summary>
    public override bool IsContainer => true;

    /// <summary>
    /// Initializes a new, non-public instance of the <see cref = "UmlPackage"/> class.
    /// </summary>
    protected UmlPackage()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="UmlPackage" /> class.
    /// </summary>
    /// <param name="project"> The project. </param>
    public UmlPackage(Project project, string name)
        : base(project, name)
    {
    }

    public UmlPackage(Project project, string name, string id)
        : base(project, name, id)
    {
    }

    /// <summary>
    ///     Writes this instance out.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);

        // A whitespace-only URI is treated as absent, so after a save and reload it comes back as
        // null instead of the spaces.
        if (!string.IsNullOrWhiteSpace(uri))
        {
            xw.WriteStartElement("package");
            xw.WriteAttributeString("uri", uri);
            xw.WriteEndElement();
        }
    }

    /// <summary>
    /// Parse and Deserialize from Xml.
    /// </summary>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);

        // With no "package" child the field keeps its current value, so loading an element saved
        // without a URI does not clear it.
        XElement nelem = elem.Element("package");
        if (nelem == null)
        {
            return;
        }

        // Assigns the backing field directly, skipping the lock check, the change mark and the
        // property notification that the Uri setter applies.
        uri = XmlUtils.GetValue(nelem.Attribute("uri"));
    }
}
