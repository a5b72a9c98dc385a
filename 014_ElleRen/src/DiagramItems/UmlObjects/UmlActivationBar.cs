/*
 * Models a UML activation bar, a model element that may only live inside a UmlLifeline and can
 * never move to another container. It exposes that lifeline both directly and through
 * ISequenceActionEnd, keeps a list of associated sequence actions, and creates a
 * ConcreteUmlActivationBar for drawing. It saves and loads no details of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlActivationBar : ModelElement<ConcreteUmlActivationBar>, IUmlEntity, ISequenceActionEnd
    {
        /// <summary>
        /// Starts as an empty list rather than null; the setter can replace the whole list.
        /// </summary>
        private List<UmlSequenceAction> associatedActions = new List<UmlSequenceAction>();
        public List<UmlSequenceAction> AssociatedActions
        {
            get { return associatedActions; }
            set { associatedActions = value; }
        }

        public override string TypeName
        {
            get { return "activation-bar"; }
        }

        /// <summary>The lifeline that the bar stands on (its diagram element's container sets it).</summary>
        public UmlLifeline Lifeline { get; set; }

        IUmlLifeline ISequenceActionEnd.Lifeline
        {
            get { return Lifeline; }
        }

        /// <summary>
        /// False until a lifeline has been assigned.
        /// </summary>
        public bool IsLifelineBound
        {
            get { return Lifeline != null; }
        }

        /// <summary>
        /// The bar's own lifeline is returned as the root, so the result is null while the bar is
        /// unbound.
        /// </summary>
        public IUmlLifeline GetRootLifeline()
        {
            return Lifeline;
        }

        public override bool AllowContainerChange
        {
            get { return false; }
        }

        public override Type[] AllowedContainers
        {
            get
            {
                return new[] { typeof(UmlLifeline) };
            }
        }

        #region Constructors
        protected UmlActivationBar()
            : base()
        {
        }

        public UmlActivationBar(Project project, String name)
            : base(project, name)
        {
        }
 
        public UmlActivationBar(Project project, String name, String id)
            : base(project, name, id)
        {
        }
        #endregion

        /// <summary>
        /// A new bar is 20 wide and 50 tall at the origin.
        /// </summary>
        public RectangleF GetDefaultBounds()
        {
            return new RectangleF(0.0f, 0.0f, 20.0f, 50.0f);
        }

        public override ConcreteUmlActivationBar CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlActivationBar(this, bounds);
        }

        #region Saving
        /// <summary>
        /// Neither the lifeline nor the associated actions are written here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
        #endregion

        #region Loading
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
