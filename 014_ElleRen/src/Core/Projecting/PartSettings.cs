using System.ComponentModel;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The parts that a diagram shows on its elements where an element sets none of its own: the
    /// diagram part switches turn these on and off, and the elements read them through their
    /// ParentDiagram.
    /// </summary>
    public class PartSettings
    {
        public bool ShowID { get; set; }
        public bool ShowName { get; set; } = true;
        public bool ShowParentName { get; set; }
        public bool ShowStereotypes { get; set; } = true;
        public bool ShowTaggedValues { get; set; } = true;
        public bool ShowDescription { get; set; }
        public bool ShowFieldDescription { get; set; }
        public bool ShowEmptyCompartments { get; set; } = true;
        public bool ShowFields { get; set; } = true;
        public bool ShowSpecialIndicators { get; set; } = true;
        public bool ShowAttributes { get; set; } = true;
        public bool ShowAttributeVisibility { get; set; } = true;
        public bool ShowAssociationAttributes { get; set; }
        public bool ShowInheritedFields { get; set; }
        public bool ShowSuperElementsNames { get; set; }
        public bool ShowOperations { get; set; } = true;
        public bool ShowOperationVisibility { get; set; } = true;
        public bool ShowOperationParameters { get; set; } = true;
        public bool ShowTemplateParameters { get; set; } = true;
        public bool ShowExtensionPoints { get; set; } = true;
        public bool ShowNullability { get; set; }
        public bool ShowLabels { get; set; } = true;
        public bool ShowSequenceNumber { get; set; } = true;

        /// <summary>How the diagram writes the names of its elements whose own name style is Default.</summary>
        public NameStyle NameStyle { get; set; }

        /// <summary>
        /// Writes the settings that differ from a new diagram's as attributes of a part-settings
        /// element; nothing when none differs.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            PartSettings defaults = new PartSettings();
            var changed = GetType().GetProperties().Where(p => !Equals(p.GetValue(this), p.GetValue(defaults))).ToList();
            if (changed.Count == 0) return;
            xw.WriteStartElement("part-settings");
            foreach (var property in changed)
                xw.WriteAttributeString(property.Name, TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(property.GetValue(this)));
            xw.WriteEndElement();
        }

        /// <summary>Reads what Save wrote; a file without it leaves the settings as they are.</summary>
        public void Load(XElement elem)
        {
            foreach (XAttribute attribute in elem?.Attributes() ?? Enumerable.Empty<XAttribute>())
                if (GetType().GetProperty(attribute.Name.LocalName) is { } property)
                    property.SetValue(this, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value));
        }
    }
}
