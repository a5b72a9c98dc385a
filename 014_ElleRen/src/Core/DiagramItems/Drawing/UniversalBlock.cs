/*
 * Model element for a generic block that reports itself as a container and stores no details of
 * its own: both XML methods are empty and do not call the base class.
 */
using System.Drawing;
using System.Xml;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Dynamics;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Rendering;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Drawing
{
	[Serializable()]
	public class UniversalBlock : ModelElement<ConcreteUniversalBlock>
	{
		#region #### Properties ####

		public override string TypeName
		{
			get
			{
				return "universal-block";
			}
		}
		public override bool IsContainer
		{
			get
			{
				return true;
			}
		}

		#endregion #### Properties ####


		#region #### Constructors ####

		/// <summary>
		/// This parameterless constructor leaves out Initialize, unlike the two public ones.
		/// </summary>
		protected UniversalBlock()
		{ }

		public UniversalBlock(Project project, string name)
			: base(project, name)
		{
			Initialize();
		}

		public UniversalBlock(Project project, string name, string id)
			: base(project, name, id)
		{
			Initialize();
		}

		/// <summary>
		/// Empty; called from both public constructors.
		/// </summary>
		private void Initialize()
		{
		}

		#endregion #### Constructors ####


		#region #### Methods ####

		/// <summary>
		/// Wraps this model in a ConcreteUniversalBlock laid out at the given bounds.
		/// </summary>
		public override ConcreteUniversalBlock CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
		{
			return new ConcreteUniversalBlock(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		#endregion #### Methods ####
	}
}
