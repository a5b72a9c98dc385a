using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// Objects implementing this interface can have documentation sections.
	/// </summary>
	public interface IDocumentable: IChangeTrackable, INamedItem
	{
        /// <summary>
        /// Documentation sections of this item, kept in a NotifyingList.
        /// </summary>
        NotifyingList<ItemDocumentation> Documentations { get; set; }

        /// <summary>
        /// Names of the documentation sections predefined for this item.
        /// </summary>
        IList<string> GetPredefinedDocumentationSections();
	}
}
