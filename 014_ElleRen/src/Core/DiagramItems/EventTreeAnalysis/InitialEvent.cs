/*
 * Model element for the starting event of an event tree, saved as "eta-initial-event". Like Event,
 * it is a container limited to Option children and creates its own diagram type,
 * ConcreteInitialEvent. It adds no data of its own to save or load.
 */
using GarreTix.Common.Collections.Sorting;
using GarreTix.Common.Utils;
using ElleRen.Core.AI;
using ElleRen.Core.Commands;
using ElleRen.Core.Configuration;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.LineStyling;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Filters;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
	[Serializable]
	public class InitialEvent : ModelElement<ConcreteInitialEvent>, IEvent
	{
		#region Static Fields

		/// <summary>
		/// Only options may be nested, matching Event.
		/// </summary>
		private static readonly Type[] allowedTypes = { typeof(Option) };

		#endregion


		#region Properties

		public override string TypeName => "eta-initial-event";

		public override bool IsContainer => true;

		public override ReadOnlyCollection<Type> AllowedNestedItems
		{ get { return allowedTypes.ToList().AsReadOnly(); } }

		#endregion


		#region Constructors

		protected InitialEvent()
		{ }

		public InitialEvent(Projecting.Project project, string name)
			: base(project, name)
		{ }

		public InitialEvent(Projecting.Project project, string name, string id)
			: base(project, name, id)
		{ }

		#endregion


		#region Methods

		public override ConcreteInitialEvent CreateTypedDiagramElement(RectangleF bounds)
		{
			// The given bounds go straight to the diagram element.
			return new ConcreteInitialEvent(this, bounds);
		}

		/// <summary>
		/// Left empty, so an initial event stores nothing beyond its base data.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		/// <summary>
		/// Empty, mirroring SaveDetail.
		/// </summary>
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		#endregion
	}
}
