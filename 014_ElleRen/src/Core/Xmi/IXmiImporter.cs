using ElleRen.Core.Projecting;

namespace ElleRen.Core.Xmi;

/// <summary>
/// Defines an importer with target and stereotype projects, whose ImportFile method returns a list
/// of folders.
/// </summary>
public interface IXmiImporter
{
	Project Project { get; set; }
	Project StereotypeProject { get; set; }
	
	List<Folder> ImportFile(string fileName);
}
