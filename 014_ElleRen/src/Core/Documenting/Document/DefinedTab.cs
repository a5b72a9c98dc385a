/*
 * Holds one tab stop position as a UnitValue, in whatever unit it was given.
 */
namespace ElleRen.Core.Documenting.Document
{
	public class DefinedTab
	{
		private UnitValue position;
		
		public UnitValue Position 
		{
			get { return position; }
			set { position = value; }
		}

		public DefinedTab(UnitValue position)
		{
			this.position = position;
		}
	}
}
