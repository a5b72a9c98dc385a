using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// The other projects that the project takes elements from.
	/// </summary>
	public partial class Project
	{
		public List<ProjectReferenceLink> ProjectReferences { get; } = new List<ProjectReferenceLink>();

		/// <summary>Whether a referenced project's file cannot be found.</summary>
		public bool HasUnloadedExternalProjects
		{
			get { return ProjectReferences.Any(x => x.IsMissing(this)); }
		}
	}
}
