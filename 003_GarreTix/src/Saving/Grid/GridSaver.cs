/*
 * Base for grid exporters: it holds the grid data that a subclass's Save writes to the given file.
 */
using GarreTix.Controls.FastGrid;

namespace ElleRen.Saving.Grid
{
	public abstract class GridSaver
	{
		private IGridData data;

		public abstract void Save(string filename);

		public GridSaver(IGridData data)
		{
			this.data = data;
		}

		public IGridData Data
		{
			get { return data; }
			set { data = value; }
		}
	}
}
