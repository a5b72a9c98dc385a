using System.Xml;

namespace ElleRen.Core.Generation.DocumentationScripting;

public interface IDocumentationTemplateResource
{
	GarreTixPath Filename { get; set; }

	bool IsGlobal { get; set; }

	string Name { get; set; }

	/// <summary>
	/// There are three Save overloads: a GarreTixPath, a plain string name, or an existing
	/// XmlTextWriter.
	/// </summary>
	void Save(GarreTixPath filename);

	void Save(string fileName);

	void Save(XmlTextWriter writer);
}
