using System;
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;

namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// Diagram tree view item
	/// </summary>
	public class ProjectTreeDiagramType : IIdentifiableProjectItem
	{
		/// <summary>
		/// Unique identifier of the item
		/// </summary>
		public string Uid
		{
			get
			{
				// The id joins the main type and subtype with a dot, for example "Main.Sub", while
				// Name joins them with a space. The two differ, so Name is not used as a key.
				if (DiagramType.SubType == null)
					return DiagramType.MainType.Name;
				else
					return DiagramType.MainType.Name + "." + DiagramType.SubType.Name;
			}
		}
		
		/// <summary>
		/// Name of the element
		/// </summary>
		public string Name
		{
			get
			{
				if (DiagramType.SubType == null)
					return DiagramType.MainType.Name;
				else
					return DiagramType.MainType.Name + " " + DiagramType.SubType.Name;
			}
			// The name is always derived from DiagramType, so assigned values are discarded.
			set { }
		}

		/// <summary>
		/// Project of the item
		/// </summary>
		public Project Project
		{
			// This item belongs to no project; callers must cope with a null Project.
			get { return null; }
			set { }
		}

		/// <summary>
		/// Diagram type
		/// </summary>
		public DiagramType DiagramType { get; set; }
		
		/// <summary>
		/// Creation date of the item
		/// </summary>
		public DateTime CreationDate
		{
			// The item has no real creation date or type name, so fixed placeholder values stand
			// in.
			get { return DateTime.MinValue; }
		}
		
		/// <summary>
		/// Type name
		/// </summary>
		public string TypeName
		{
			get { return ""; }
		}

		/// <summary>
		/// Ctor
		/// </summary>
		public ProjectTreeDiagramType(DiagramType type)
		{
			DiagramType = type;
		}
		#region IIdentifiableProjectItem Members
		/// <summary>
		/// Invalidates the layout of all instances of a diagram element
		/// </summary>
		public void InvalidateLayoutOfAllInstances()
		{
		}
		
		/// <summary>
		/// Registers the references from the referenced elements to this element
		/// </summary>
		public void RegisterReferences()
		{
		}
		
		/// <summary>
		/// Unregisters the references from the referenced elements to this element
		/// </summary>
		public void UnregisterReferences()
		{
		}
		
		/// <summary>
		/// Checks, if the specified identifiable item is in an identifying reference to this item
		/// </summary>
		/// <param name="item">Item to check for identifying reference for</param>
		public bool IsIdentifyingReference(IIdentifiableProjectItem item)
		{
			// The item holds no references, so the interface members above do nothing.
			return false;
		}
		#endregion
	}
}
