/*
 * A null-object abstract item behind a diagram description. It reports its type name as
 * "diagram-description", reports HasGeneralSettings and HasDocumentationSettings as false, and
 * saves or loads no extra XML details.
 */
using System;
using ElleRen.Projecting;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.DiagramItems.Special
{
    [Serializable]
    public class AbstractDiagramDescription: AbstractDiagramItem
    {
        public override bool IsNullObject
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                return "diagram-description";
            }
        }

        public override bool HasGeneralSettings
        {
            get
            {
                return false;
            }
        }

        public override bool HasDocumentationSettings
        {
            get
            {
                return false;
            }
        }

        protected AbstractDiagramDescription()
            : base()
        {
        }

        public AbstractDiagramDescription(Project project, string name, string uid)
            : base(project, name, uid)
        {
        }

        /// <summary>
        /// The bounds argument is ignored. The DiagramDescription is given only this abstract item.
        /// </summary>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new DiagramDescription(this);
        }

		/// <summary>
		/// There are no detail fields, so both the save and load hooks are empty.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
        {
        }

		protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
