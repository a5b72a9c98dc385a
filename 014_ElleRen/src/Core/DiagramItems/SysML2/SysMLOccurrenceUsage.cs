/*
 * Holds an occurrence usage's two flags, whether it is an individual and which portion it is, and
 * changes them only through change-tracking setters. It derives the textual keyword from both
 * flags. Saving and loading each handle the usage base's details first and then an occurrence
 * child element, so the two sides must stay in step.
 */
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 occurrence usage, typed by an occurrence definition: a whole
/// occurrence, or one of its portions (a timeslice or a snapshot), possibly an individual.
/// </summary>
public class SysMLOccurrenceUsage : SysMLUsage<ConcreteSysMLOccurrence>, ISysMLOccurrenceUsage
{
    private bool isIndividual;
    private SysMLPortionKind portionKind;

    public override string TypeName => "sysml2-occurrence";

    public SysMLOccurrenceUsage()
    {
    }

    public SysMLOccurrenceUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLOccurrenceUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    [Comparable]
    [ModelPart]
    public bool IsIndividual
    {
        get => isIndividual;
        set
        {
            // The setter ignores a change when the value is the same or the element is locked;
            // otherwise it marks the element changed, sets the field and raises the change.
            if (isIndividual != value && !IsLocked())
            {
                MarkAsChanged();
                isIndividual = value;
                OnPropertyChanged(value);
            }
        }
    }

    [Comparable]
    [ModelPart]
    public SysMLPortionKind PortionKind
    {
        get => portionKind;
        set
        {
            if (portionKind != value && !IsLocked())
            {
                MarkAsChanged();
                portionKind = value;
                OnPropertyChanged(value);
            }
        }
    }

    /// <summary>
    /// The occurrence definition that types the usage: its first typing definition.
    /// </summary>
    public SysMLOccurrenceDefinition Definition
    {
        get => TypingElement as SysMLOccurrenceDefinition;
        set => TypingElement = value;
    }

    public override ConcreteSysMLOccurrence CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLOccurrence(this, bounds);
    }

    /// <summary>
    /// "timeslice" or "snapshot" for a portion, else "occurrence"; "individual" goes before it.
    /// </summary>
    public override string GetSysMLElementTextDefinitionName()
    {
        // Any other portion kind falls back to "occurrence"; for example, an individual timeslice
        // yields "individual timeslice".
        var keyword = portionKind switch
        {
            SysMLPortionKind.Timeslice => "timeslice",
            SysMLPortionKind.Snapshot => "snapshot",
            _ => "occurrence",
        };
        return isIndividual ? "individual " + keyword : keyword;
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("occurrence");
        if (isIndividual)
            xw.WriteAttributeString("individual", "true");
        // The portion is always written by its enum name, while individual is written only when
        // true, so a missing attribute reads back as false.
        xw.WriteAttributeString("portion", portionKind.ToString());
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        var o = elem?.Element("occurrence");
        // Loading sets the fields directly, which skips the setters' lock check, change marking
        // and change events.
        isIndividual = XmlUtils.GetValue(o?.Attribute("individual")) == "true";
        // If the attribute is missing or names no SysMLPortionKind, TryParse fails and leaves
        // portionKind at the enum's default; the result is not checked.
        Enum.TryParse(XmlUtils.GetValue(o?.Attribute("portion")), out portionKind);
    }
}
