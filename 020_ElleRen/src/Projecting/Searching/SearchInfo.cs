/*
 * Carries the outcome of a search as a success flag, with one shared instance for failure.
 */
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.Projecting.Searching
{
	/// <summary>
	/// Contains information regarding a search.
	/// </summary>
	internal class SearchInfo
	{
		/// <summary>
		/// The flag cannot change after construction, so this one instance can stand for every
		/// failed search.
		/// </summary>
		internal static readonly SearchInfo Unsuccessful = new SearchInfo(false);

		#region Fields
		private bool successful;
		#endregion

		#region Properties
		public bool Successful
		{
			get { return successful; } private set { successful = value; }
		}
		#endregion

		#region Constructors
		internal SearchInfo(bool successful)
		{
			this.successful = successful;
		}
		#endregion
	}
}
