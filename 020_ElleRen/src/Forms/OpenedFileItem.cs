using System;
using System.Xml.Serialization;
using ElleRen.Controls.StylishList;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core;
using ElleRen.Properties;

namespace ElleRen.Forms
{
	/// <summary>
	/// An item in the Opened File list that Controls.StylishList manages.
	/// </summary>
	[XmlRoot("Item")]
	public class OpenedFileItem : IStylishCollectionItem
	{
		#region Fields
		[XmlAttribute("Name")]
		private string name;
		[XmlAttribute("FileName")]
		private string fileName;
		[XmlAttribute("LastOpen")]
		private DateTime lastOpen = new DateTime();
		/// <summary>
		/// Only name, fileName and lastOpen carry XML attribute mappings; lastChanged and exists
		/// are set from outside the item.
		/// </summary>
		private DateTime lastChanged;
		private bool exists = false;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the project name.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// Gets or sets the project filename.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}
		/// <summary>
		/// Gets or sets the last open.
		/// </summary>
		public DateTime LastOpen
		{
			get { return lastOpen; }
			set { lastOpen = value; }
		}
		/// <summary>
		/// Gets or sets the last changed.
		/// </summary>
		/// <value>
		/// The last changed.
		/// </value>
		public DateTime LastChanged
		{
			get { return lastChanged; }
			set { lastChanged = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether if this the file exists.
		/// </summary>
		public bool Exists
		{
			get { return exists; }
			set { exists = value; }
		}
		/// <summary>
		/// Gets and sets the tooltip text.
		/// </summary>
		[XmlIgnore]
		public string Tooltip
		{
			// Tooltip shares the fileName field, so setting the tooltip also changes the file
			// path.
			get { return fileName; }
			set { fileName = value; }
		}
		#endregion

		/// <summary>
		/// Private default constructor.
		/// Used only for xml serialization.
		/// </summary>
		private OpenedFileItem()
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="OpenedFileItem"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fileName">Name of the file.</param>
		public OpenedFileItem(string name, string fileName)
		{
			this.name = name;
			this.fileName = fileName;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="OpenedFileItem"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="lastOpen">Last open.</param>
		public OpenedFileItem(string name, string fileName, DateTime lastOpen)
		{
			this.name = name;
			this.fileName = fileName;
			this.lastOpen = lastOpen;
		}
		/// <summary>
		/// Draws the specified item.
		/// </summary>
		/// <param name="g">Graphics used to paint.</param>
		/// <param name="bounds">item bounding to paint.</param>
		/// <param name="control">StylishList where is drawing.</param>
		/// <param name="isHover">flag to see if item is being hovered.</param>
		/// <returns>True if item was drawn; False otherwise.</returns>
		public bool Draw(Graphics g, Rectangle bounds, StylishList control, bool isHover)
		{
			StringFormat sfLeft = new StringFormat();
			StringFormat sfLeftEllipsis = new StringFormat();
			sfLeft.Alignment = StringAlignment.Near;
			sfLeft.LineAlignment = StringAlignment.Center;
			sfLeft.FormatFlags = StringFormatFlags.NoWrap;
			sfLeftEllipsis.Alignment = StringAlignment.Near;
			sfLeftEllipsis.LineAlignment = StringAlignment.Center;
			sfLeftEllipsis.FormatFlags = StringFormatFlags.NoWrap;
			// EllipsisPath shortens the middle of the path, keeping the drive and the file name
			// visible when the column is narrow.
			sfLeftEllipsis.Trimming = StringTrimming.EllipsisPath;

			string strName = this.name;
			// The date shown is the last-changed date, not the last-open date; an unset value
			// shows DateTime's default date.
			string strDate = this.lastChanged.ToShortDateString();

			Font fSize = new Font(control.Font, FontStyle.Bold);
			// The date column width comes from measuring the widest short date in bold plus 10
			// pixels, so every row lines up its name column at the same x no matter which date it
			// shows.
			int dateMaxLength = ((int)g.MeasureString(new DateTime(2999, 12, 31).ToShortDateString(), fSize).Width) + 10;
			g.DrawString(strDate, fSize, control.ItemBrush, new RectangleF(bounds.X, bounds.Y, dateMaxLength, bounds.Height), sfLeft);

			RectangleF boundsName = new RectangleF(bounds.X + dateMaxLength, bounds.Y, bounds.Width - dateMaxLength - 10, bounds.Height);
			if (isHover)
				g.DrawString(strName, control.Font, new SolidBrush(ApplicationRenderer.HoverForeColor), boundsName, sfLeft);
			else
				g.DrawString(strName, control.Font, control.ItemBrush, boundsName, sfLeft);

			float SizeX = g.MeasureString(strName, control.Font).Width;
			// The path starts right after the measured name width; if the name is wider than its
			// column, this width goes negative and the path is not visible.
			RectangleF boundsFiles = new RectangleF(boundsName.X + SizeX, boundsName.Y, boundsName.Width - SizeX, boundsName.Height);
			if (isHover)
				g.DrawString(" (" + this.fileName + ")", control.Font, new SolidBrush(Color.FromArgb(128, ApplicationRenderer.HoverForeColor)), boundsFiles, sfLeftEllipsis);
			else
				g.DrawString(" (" + this.fileName + ")", control.Font, new SolidBrush(Color.FromArgb(128, control.ItemColor)), boundsFiles, sfLeftEllipsis);

			// Always reports the item as drawn.
			return true;
		}
	}
}
