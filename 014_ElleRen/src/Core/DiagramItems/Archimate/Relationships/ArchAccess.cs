/*
 * Model-side relationship classes, one per relationship kind, each tied to its diagram element
 * type through the AbstractRelation<T> base and built on demand by CreateTypedDiagramElement. Most
 * classes only supply a fixed TypeName string, the constructors and an empty SaveDetail, and leave
 * loading to the inherited SetDetailsFromXElement. ArchAccess and ArchAssociation each carry one
 * extra property. SaveDetail writes it as a child element and SetDetailsFromXElement reads it
 * back. Their setters skip equal values, ignore writes while IsLocked() is true, and raise
 * OnPropertyChanged only after the field holds the new value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.TaggedValues;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ArchAccess : AbstractRelation<ConcreteArchAccess>
    {
        /// <summary>
        /// Fixed identifier for this relationship kind; every class in this file returns its own
        /// string of the same arch-prefixed form.
        /// </summary>
        public override string TypeName { get { return "arch-access"; } }

        /// <summary>
        /// Backing field for Direction. SetDetailsFromXElement assigns it directly, so loading
        /// bypasses the setter's lock check and change notifications.
        /// </summary>
        AccessDirection direction;
        [Comparable]
        [ModelPart]
        public AccessDirection Direction
        {
            get { return direction; }
            set
            {
                // Assigning the current value does nothing, so no change mark or event is raised
                // for a no-op edit.
                if (direction != value)
                {
                    // While the element is locked the new value is dropped without an error;
                    // callers cannot tell from the setter whether it took effect.
                    if (!IsLocked())
                    {
                        // Called before the field is assigned, so anything MarkAsChanged reads
                        // from this object still sees the old direction; OnPropertyChanged follows
                        // with the new value.
                        MarkAsChanged();
                        direction = value;
                        OnPropertyChanged(value, nameof(Direction));
                    }
                }
            }
        }

        /// <summary>
        /// Protected, so outside code creates access relations only through the constructors that
        /// take a project and a name.
        /// </summary>
        protected ArchAccess() { }
        public ArchAccess(Project project, string name) : base(project, name) { }
        public ArchAccess(Project project, string name, string id) : base(project, name, id) { }
        /// <summary>
        /// The bounds argument is not used; the diagram element is built from this model object
        /// alone.
        /// </summary>
        public override ConcreteArchAccess CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchAccess(this);

        /// <summary>
        /// Stereotypes are supported on the model, although ConcreteArchAccess reports
        /// AreStereotypesDisplayed as false and so does not draw them.
        /// </summary>
        public override bool HasStereotypes => true;

        /// <summary>
        /// Maps a direction to the lowercase token saved in the access element. The default label
        /// shares the Directional branch, so any value outside the three named members is written
        /// as "directional".
        /// </summary>
        public static string DirectionTypeToString(AccessDirection direction)
        {
            switch (direction)
            {
                case AccessDirection.NonDirectional: return "nondirectional";
                default:
                case AccessDirection.Directional: return "directional";
                case AccessDirection.BiDirectional: return "bidirectional";
            }
        }

        /// <summary>
        /// Inverse of DirectionTypeToString. Matching is exact and case-sensitive, so
        /// "Bidirectional" with a capital B, or a null string, falls into the default label and
        /// yields Directional.
        /// </summary>
        public static AccessDirection DirectionTypeFromString(string direction)
        {
            switch (direction)
            {
                case "nondirectional": return AccessDirection.NonDirectional;
                default:
                case "directional": return AccessDirection.Directional;
                case "bidirectional": return AccessDirection.BiDirectional;
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Base details are read first. The access element is optional, and a file without it
            // leaves direction as it was before this call.
            base.SetDetailsFromXElement(reader, elem);

            XElement acel = elem.Element("access");
            if (acel == null)
                return;

            // The attribute value goes through DirectionTypeFromString, so an unrecognised token
            // loads as Directional.
            direction = DirectionTypeFromString(acel.Attribute("direction").GetValue());
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Directional is saved by omission, and only the other two directions write an access
            // element; BiDirectional, for example, produces an access element with
            // direction="bidirectional". On load a missing element leaves the field as it was.
            if (direction != AccessDirection.Directional)
            {
                xw.WriteStartElement("access");
                xw.WriteAttributeString("direction", DirectionTypeToString(direction));
                xw.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Relation with no state of its own: SaveDetail adds nothing and loading uses the inherited
    /// SetDetailsFromXElement unchanged.
    /// </summary>
    [Serializable]
    public class ArchAggregation : AbstractRelation<ConcreteArchAggregation>
    {
        public override string TypeName { get { return "arch-aggregation"; } }

        protected ArchAggregation() { }
        public ArchAggregation(Project project, string name) : base(project, name) { }
        public ArchAggregation(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchAggregation CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchAggregation(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Same shape as ArchAggregation: a fixed type name, no extra state and an empty SaveDetail.
    /// </summary>
    [Serializable]
    public class ArchAssignment : AbstractRelation<ConcreteArchAssignment>
    {
        public override string TypeName { get { return "arch-assignment"; } }

        protected ArchAssignment() { }
        public ArchAssignment(Project project, string name) : base(project, name) { }
        public ArchAssignment(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchAssignment CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchAssignment(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }
    /// <summary>
    /// Adds one flag, IsDirected, which SaveDetail writes in an association element on every save,
    /// whereas ArchAccess omits the element for its default value.
    /// </summary>
    [Serializable]
    public class ArchAssociation : AbstractRelation<ConcreteArchAssociation>
    {
        public override string TypeName { get { return "arch-association"; } }

        /// <summary>
        /// Backing field; SetDetailsFromXElement writes it directly, skipping the setter.
        /// </summary>
        bool isDirected;
        [Comparable]
        [ModelPart]
        public bool IsDirected
        {
            get { return isDirected; }
            set
            {
                // Equal values and locked elements are ignored; OnPropertyChanged fires after the
                // assignment.
                if (isDirected != value)
                {
                    if (!IsLocked())
                    {
                        isDirected = value;
                        OnPropertyChanged(value, nameof(IsDirected));
                    }
                }
            }
        }
        protected ArchAssociation() { }
        public ArchAssociation(Project project, string name) : base(project, name) { }
        public ArchAssociation(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchAssociation CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchAssociation(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Written on every save, including when the flag is false; a non-directed association
            // still writes the flag through XmlUtils.BooleanToString(false).
            xw.WriteStartElement("association");
            xw.WriteAttributeString("directed", XmlUtils.BooleanToString(isDirected));
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Base details are read first. The null check on elem comes after that call, so it
            // guards only the lookups below.
            base.SetDetailsFromXElement(reader, elem);

            if (elem == null)
                return;

            XElement asel = elem.Element("association");
            // Without an association element the flag keeps its previous value.
            if (asel == null)
                return;

            isDirected = XmlUtils.GetBooleanValue(asel.Attribute("directed"), false);
        }
    }

    /// <summary>
    /// Stateless relation. Its diagram element hides itself when the source sits inside the target,
    /// as ConcreteArchComposition shows.
    /// </summary>
    [Serializable]
    public class ArchComposition : AbstractRelation<ConcreteArchComposition>
    {
        public override string TypeName { get { return "arch-composition"; } }

        protected ArchComposition() { }
        public ArchComposition(Project project, string name) : base(project, name) { }
        public ArchComposition(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchComposition CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchComposition(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Stateless relation; its diagram element always reports itself as directed.
    /// </summary>
    [Serializable]
    public class ArchFlow : AbstractRelation<ConcreteArchFlow>
    {
        public override string TypeName { get { return "arch-flow"; } }

        protected ArchFlow() { }
        public ArchFlow(Project project, string name) : base(project, name) { }
        public ArchFlow(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchFlow CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchFlow(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Stateless relation with the shared pattern: a type name, the constructors and an empty
    /// SaveDetail.
    /// </summary>
    [Serializable]
    public class ArchRealization : AbstractRelation<ConcreteArchRealization>
    {
        public override string TypeName { get { return "arch-realization"; } }

        protected ArchRealization() { }
        public ArchRealization(Project project, string name) : base(project, name) { }
        public ArchRealization(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchRealization CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchRealization(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// No extra properties; persistence beyond the base is empty, and drawing is handled entirely
    /// by ConcreteArchServing.
    /// </summary>
    [Serializable]
    public class ArchServing : AbstractRelation<ConcreteArchServing>
    {
        public override string TypeName { get { return "arch-serving"; } }

        protected ArchServing() { }
        public ArchServing(Project project, string name) : base(project, name) { }
        public ArchServing(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchServing CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchServing(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Stateless relation; nothing is written beyond the base, and loading is inherited.
    /// </summary>
    [Serializable]
    public class ArchSpecialization : AbstractRelation<ConcreteArchSpecialization>
    {
        public override string TypeName { get { return "arch-specialization"; } }

        protected ArchSpecialization() { }
        public ArchSpecialization(Project project, string name) : base(project, name) { }
        public ArchSpecialization(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchSpecialization CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchSpecialization(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Stateless relation whose diagram element draws the same arrow call as realization.
    /// </summary>
    [Serializable]
    public class ArchTriggering : AbstractRelation<ConcreteArchTriggering>
    {
        public override string TypeName { get { return "arch-triggering"; } }

        protected ArchTriggering() { }
        public ArchTriggering(Project project, string name) : base(project, name) { }
        public ArchTriggering(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchTriggering CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchTriggering(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Stateless relation; its diagram element ends in a hollow triangle.
    /// </summary>
    [Serializable]
    public class ArchUsedBy : AbstractRelation<ConcreteArchUsedBy>
    {
        public override string TypeName { get { return "arch-used-by"; } }

        protected ArchUsedBy() { }
        public ArchUsedBy(Project project, string name) : base(project, name) { }
        public ArchUsedBy(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchUsedBy CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchUsedBy(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }
}
