/*
 * Keeps the expandable element that an expansion table shows and saves it as an element-ref id
 * inside an expansion-table XML element. Loading has two steps: SetDetailsFromXElement keeps only
 * the id string, and BindToEntities later looks that id up in the project to get the live element.
 * Setting the property and a successful bind both invalidate the layout of every instance.
 */
using System;
using GarreTix;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using GarreTix.Common.Utils;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

[Serializable]
public class ExpansionTable : SimpleUIObject<ConcreteExpansionTable>, IBindableFromProject
{
    private string expandedElementRef;
    private IExpandableElement expandedElement;

    public override string TypeName => "expansion-table";

    [Comparable]
    [ModelPart]
    public IExpandableElement ExpandedElement
    {
        get => expandedElement;
        set
        {
            // Assigning the same reference, or assigning while locked, changes nothing and raises
            // no event.
            if (!ReferenceEquals(expandedElement, value) && !IsLocked())
            {
                MarkAsChanged();
                this.expandedElement = value;
                OnPropertyChanged(value, "ExpandedElement");
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    protected ExpansionTable()
    {
    }

    public ExpansionTable(Project project, String name) : base(project, name)
    {
    }

    public ExpansionTable(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteExpansionTable CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteExpansionTable(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("expansion-table");
        // With no expanded element, the written element has no element-ref attribute; otherwise
        // the element is cast to ConcreteDiagramElement and its Iid is written.
        if (expandedElement != null)
            xw.WriteAttributeString("element-ref", ((ConcreteDiagramElement)expandedElement).Iid);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        // A null element or a missing expansion-table child leaves any earlier reference
        // unchanged.
        if (elem == null)
            return;
        XElement details = elem.Element("expansion-table");
        if (details != null)
        {
            expandedElementRef = details.Attribute("element-ref").GetValue();
        }
    }

    public bool BindToEntities(Project project)
    {
        if (!string.IsNullOrWhiteSpace(expandedElementRef))
        {
            IConcreteDiagramElement foundRef = project.FindConcreteElement(expandedElementRef);
            // If the id is not found, the method returns false and keeps expandedElementRef, so a
            // later call can try again.
            if (foundRef == null)
                return false;
            // The field is set directly, so unlike the setter this neither checks the lock nor
            // marks a change; a found element that is not IExpandableElement leaves it null.
            expandedElement = foundRef as IExpandableElement;
            expandedElementRef = null;
            InvalidateLayoutOfAllInstances();
        }
        return true;
    }

}
