using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SysML2
{
	/// <summary>
	/// Registers an element that a field command creates where its owner stands: in the owner's
	/// repository (folder), or at the project's top when the owner has none.
	/// </summary>
	internal static class OwnerRepository
	{
		public static void AddElementToRepository(IModelElement owner, Project project, IModelElement element)
		{
			if (owner.Repository != null) owner.Repository.AddElementToRepository(element);
			else project.AddElementToRepository(element);
		}

		public static void AddElementBaseToRepository(IModelElement owner, Project project, ModelElementBase item)
		{
			if (owner.Repository != null) owner.Repository.AddElementBaseToRepository(item);
			else if (item?.Model != null) project.AddElement(item.Model);
		}

		public static void RemoveElementBaseFromRepository(IModelElement owner, Project project, ModelElementBase item)
		{
			if (owner.Repository != null) owner.Repository.RemoveElementBaseFromRepository(item);
			else if (item?.Model != null) project.RemoveElement(item.Model);
		}
	}
}
