/*
 * Models a SysML requirement as a model element that adds a text body and a requirement id,
 * creates its diagram shape, stores the text as XML detail and exposes both values as named
 * fields. Edits through a navigable field are matched by name against GetFields and routed to the
 * string-keyed SetField. Any other name falls through to the base class. The id has no field of
 * its own and lives in the base CustomID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Diagrams.Traversal;
using ElleRen.ProjectXml;
using GarreTix.Common.Extensions;
using GarreTix.Common.Utils;
using ElleRen.Common;
using ElleRen.Resources;
using GarreTix.Common.Attributes;

namespace ElleRen.Core.DiagramItems.SysML
{
    [System.Serializable]
    [Obsolete]
    public class SysMLRequirement : ModelElement<ConcreteSysMLRequirement>, ISysMLEntity
    {
        private string text;
        public override string TypeName
        {
            get { return "sysml-requirement"; }
        }

        [Comparable]
        public string Text
        {
            get { return this.text; }
            set
            {
                // Assigning the same value or editing a locked element does nothing, so no change
                // is marked and no notification is raised.
                if (text != value && !IsLocked())
                {
                    MarkAsChanged();
                    this.text = value;
                    OnPropertyChanged(value, "Text");
                }
            }
        }

        /// <summary>
        /// Reads and writes CustomID directly, so it shares that value with the base element.
        /// </summary>
        public string RequirementId
        {
            get { return this.CustomID; }
            set { this.CustomID = value; }
        }

        protected SysMLRequirement()
        {
        }

        public SysMLRequirement(Project project, string name)
            : base(project, name)
        {
        }

        public SysMLRequirement(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteSysMLRequirement CreateTypedDiagramElement(RectangleF bounds)
        {
            return (ConcreteSysMLRequirement)new ConcreteSysMLRequirement(this, bounds);
        }


        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteElementString("text", this.text);
        }

        /// <summary>
        /// Assigns the backing field, not the Text property, so loading ignores the lock and raises
        /// no change notification.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElement)
        {
            this.text = XmlUtils.GetValue(xElement.Element("text"));

            String reqIdElem = XmlUtils.GetValue(xElement.Element("requirement-id"));
            // A blank or missing requirement-id element leaves CustomID as it was.
            if (!string.IsNullOrWhiteSpace(reqIdElem))
            {
                this.RequirementId = reqIdElem;
            }
        }

        /// <summary>
        /// Builds a new list on each call holding the current values, under the names "text" and
        /// "id".
        /// </summary>
        public List<FixedField> GetFields()
        {
            List<FixedField> fields = new List<FixedField>() {
                new FixedField(this, "text", "text", Text),
                new FixedField(this, "id", "id", RequirementId)
            };
            return fields;
        }

        public bool SetField(String fieldName, String newValue)
        {
            // Returns true for either known name even when the element is locked and the Text
            // setter ignores the value.
            switch (fieldName)
            {
                case "text":
                    Text = newValue;
                    return true;
                case "id":
                    RequirementId = newValue;
                    return true;
            }
            return false;
        }

        public String GetField(String fieldName)
        {
            switch (fieldName)
            {
                case "text":
                    return Text;
                case "id":
                    return RequirementId;
            }
            // Any name other than "text" or "id" gives null.
            return null;
        }

        /// <summary>
        /// For example, a field named "id" sets RequirementId, returns true and gives no memento,
        /// while a field named "name" goes to the base method.
        /// </summary>
        public override bool SetField(DiagramNavigableField field, string newValue,
            out BasicMemento dependantChangeMemento)
        {
            foreach (FixedField fixedField in GetFields())
            {
                if (fixedField.Name == field.Name)
                {

                    if (SetField(fixedField.Name, newValue))
                    {
                        dependantChangeMemento = null;
                        return true;
                    }
                }

            }
            return base.SetField(field, newValue, out dependantChangeMemento);
        }
    }
}
