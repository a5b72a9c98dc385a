/*
 * Identifies a project item by its type plus item, diagram and parent ids, and compares by value
 * so locators can be matched or used as keys. The public constructors set an item id and,
 * optionally, a diagram id. GetLocatorWithParent sets a parent id and a diagram id and leaves the
 * item id null.
 */
using System;

namespace ElleRen.Projecting
{
	public class ProjectItemLocator
	{
		#region Properties
		private ProjectItemType type;
		public ProjectItemType Type
		{
			get { return type; }
			private set { type = value; }
		}
		
		private string parentId;
		public string ParentId
		{
			get { return parentId; }
			private set { parentId = value; }
		}
		
		private string diagramId;
		public string DiagramId
		{
			get { return diagramId; }
			private set { diagramId = value; }
		}
		
		private string itemId;
		public string ItemId
		{
			get { return itemId; }
			private set { itemId = value; }
		}
		#endregion
		
		//only called by static creation methods
		private ProjectItemLocator()
		{
		}
		
		public ProjectItemLocator(ProjectItemType type, string id)
		{
			this.type = type;
			this.itemId = id;
		}
		
		public ProjectItemLocator(ProjectItemType type, string diagramId, string id)
		{
			this.type = type;
			this.itemId = id;
			this.diagramId = diagramId;
		}
		
		public static ProjectItemLocator GetLocatorWithParent(ProjectItemType type, string parentId, string diagramId)
		{
			return new ProjectItemLocator()
								{
									type = type,
									parentId = parentId,
									diagramId = diagramId
								};
		}
		
		#region overrides
		/// <summary>
		/// Equal only when the type and all three ids match. String == compares text, and two null
		/// ids count as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(!(obj is ProjectItemLocator)) return false;
			
			ProjectItemLocator locator = (ProjectItemLocator)obj;
			if(locator.itemId != itemId) return false;
			if(locator.diagramId != diagramId) return false;
			if(locator.parentId != parentId) return false;
			if(locator.type != type) return false;
			
			return true;
		}
		
		/// <summary>
		/// Sums the hash codes of the type and of each non-null id, so any two locators that Equals
		/// accepts get the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			hash += this.type.GetHashCode();
			if(diagramId != null) hash += diagramId.GetHashCode();
			if(parentId != null) hash += parentId.GetHashCode();
			if(itemId != null) hash += itemId.GetHashCode();
			return hash;
		}
		#endregion
	}
}
