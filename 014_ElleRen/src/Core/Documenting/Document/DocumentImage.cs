/*
 * An image element of a paragraph, given either as an in-memory System.Drawing.Image or as a file
 * path, with optional alternate text and size.
 */
namespace ElleRen.Core.Documenting.Document
{
	public class DocumentImage : IParagraphElement
	{
		private System.Drawing.Image image;
		private string alternateText;
		private string path;
		private UnitValue width;
		private UnitValue height;

		public System.Drawing.Image Image
		{
			get { return image; }
			set { image = value; }
		}
		public string AlternateText
		{
			get { return alternateText; }
			set { alternateText = value; }
		}
		public string Path
		{
			get { return path; }
			set { path = value; }
		}
		public UnitValue Width
		{
			get { return width; }
			set { width = value; }
		}
		public UnitValue Height
		{
			get { return height; }
			set { height = value; }
		}

		/// <summary>
		/// Each constructor fills only its own source, so the other of Image and Path stays null,
		/// and Width and Height stay null until assigned.
		/// </summary>
		public DocumentImage(System.Drawing.Image image)
		{
			this.image = image;
		}
		public DocumentImage(string path)
		{
			this.path = path;
		}
	}
}
