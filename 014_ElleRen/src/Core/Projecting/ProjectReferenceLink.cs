using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// A link from a project to another project whose elements it shows: the other project's Uid
	/// and name, and its file (relative to the referencing project's folder where it can be).
	/// </summary>
	public class ProjectReferenceLink
	{
		public ProjectReferenceLink(string uid, string name, string fileName)
		{
			Uid = uid;
			Name = name;
			FileName = GarreTixPath.Parse(fileName);
		}

		public string Uid { get; }

		public string Name { get; set; }

		public GarreTixPath FileName { get; set; }

		/// <summary>Whether the referenced project file cannot be found from the project that holds the link.</summary>
		public bool IsMissing(Project project)
		{
			GarreTixPath path = project.GetAbsolutePath(FileName);
			return path == null || (path.Kind == PathKind.LocalComputer && !File.Exists(path.Path));
		}

		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("project-reference");
			xw.WriteAttributeString("id", Uid ?? "");
			xw.WriteAttributeString("name", Name ?? "");
			xw.WriteAttributeString("file", FileName?.Path ?? "");
			xw.WriteEndElement();
		}

		public static ProjectReferenceLink Load(XElement elem)
		{
			return new ProjectReferenceLink((string)elem.Attribute("id"), (string)elem.Attribute("name"), (string)elem.Attribute("file"));
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
