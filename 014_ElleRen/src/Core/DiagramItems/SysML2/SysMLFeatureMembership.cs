/*
 * Model element for a SysML feature membership relationship that adds one composite flag to its
 * base. The flag is edited through a guarded property that marks the change and raises a
 * notification. It is written into a child membership element on save and read back from that
 * element on load.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using ElleRen.Resources;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.SysML2;

public class SysMLFeatureMembership : SysMLTypeRelationship<ConcreteSysMLFeatureMembership>
{
    private bool isComposite;

    public override string TypeName => "sysml2-feature-membership";

    [Comparable]
    [ModelPart]
    public bool IsComposite
    {
        get => isComposite;
        set
        {
            // Assignments are ignored when the value is unchanged or the element is locked.
            // Otherwise the change is marked before the field is updated and the notification is
            // raised.
            if (isComposite != value && !IsLocked())
            {
                MarkAsChanged();
                isComposite = value;
                OnPropertyChanged(value);
            }
        }
    }

    public SysMLFeatureMembership()
    {
    }

    public SysMLFeatureMembership(Project project, string name)
        : base(project, name)
    {
    }

    public SysMLFeatureMembership(Project project, string name, string id)
        : base(project, name, id)
    {
    }

    public override ConcreteSysMLFeatureMembership CreateTypedDiagramElement(RectangleF bounds)
    {
        // The bounds argument is not passed on; the shape is built from the model element alone.
        return new ConcreteSysMLFeatureMembership(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("membership");
        // The attribute is written only when the flag is true. On load a missing attribute falls
        // back to false, so both states round-trip.
        if (isComposite)
        {
            xw.WriteAttributeString("composite", XmlUtils.BooleanToString(isComposite));
        }
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
    {
        var elem = xElem.Element("membership");
        // Loading sets the field directly, bypassing the lock check and change tracking.
        isComposite = XmlUtils.GetBooleanValue(elem.Attribute("composite"), false);
    }
}
