using System;
using System.Collections.Generic;
using System.Xml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Uml;

/// <summary>
/// Intermediate UML type whose overrides pass every call on to UmlNamedElement unchanged.
/// </summary>
[Serializable]
public abstract class UmlPackageableElement<T> : UmlNamedElement<T>, IUmlPackageableElement
    where T : class, IConcreteDiagramElement
{
    public UmlPackageableElement(Project project, string name)
        : base(project, name)
    {
    }

    public UmlPackageableElement(Project project, string name, string id)
        : base(project, name, id)
    {
    }

    protected UmlPackageableElement()
    {
    }

    /// <summary>
    /// Copies common properties of the current object to target.
    /// </summary>
    /// <param name="target"> target the properties copied to.</param>
    /// <param name="copyUid">Flag indicating whether or not the uid should be copied (also).</param>
    public override void CopyPropertiesTo(IModelElement target, bool copyUid)
    {
        base.CopyPropertiesTo(target, copyUid);
    }

    public override void UpdateAfterDeserialization(List<IConcreteDiagramElement> items)
    {
        base.UpdateAfterDeserialization(items);
    }

    public override void SaveItemAttributes(XmlTextWriter xw)
    {
        base.SaveItemAttributes(xw);
    }

    /// <summary>
    /// Writes no extra XML, so derived classes such as UmlPackage call this first and append their
    /// own elements after it.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement xelem)
    {
        base.SetDetailsFromXElement(reader, xelem);
    }

    /// <summary>
    /// Returns true if "this" is equal to item.
    /// </summary>
    public override bool IsEqual(ModelElement item)
    {
        return base.IsEqual(item);
    }
}
