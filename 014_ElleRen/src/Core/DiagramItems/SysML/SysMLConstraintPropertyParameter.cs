/*
 * Defines the model element for a parameter of a SysML constraint property, which may only sit
 * inside a SysMLConstraintProperty and may be moved between such containers. It draws itself as a
 * ConcreteSysMLConstraintPropertyParameter and, having no fields of its own, saves and loads no
 * XML detail.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.DesignerElements;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using Rectangle = System.Drawing.Rectangle;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML
{
	[Serializable()]
	public class SysMLConstraintPropertyParameter : ModelElement<ConcreteSysMLConstraintPropertyParameter>, ISysMLEntity, ILabeledElement
	{
        public override string TypeName
        {
            get { return "sysml-constraint-property-parameter"; }
        }

		public override bool AllowContainerChange
		{
			get { return true; }
		}

		/// <summary>
		/// Static and shared by every instance, so AllowedContainers hands out this one array.
		/// </summary>
		static readonly Type[] allowedContainers = new Type[] { typeof(SysMLConstraintProperty) };
		public override Type[] AllowedContainers
		{
			get
			{
				return allowedContainers;
			}
		}

		protected SysMLConstraintPropertyParameter()
		{

		}

		public SysMLConstraintPropertyParameter(Project project, string name)
			: base(project, name)
		{

		}

		public SysMLConstraintPropertyParameter(Project project, string name, string id)
			: base(project, name, id)
		{

		}

		/// <summary>
		/// Hands this model element to the new shape along with the bounds, so the shape is tied
		/// back to its model.
		/// </summary>
		public override ConcreteSysMLConstraintPropertyParameter CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteSysMLConstraintPropertyParameter(this, bounds);
		}

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Reads nothing, which matches SaveDetail writing nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
