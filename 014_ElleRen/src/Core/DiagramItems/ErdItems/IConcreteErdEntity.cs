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
	}
}
