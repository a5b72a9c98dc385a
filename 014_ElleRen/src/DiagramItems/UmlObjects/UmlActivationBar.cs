using System;
using System.Collections.Generic;
using System.Xml;
using ElleRen.Projecting;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using System.Drawing;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlActivationBar : UmlEntity
    {
        private List<UmlSequenceAction> associatedActions = new List<UmlSequenceAction>();
        /// <summary>
        /// The setter replaces the whole list, so holders of the old list no longer see changes.
        /// </summary>
        public List<UmlSequenceAction> AssociatedActions
        {
            get { return associatedActions; }
            set { associatedActions = value; }
        }

        public override string TypeName
        {
            get { return "activation-bar"; }
        }

        /// <summary>
        /// An activation bar stays in the container it was created in.
        /// </summary>
        public override bool AllowContainerChange
        {
            get { return false; }
        }

        /// <summary>
        /// Only a lifeline may hold an activation bar.
        /// </summary>
        public override Type AllowedContainer
        {
            get
            {
                return typeof(UmlLifeline);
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
        /// Default is a narrow, tall bar, 20 wide and 50 high.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0.0f, 0.0f, 20.0f, 50.0f);
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlActivationBar(this, bounds);
        }

        #region Saving
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
        #endregion

        #region Loading
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
        #endregion
    }
}
