using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.DiagramItems.Erd
{
	/// <summary>
	///     Represents a concrete erd entity.
	/// </summary>
	public interface IConcreteErdEntity
	{
		/// <summary>
		/// The model entity that this diagram instance shows.
		/// </summary>
		IErdEntity BaseErdEntity { get; }
		bool IsFieldDescriptionDisplayed { get; }

		/// <summary>Whether the entity shows its fields' descriptions, and its data rows; null follows the style.</summary>
		bool? ShowFieldDescription { get; set; }

		bool? ShowData { get; set; }
	}
}
