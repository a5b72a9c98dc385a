/*
 * Model data for an option placed under an outcome. Its probability is stored and loaded like
 * Option's, but as an "outcome-option" element. UpdateProbability can recompute the probability by
 * multiplying the probabilities of the options that lead to it, following InputOption links
 * upward.
 */
using GarreTix.Common.Collections.Sorting;
using GarreTix.Common.Utils;
using ElleRen.Core.AI;
using ElleRen.Core.Commands;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Configuration;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Filters;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
	[Serializable]
	public class OutcomeOption : ModelElement<ConcreteOutcomeOption>
	{
		#region Fields

		private decimal probability;

		#endregion


		#region Properties

		public override string TypeName => "eta-outcome-option";

		[Comparable]
		[ModelPart(DecimalPlaces = 7)]
		public decimal Probability
		{
			get { return probability; }
			set
			{
				// An equal value or a locked element returns early, without marking a change.
				if (probability == value || IsLocked())
					return;

				MarkAsChanged();

				probability = value;
				OnPropertyChanged(value, nameof(Probability));
			}
		}

		public Option InputOption
		{
			// Returns a plain Option as input, so the chain that UpdateProbability walks starts
			// from an event-side option.
			get { return Relations.FirstOrDefault(x => x.ToItem == this)?.FromItem as Option; }
		}

		#endregion


		#region Constructors

		protected OutcomeOption()
		{ }

		public OutcomeOption(Projecting.Project project, string name)
			: base(project, name)
		{ }

		public OutcomeOption(Projecting.Project project, string name, string id)
			: base(project, name, id)
		{ }

		#endregion


		#region Methods

		public override ConcreteOutcomeOption CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteOutcomeOption(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
			xw.WriteStartElement("outcome-option");
			xw.WriteAttributeString("probability", probability.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
			if (elem == null) return;

			XElement itemElem = elem.Element("outcome-option");
			if (itemElem != null)
				decimal.TryParse(XmlUtils.GetValue(itemElem.Attribute("probability")), System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out probability);
		}

		public decimal UpdateProbability()
		{
			// Starts at 1 so that an outcome option with no input option gets probability 1.
			decimal total = 1;
			Option inputOption = this.InputOption;

			// Each step multiplies in one option and moves to its input. With an input option of
			// 0.4 whose own input is 0.5, the total is 1 × 0.4 × 0.5 = 0.2.
			while (inputOption != null)
			{
				total *= inputOption.Probability;
				inputOption = inputOption.InputOption;
			}

			// Sets the field directly, so the result is stored even when the element is locked and
			// no property change is raised.
			probability = total;
			return total;
		}

		#endregion
	}
}
