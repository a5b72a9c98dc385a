namespace ElleRen.Core.DiagramItems.ErdItems
{
	public enum ErdEntityIndexAttributeSortType
	{
		Ascending,
		Descending
	}
}
