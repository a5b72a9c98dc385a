/*
 * Pairs an added concrete diagram element with a flag telling whether it was also added to the
 * repository.
 */
namespace ElleRen.Core.Projecting
{
	public class AddingInfo
	{
		public IConcreteDiagramElement AddedItem {get; set;}
		public bool WasAddedToRepository {get; set;}

		public AddingInfo(IConcreteDiagramElement item, bool wasAddedToRepository)
		{
			AddedItem = item;
			WasAddedToRepository = wasAddedToRepository;
		}
	}
}
