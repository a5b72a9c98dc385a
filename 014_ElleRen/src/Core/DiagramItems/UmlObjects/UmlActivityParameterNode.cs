/*
 * Models an activity parameter node as a project element that can be drawn as a
 * ConcreteUmlActivityParameterNode. It carries a UML type, direction, default value, multiplicity,
 * ordering and uniqueness. Public setters call MarkAsChanged only when the value differs, while
 * CopyFrom and SetDetailsFromXElement write the fields directly and so mark nothing. SaveDetail
 * and SetDetailsFromXElement share the "activity-parameter" element and its attribute names, so
 * renaming one side means renaming the other. GetParameterString builds the one-line text form
 * from direction, name and type.
 */
using System;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Cloning;
using GarreTix.Common.Cloning;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects.Serializers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Searching;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlActivityParameterNode : ModelElement<ConcreteUmlActivityParameterNode>, IBorderElement, IUmlParameter
    {
        /// <summary>
        /// Four container types plus a null entry. The array is static and shared by every
        /// instance, and AllowedContainers hands out this same array, so changing an entry through
        /// it changes it for all nodes.
        /// </summary>
        private static readonly Type[] allowedContainers = new Type[] { typeof(UmlActivity), typeof(UmlLoopNode), typeof(UmlConditionalNode), typeof(UmlFrame), null };

        [OnlyReferenceCopy]
        private UmlType type = UmlType.Void;

        private ParameterDirectionType direction = ParameterDirectionType.NotSpecified;

        private string defaultValue;
        private string multiplicity;
        private Ordering ordering;
        private Uniqueness uniqueness;

        public override string TypeName
        {
            get { return "activity-parameter-node"; }
        }

        public override bool AllowContainerChange
        {
            get { return true; }
        }

        public override Type[] AllowedContainers
        {
            get { return allowedContainers; }
        }

        [Comparable]
        public UmlType Type
        {
            get { return type; }
            // A null value is stored as UmlType.Void, so this setter never leaves Type null. On a
            // change the old type gets RemoveIfTemporary before the swap and the new one gets
            // NotifyReference after it.
            set
            {
                if (type != value)
                {
                    MarkAsChanged();

                    type.RemoveIfTemporary(this);
                    type = value ?? UmlType.Void;
                    type.NotifyReference(this);
                }
            }
        }

        [Comparable]
        public string DefaultValue
        {
            get { return defaultValue; }
            set
            {
                // The node is marked only when the new string differs by ordinal comparison;
                // assigning an equal value leaves it unmarked. Direction, Multiplicity, Ordering
                // and Uniqueness follow the same pattern.
                if (defaultValue != value)
                    MarkAsChanged();

                defaultValue = value;
            }
        }

        [Comparable]
        public ParameterDirectionType Direction
        {
            get { return direction; }
            set
            {
                if (direction != value)
                    MarkAsChanged();

                direction = value;
            }
        }

        public VisibilityType Visibility { get; set; }

        /// <summary>
        /// Goes through the Ordering property, so a change made via IUmlMultiplicityElement is
        /// marked like a direct one.
        /// </summary>
        Ordering IUmlMultiplicityElement.Ordered
        {
            get { return Ordering; }
            set { Ordering = value; }
        }

        /// <summary>
        /// The memento is constructed before Type is assigned, so anything it records from this
        /// node predates the change; the caller gets it back.
        /// </summary>
        public BasicMemento ChangeType(UmlType newType)
        {
            var memento = new TypedElementMemento(this);
            Type = newType;
            return memento;
        }

        [Comparable]
        public string Multiplicity
        {
            get { return multiplicity; }
            set
            {
                if (multiplicity != value)
                    MarkAsChanged();

                multiplicity = value;
            }
        }

        [Comparable]
        public Ordering Ordering
        {
            get { return ordering; }
            set
            {
                if (ordering != value)
                    MarkAsChanged();

                ordering = value;
            }
        }

        [Comparable]
        public Uniqueness Uniqueness
        {
            get { return uniqueness; }
            set
            {
                if (uniqueness != value)
                    MarkAsChanged();

                uniqueness = value;
            }
        }

        protected UmlActivityParameterNode()
        {
        }

        public UmlActivityParameterNode(Project project, string name)
            : base(project, name)
        {
        }

        public UmlActivityParameterNode(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public UmlActivityParameterNode(Project project, UmlActivityParameterNode parameter)
            : base(project, parameter.Name)
        {
            CopyFrom(parameter);
        }

        /// <summary>
        /// Copies fields directly rather than through the properties, so no MarkAsChanged,
        /// RemoveIfTemporary or NotifyReference call happens and both nodes refer to the same
        /// UmlType object. Visibility is not copied.
        /// </summary>
        public void CopyFrom(UmlActivityParameterNode parameter)
        {
            defaultValue = parameter.defaultValue;
            direction = parameter.direction;
            multiplicity = parameter.multiplicity;
            Name = parameter.Name;
            ordering = parameter.ordering;
            type = parameter.type;
            uniqueness = parameter.uniqueness;
        }

        public override ConcreteUmlActivityParameterNode CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlActivityParameterNode(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Each attribute is written only when it differs from its default: non-empty strings,
            // a direction other than NotSpecified, and non-default Ordering and Uniqueness. A node
            // with just a name and type saves nothing beyond what SaveTypeReference writes.
            xw.WriteStartElement("activity-parameter");
            SimXmlWriter.SaveTypeReference(xw, type);

            if (!string.IsNullOrEmpty(defaultValue))
                xw.WriteAttributeString("default-value", DefaultValue);

            if (!string.IsNullOrEmpty(Multiplicity))
                xw.WriteAttributeString("multiplicity", Multiplicity);

            if (direction != ParameterDirectionType.NotSpecified)
                xw.WriteAttributeString("direction", ParameterDirectionSerializer.ToString(direction));

            if (ordering != default(Ordering))
                xw.WriteAttributeString("ordering", OrderingSerializer.ToString(ordering));

            if (uniqueness != default(Uniqueness))
                xw.WriteAttributeString("uniqueness", UniquenessSerializer.ToString(uniqueness));

            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement elemParameter = elem.Element("activity-parameter");

            // Without an "activity-parameter" element the fields keep their current values.
            // Otherwise every field is overwritten, each with whatever its reader or serializer
            // returns for a missing attribute, and the load itself marks no change.
            if (elemParameter != null)
            {
                type = reader.LoadTypeReference(elemParameter);
                defaultValue = SimXmlReader.GetValue(elemParameter.Attribute("default-value"));
                multiplicity = SimXmlReader.GetValue(elemParameter.Attribute("multiplicity"));
                direction = ParameterDirectionSerializer.FromString(XmlUtils.GetValue(elemParameter.Attribute("direction")));
                ordering = OrderingSerializer.FromString(SimXmlReader.GetValue(elemParameter.Attribute("ordering")));
                uniqueness = UniquenessSerializer.FromString(SimXmlReader.GetValue(elemParameter.Attribute("uniqueness")));
            }
        }

        public string GetParameterString()
        {
            StringBuilder parameterString = new StringBuilder();

            // Parts go in as direction, name, then type. Direction text "In", name "count" and
            // type name "int" give "in count : int " with a trailing space. A NotSpecified
            // direction and a Void or null type are left out, which gives just the name.
            if (direction != ParameterDirectionType.NotSpecified)
            {
                parameterString.Append(direction.ToString().ToLower());
                parameterString.Append(" ");
            }

            parameterString.Append(Name);

            if (type != null && type != UmlType.Void)
            {
                parameterString.Append(" : ");
                parameterString.Append(Type.Name);
                parameterString.Append(" ");
            }

            return parameterString.ToString();
        }
    }
}
