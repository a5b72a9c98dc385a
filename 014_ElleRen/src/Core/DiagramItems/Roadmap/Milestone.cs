/*
 * Holds one roadmap milestone made of an optional timeline position, an optional date, a name and
 * a description, and converts it to and from a milestone XML element. Save writes the optional
 * values only when they are present, and FromXElement reads them back through nullable invariant
 * parsers.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Roadmap
{
	/// <summary>
	/// Represents a milestone for a Roadmap item (stage can be set, date can be set)
	/// </summary>
	[Serializable]
	public class Milestone
	{
		#region private fields

		/// <summary>
		/// Nullable, so a milestone can have a date without a position or the other way round.
		/// </summary>
		private decimal ? timelinePosition;
		private DateTime ? date;
		private string name, description;

		#endregion

		#region properties

		public decimal ? TimelinePosition
		{
			get { return this.timelinePosition; }
			set { this.timelinePosition = value; }
		}

		public DateTime ? Date
		{
			get { return this.date; }
			set { this.date = value; }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		#endregion

		#region constructors

		public Milestone() { }

		public Milestone(DateTime date, string name, string description)
		{
			this.date = date;
			this.name = name;
			this.description = description;
		}

		/// <summary>
		/// The stage argument fills TimelinePosition; the date-only constructor leaves it null.
		/// </summary>
		public Milestone(decimal? stage, DateTime? date, string name, string description)
		{
			this.timelinePosition = stage;
			this.date = date;
			this.name = name;
			this.description = description;
		}

		#endregion

		#region Save(XmlTextWriter xw)

		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("milestone");

			// Both optional values use the invariant culture, so the file reads back the same
			// under any locale.
			if (this.timelinePosition != null)
				xw.WriteAttributeString("position", this.timelinePosition.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if(this.date != null)
				xw.WriteAttributeString("date", this.date.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));

			// Name and description are written whether or not the optional values are present.
			xw.WriteAttributeString("name", this.name);
			xw.WriteAttributeString("description", this.description);

			xw.WriteEndElement();
		}

		#endregion

		#region (static) FromXElement(XElement xElement)

		public static Milestone FromXElement(XElement xElement)
		{
			// A null element gives null rather than an empty milestone.
			if (xElement != null)
			{
				// Position and date go through nullable invariant parsers, matching the invariant
				// formatting used by Save.
				return new Milestone
				       	{
				       		name = xElement.Attribute("name").GetValue(),
				       		description = xElement.Attribute("description").GetValue(),
				       		timelinePosition = Parsers.ParseNullableDecimalInvariant(xElement.Attribute("position").GetValue()),
				       		date = Parsers.ParseNullableDateTimeInvariant(xElement.Attribute("date").GetValue())
				       	};
			}

			return null;
		}

		#endregion
	}
}
