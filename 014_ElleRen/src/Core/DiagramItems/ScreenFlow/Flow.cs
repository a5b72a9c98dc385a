/*
 * Model side of a screen flow relation. It holds an interaction type, a navigation mode and a
 * referenced element, each behind a setter that ignores unchanged values and locked elements.
 * Otherwise a setter marks the element changed and raises a property change. Saving writes the two
 * enums by name and the reference by its Uid. Loading keeps only the id, and ReplacePlaceholders
 * resolves it by searching all the project's repositories.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// Screen flow: the way from one screen to another, taken by the interaction of its type on the
/// referenced element (a button of the screen's mock-up, say) and opened in its navigation mode.
/// </summary>
[Serializable]
public class Flow : AbstractRelation<ConcreteFlow>
{
    private InteractionType interactionType;
    private NavigationMode navigationMode;
    private IModelElement referencedElement;
    /// <summary>Id of the referenced element read from the project file, bound by ReplacePlaceholders.</summary>
    private string referencedElementId;

    protected Flow()
    {
    }

    public Flow(Project project, string name) : base(project, name)
    {
    }

    public Flow(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "screenflow-flow";

    public InteractionType InteractionType
    {
        get { return interactionType; }
        set
        {
            // An equal value or a locked element does nothing: no change flag and no event.
            // MarkAsChanged runs before the field is written.
            if (interactionType != value && !IsLocked())
            {
                MarkAsChanged();
                interactionType = value;
                OnPropertyChanged(value, nameof(InteractionType));
            }
        }
    }

    public NavigationMode NavigationMode
    {
        get { return navigationMode; }
        set
        {
            if (navigationMode != value && !IsLocked())
            {
                MarkAsChanged();
                navigationMode = value;
                OnPropertyChanged(value, nameof(NavigationMode));
            }
        }
    }

    public IModelElement ReferencedElement
    {
        get { return referencedElement; }
        set
        {
            if (referencedElement != value && !IsLocked())
            {
                MarkAsChanged();
                referencedElement = value;
                OnPropertyChanged(value, nameof(ReferencedElement));
            }
        }
    }

    public override ConcreteFlow CreateTypedDiagramElement(RectangleF bounds)
    {
        // The bounds are not passed on; the flow's shape is built from the model element alone.
        return new ConcreteFlow(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("flow");
        xw.WriteAttributeString("interaction", interactionType.ToString());
        xw.WriteAttributeString("navigation", navigationMode.ToString());
        // Without a reference the attribute is left out. Loading then stores no id, and
        // ReplacePlaceholders has nothing to resolve.
        if (referencedElement != null)
            xw.WriteAttributeString("referenced-element", referencedElement.Uid);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        XElement flowElem = elem.Element("flow");
        // A file without the "flow" element leaves all three settings as they were.
        if (flowElem == null)
            return;
        // Loading writes the fields directly, bypassing the setters, so it neither checks the lock
        // nor marks the element changed. A value that fails TryParse leaves the field as it was.
        if (Enum.TryParse(SimXmlReader.GetValue(flowElem.Attribute("interaction")), out InteractionType interaction))
            interactionType = interaction;
        if (Enum.TryParse(SimXmlReader.GetValue(flowElem.Attribute("navigation")), out NavigationMode navigation))
            navigationMode = navigation;
        // Only the id is kept here; the element object is bound later by ReplacePlaceholders.
        referencedElementId = SimXmlReader.GetValue(flowElem.Attribute("referenced-element"));
    }

    public override void ReplacePlaceholders()
    {
        base.ReplacePlaceholders();
        // A reference that is already set is kept, and an empty id triggers no lookup.
        if (referencedElement == null && !string.IsNullOrEmpty(referencedElementId))
            referencedElement = Project.FindModelElementInAllRepositories(referencedElementId);
    }
}
