/*
 * Models a UML actor element that can be drawn either as an actor figure or as a lifeline. It also
 * lists the six item types allowed to nest inside it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlActor : ModelElement<ConcreteUmlActor>
    {
        /// <summary>The element's UML visibility (XMI import and export read and write it).</summary>
        public ElleRen.Types.VisibilityType Visibility { get; set; } = ElleRen.Types.VisibilityTypes.Undefined;

        /// <summary>
        /// An instance field, so each actor builds its own list. AllowedNestedItems returns it, and
        /// the read-only wrapper stops callers from adding or removing types.
        /// </summary>
        private readonly ReadOnlyCollection<Type> allowedNestedItems = new List<Type>
            {
                typeof (UmlActivationBar),
                typeof (UmlDestroy),
                typeof (UmlSequenceConcurrent),
                typeof (UmlSequenceCoregion),
                typeof (UmlStateInvariant),
                typeof (UmlDurationConstraint)
            }.AsReadOnly();

        public override string TypeName
        {
            get { return "actor"; }
        }

        public override ReadOnlyCollection<Type> AllowedNestedItems
        {
            get { return allowedNestedItems; }
        }

        protected UmlActor()
        {
        }

        public UmlActor(Project project, string name)
            : base(project, name)
        {
        }

        public UmlActor(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteUmlActor CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlActor(this, bounds);
        }

        /// <summary>
        /// Picks the drawn form by exact, case-sensitive text. "lifeline" yields
        /// ConcreteUmlActorLifeline, and any other value, including null, yields the same
        /// ConcreteUmlActor as CreateTypedDiagramElement.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(string type, RectangleF bounds)
        {
            if (type == "lifeline")
                return new ConcreteUmlActorLifeline(this, bounds);

            return new ConcreteUmlActor(this, bounds);
        }

        /// <summary>
        /// Visibility is neither written nor read by these two methods, and no other actor detail
        /// goes to XML here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
