/*
 * Model element for a SysML if-then action that adds a condition text to the base action usage.
 * The condition is edited through a lock-checked property. It is saved in an if element after the
 * base details and read back before the base details on load. It appears both as an extra if
 * stereotype field and as an if-condition compartment.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Items;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using ElleRen.Resources;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.SysML2;

public class SysMLIfThenAction : SysMLActionUsage<ConcreteSysMLIfThenAction>
{
    private string ifCondition = "";

    public override string TypeName => "sysml2-if-then-action";

    public override IReadOnlyList<StereotypeField> AdditionalStereotypeFields
    {
        // A new list is built on each read: the base fields are copied and the if field is
        // appended after them.
        get
        {
            var fields = new List<StereotypeField>(base.AdditionalStereotypeFields)
            {
                new(this, "if", null),
            };
            return fields.AsReadOnly();
        }
    }

    [Projecting.Comparison.Comparable]
    [Projecting.Model.ModelPart]
    public string IfCondition
    {
        get => ifCondition;

        set
        {
            // Unchanged values and locked elements are ignored. Otherwise the change is marked,
            // then the value is stored and announced.
            if (ifCondition != value && !IsLocked())
            {
                MarkAsChanged();
                ifCondition = value;
                OnPropertyChanged(value);
            }
        }
    }


    public SysMLIfThenAction()
    {
    }

    public SysMLIfThenAction(Project project, string name)
        : base(project, name)
    {
    }

    public SysMLIfThenAction(Project project, string name, string id)
        : base(project, name, id)
    {
    }

    public override ConcreteSysMLIfThenAction CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLIfThenAction(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);

        xw.WriteStartElement("if");
        // The condition field starts empty, so an unedited action writes an empty condition
        // attribute.
        xw.WriteAttributeString("condition", ifCondition);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        var ifElem = elem.Element("if");

        // When the if element is absent, the condition keeps its current value.
        if (ifElem != null)
        {
            ifCondition = XmlUtils.GetValue(ifElem.Attribute("condition"));
        }

        base.SetDetailsFromXElement(reader, elem);
    }

    public override IList<SysMLField> GetFixedSysMLFields()
    {
        // The base fields are copied into a new list so that the condition compartment can be
        // appended after them.
        var fields = base.GetFixedSysMLFields().ToList();

        fields.Add(
            new SysMLIfConditionField(this)
            { Kind = SysMLCompartmentKind.IfCondition });

        return fields;
    }
}
