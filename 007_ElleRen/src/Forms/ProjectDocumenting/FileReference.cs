/*
 * Holds a mutable pairing of a file path with its FileType.
 */
using ElleRen.Core;

namespace ElleRen.Forms.ProjectDocumenting
{
	public class FileReference
	{
		private GarreTixPath fileName;
		public GarreTixPath FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}
		private FileType type;
		public FileType Type
		{
			get { return type; }
			set { type = value; }
		}
		public FileReference(GarreTixPath file, FileType type)
		{
			fileName = file;
			this.type = type;
		}
	}
}
