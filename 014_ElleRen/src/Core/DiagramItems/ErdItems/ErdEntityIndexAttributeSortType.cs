/*
 * Sort direction for an attribute in an ERD entity index.
 */
namespace ElleRen.Core.DiagramItems.Erd
{
	public enum ErdEntityIndexAttributeSortType
	{
		Ascending,
		Descending
	}
}
