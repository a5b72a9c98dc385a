/*
 * Model data for an event-tree option: a decimal probability plus a link to the option it follows.
 * The value is written as an "option" child element in invariant culture and read back the same
 * way. Diagram edits arrive through SetField, which routes the "Probability" field through the
 * change-tracked setter.
 */
using GarreTix.Common.Collections.Sorting;
using GarreTix.Common.Utils;
using ElleRen.Core.AI;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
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
	public class Option : ModelElement<ConcreteOption>
	{
		#region Fields

		private decimal probability;

		#endregion


		#region Properties

		public override string TypeName => "eta-option";

		/// <summary>
		/// Comparison and model metadata for this property specify seven decimal places.
		/// </summary>
		[Comparable]
		[ModelPart(DecimalPlaces = 7)]
		public decimal Probability
		{
			get { return probability; }
			set
			{
				// An equal value or a locked element makes the assignment a no-op, with no change
				// mark and no notification.
				if (probability == value || IsLocked())
					return;

				// This runs while the old value is still stored, before the field is overwritten
				// and listeners are told.
				MarkAsChanged();

				probability = value;
				OnPropertyChanged(value, nameof(Probability));
			}
		}

		public Option InputOption
		{
			// Follows the first relation that ends at this option back to its source. The result
			// is null at the root of a chain or when the source is not an Option.
			get { return Relations.FirstOrDefault(x => x.ToItem == this)?.FromItem as Option; }
		}

		#endregion


		#region Constructors

		protected Option()
		{ }

		public Option(Projecting.Project project, string name)
			: base(project, name)
		{ }

		public Option(Projecting.Project project, string name, string id)
			: base(project, name, id)
		{ }

		#endregion


		#region Methods

		public override ConcreteOption CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteOption(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
			xw.WriteStartElement("option");
			// Invariant culture keeps the decimal point fixed, so 0.25 is written as "0.25" on any
			// machine.
			xw.WriteAttributeString("probability", probability.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
			if (elem == null) return;

			XElement itemElem = elem.Element("option");
			if (itemElem != null)
				decimal.TryParse(XmlUtils.GetValue(itemElem.Attribute("probability")), System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out probability);
		}

		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
		{
			if (field.Name == "Probability")
			{
				// The text is parsed with zero as the fallback, and the setter applies the lock
				// and change checks. No dependent memento is produced.
				Probability = Parsers.ParseDecimal(newValue, decimal.Zero);
				dependantChangeMemento = null;

				return true;
			}
			else
				return base.SetField(field, newValue, out dependantChangeMemento);
		}

		#endregion
	}
}
