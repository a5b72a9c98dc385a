/*
 * Holds the condition expression text of a SysML 2 element as a diagram field. The Condition
 * property tracks changes and respects locking, and load and save read and write it as a condition
 * child element.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2.Fields;

/// <summary>
/// A SysML 2 condition field, displaying a condition expression.
/// </summary>
public class SysMLConditionField : SysMLField
{
    public const string FieldTypeName = "sysml2-condition-field";
    public override string TypeName => FieldTypeName;

    private string? condition;

    /// <summary>The condition expression text.</summary>
    [Comparable, ModelPart]
    public virtual string? Condition
    {
        get => condition;
        set
        {
            // Returns early when the value is unchanged or the field is locked, so MarkAsChanged
            // and OnPropertyChanged run only on a real edit.
            if (condition == value || IsLocked()) return;
            MarkAsChanged();
            condition = value;
            OnPropertyChanged(value, nameof(Condition));
        }
    }

    public SysMLConditionField() { }

    public SysMLConditionField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage) { }

    protected override void LoadFromXElement(Project project, XElement elem)
    {
        base.LoadFromXElement(project, elem);
        var conditionElem = elem.Element("condition");
        if (conditionElem is not null)
        {
            // Writes the backing field directly and bypasses the setter's lock check, change
            // marking and notification; if there is no condition element, the value is left as it
            // was.
            condition = XmlUtils.GetValue(conditionElem);
        }
    }

    protected override void SaveSysMLFieldData(XmlTextWriter xw, SysMLField sysMLField)
    {
        // The element is written even when condition is null, so the saved XML always contains it.
        xw.WriteStartElement("condition");
        xw.WriteString(condition);
        xw.WriteEndElement();
    }
}
