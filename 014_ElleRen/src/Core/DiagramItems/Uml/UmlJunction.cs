/*
 * Defines the junction kind of UML pseudo-state, identified by the type name "junction". Its
 * factory method pairs this model object with a new ConcreteUmlJunction at the given bounds. Its
 * XML save and load overrides only pass through to the base pseudo-state, so a junction persists
 * nothing of its own.
 */
namespace ElleRen.Core.DiagramItems.Uml
{
    using System;
    using System.Drawing;
    using System.Xml;
    using System.Xml.Linq;

    using GarreTix.Common.TextRendering;
    using ElleRen.Core.DiagramItems.Stereotyping;
    using ElleRen.Core.Projecting;
    using ElleRen.Core.Projecting.Links;
    using ElleRen.ProjectXml;

    [Serializable]
    public class UmlJunction : UmlPseudoState<ConcreteUmlJunction>
    {
        #region Public Properties

        #region TypeName

        /// <summary>
        /// Fixed text that sets this element kind apart from others such as "merge" or "lifeline";
        /// changing it changes the name everywhere TypeName is read.
        /// </summary>
        public override string TypeName
        {
            get
            {
                return "junction";
            }
        }

        #endregion // TypeName

        #endregion // Public Properties

        #region Constructors and Destructor

        #region UmlJunction()

        protected UmlJunction()
        {
        }

        #endregion // UmlJunction()

        #region UmlJunction(Project, string)

        /// <summary>
        /// Passes no identifier, so the base class chooses the id; the three-argument form below
        /// supplies one explicitly.
        /// </summary>
        public UmlJunction(Project project, string name)
            : base(project, name)
        {
        }

        #endregion // UmlJunction(Project, string)

        #region UmlJunction(Project, string, string)

        public UmlJunction(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion // UmlJunction(Project, string, string)
        #endregion // Constructors and Destructor

        #region Public Methods

        #region CreateDiagramElement(RectangleF)

        /// <summary>
        /// Each call returns a new element tied to this junction at the given bounds; nothing is
        /// cached or reused.
        /// </summary>
        public override ConcreteUmlJunction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlJunction(this, bounds);
        }

        #endregion // CreateDiagramElement(RectangleF)

        #region SaveDetail

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
        }

        #endregion // SaveDetail

        #region SetDetailsFromXElement

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
        }

        #endregion // SetDetailsFromXElement
        #endregion // Public Methods
    }
}
