/*
 * Describes one entry in a list of project files: a display name, a file path, last-open and
 * last-changed times, and an existence flag, with "Item" as the XML root name. Draw paints it as
 * one StylishList row: the last-changed date in bold in a fixed-width column, then the name, then
 * the file name in parentheses in a dimmed colour, with long paths shortened by a path ellipsis.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.StylishList;

namespace ElleRen.Forms {
	[XmlRoot("Item")]
	public class ProjectFileItem : IStylishCollectionItem {
		[XmlAttribute("Name")]
		string name;

		[XmlAttribute("FileName")]
		string fileName;

		[XmlAttribute("LastOpen")]
		DateTime lastOpen;

		DateTime lastChanged;

		bool exists;

		#region Properties

		public string Name {
			get { return name; }
			set { name = value; }
		}

		public string FileName {
			get { return fileName; }
			set { fileName = value; }
		}

		public DateTime LastOpen {
			get { return lastOpen; }
			set { lastOpen = value; }
		}

		public DateTime LastChanged {
			get { return lastChanged; }
			set { lastChanged = value; }
		}

		public bool Exists {
			get { return exists; }
			set { exists = value; }
		}

		[XmlIgnore]
		public string Tooltip { get => fileName; set => fileName = value; }

		#endregion

		#region Constructors

		private ProjectFileItem() { }

		public ProjectFileItem(string name, string fileName) {
			this.name = name;
			this.fileName = fileName;
		}

		public ProjectFileItem(string name, string fileName, DateTime lastOpen) {
			this.name = name;
			this.fileName = fileName;
			this.lastOpen = lastOpen;
		}

		#endregion

		#region Methods

		public bool Draw(Graphics g, Rectangle bounds, StylishList control, bool isHover) {
			StringFormat format = new StringFormat() {
				Alignment = StringAlignment.Near,
				LineAlignment = StringAlignment.Center,
				FormatFlags = StringFormatFlags.NoWrap
			};
			StringFormat strFormat = new StringFormat() {
				Alignment = StringAlignment.Near,
				LineAlignment = StringAlignment.Center,
				FormatFlags = StringFormatFlags.NoWrap,
				Trimming = StringTrimming.EllipsisPath };

			string itemStr = name;
			// No constructor sets lastChanged, so the default DateTime is drawn unless LastChanged
			// has been assigned.
			string dateStr = lastChanged.ToShortDateString();

			Font dateFont = new Font(control.Font, System.Drawing.FontStyle.Bold);

			// The date column width comes from a fixed late sample date with a two-digit day and
			// month plus 10 px. Every row then gets the same width, and names line up whatever
			// their date.
			int width = (int)g.MeasureString(new DateTime(2999, 12, 31).ToShortDateString(), dateFont).Width + 10;

			g.DrawString(dateStr, dateFont, control.ItemBrush, new RectangleF(bounds.X, bounds.Y, width, bounds.Height), format);
			// The name area starts after the date column and leaves a 10 px right margin.
			RectangleF strBounds = new RectangleF(bounds.X + width, bounds.Y, bounds.Width - width - 10, bounds.Height);

			if(isHover) {
				g.DrawString(itemStr, control.Font, new SolidBrush(ApplicationRenderer.HoverForeColor), strBounds, format);
			} else {
				g.DrawString(itemStr, control.Font, control.ItemBrush, strBounds, format);
			}

			float measureWidth = g.MeasureString(itemStr, control.Font).Width;
			// The file name starts right after the measured width of the name and fills the rest
			// of the row. strFormat's EllipsisPath shortens a long path in the middle.
			RectangleF fileBounds = new RectangleF(strBounds.X + measureWidth, strBounds.Y, strBounds.Width - measureWidth, strBounds.Height);

			if(isHover) {
				// Alpha 128 draws the file name at half opacity, so it reads as secondary to the
				// name.
				g.DrawString(" (" + fileName + ")", control.Font, new SolidBrush(Color.FromArgb(128, ApplicationRenderer.HoverForeColor)), fileBounds, strFormat);
			} else {
				g.DrawString(" (" + fileName + ")", control.Font, new SolidBrush(Color.FromArgb(128, control.ItemColor)), fileBounds, strFormat);
			}

			// Always returns true.
			return true;
		}

		#endregion
	}
}
