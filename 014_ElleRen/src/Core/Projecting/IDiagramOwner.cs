/*
 * Declares what an owner of diagrams offers: adding and removing nested diagrams, unique id
 * generation, namespace lookup and diagram-name checks.
 */
namespace ElleRen.Core.Projecting
{
	public interface IDiagramOwner: IIdentifiableProjectItem
	{
		string DefaultTypeSetName { get; set; }
		void AddNestedDiagram(Diagram diagram);
		void RemoveNestedDiagram(Diagram diagram);
		string GenerateUniqueId();
		string GetNamespace(bool allowAutoNamespaces, string namespaceSeparator = ".");
		bool ContainsDiagramName(string name);
		Folder GetOwningFolder();
	}
}
