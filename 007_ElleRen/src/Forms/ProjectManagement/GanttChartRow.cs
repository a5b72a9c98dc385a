/*
 * Holds one chart row: its bars, its dependency lines and its vertical position Y. Both lists
 * start empty, and the setters replace them.
 */
namespace ElleRen.Forms.ProjectManagement
{
	public class GanttChartRow
	{
		public List<GanttChartBar> Bars
		{
			get { return bars; }
			set { bars = value; }
		}

		public List<GanttChartDependency> Dependencies
		{
			get { return dependencies; }
			set { dependencies = value; }
		}
		
		public float Y { get; set; }

		private List<GanttChartBar> bars = new List<GanttChartBar>();
		private List<GanttChartDependency> dependencies = new List<GanttChartDependency>();
	}
}
