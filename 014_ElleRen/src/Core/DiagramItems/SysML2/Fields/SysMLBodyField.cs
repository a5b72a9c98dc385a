/*
 * Holds the body expression text of a SysML 2 element as a diagram field. The Body property tracks
 * changes and respects locking, and load and save read and write the text as a single body child
 * element.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2.Fields;

/// <summary>
/// A SysML 2 body field displaying the text of a body expression.
/// </summary>
public class SysMLBodyField : SysMLField
{
    public const string FieldTypeName = "sysml2-body-field";
    public override string TypeName => FieldTypeName;

    private string? body;

    /// <summary>The full body expression text.</summary>
    [Comparable, ModelPart]
    public virtual string? Body
    {
        get => body;
        set
        {
            // Equal values and locked fields are ignored, so neither a change mark nor a property
            // notification is raised.
            if (body == value || IsLocked()) return;
            MarkAsChanged();
            body = value;
            OnPropertyChanged(value, nameof(Body));
        }
    }

    public SysMLBodyField() { }

    public SysMLBodyField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage) { }

    protected override void LoadFromXElement(Project project, XElement elem)
    {
        base.LoadFromXElement(project, elem);
        var bodyElem = elem.Element("body");
        if (bodyElem is not null)
        {
            // Sets the backing field directly, so loading skips the lock check, change marking and
            // notification. Without a body element, the earlier value stays.
            body = XmlUtils.GetValue(bodyElem);
        }
    }

    protected override void SaveSysMLFieldData(XmlTextWriter xw, SysMLField sysMLField)
    {
        xw.WriteStartElement("body");
        xw.WriteString(body);
        xw.WriteEndElement();
    }
}
