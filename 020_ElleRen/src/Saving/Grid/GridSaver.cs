using ElleRen.Controls.FastGrid;

namespace ElleRen.Saving.Grid
{
	/// <summary>
	/// Base for grid exporters; subclasses decide the file format in Save.
	/// </summary>
	public abstract class GridSaver
	{
		private GridData data;

		public abstract void Save(string filename);

		public GridSaver(GridData data)
		{
			this.data = data;
		}

		public GridData Data
		{
			get { return data; }
			set { data = value; }
		}
	}
}
