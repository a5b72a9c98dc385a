/*
 * A named, collapsible group of style properties with optional nested subgroups and a selector
 * string. AddProperty links each item back to the group and gives it the group's notify target.
 * Headers, outlines and buttons keep their layout rectangles here for the editor.
 */
#region Using directives
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
#endregion

namespace ElleRen.Dialogs.Styles.Properties
{
	public class PropertyGroup
	{
		public IPropertyNotifyTarget NotifyTarget { get; set; }

		public string Name { get; set; }
		public string Description { get; set; }

		public bool Visible { get; set; }
		public bool IsCollapsed { get; set; }

		public bool SubGroupsDisplayed { get; set; }

		public string Selector { get; set; }

		public Rectangle HeaderBounds { get; set; }
		public Rectangle OutlineBounds { get; set; }

		public Rectangle LeftButtonBounds { get; set; }

		/// <summary>
		/// The Properties and SubGroups getters return these live lists, so adding to them directly
		/// skips the wiring that AddProperty does.
		/// </summary>
		private List<StylePropertyItem> properties = new List<StylePropertyItem>();
		public List<StylePropertyItem> Properties
		{
			get
			{
				return properties;
			}
		}

		private List<PropertyGroup> subGroups = new List<PropertyGroup>();
		public List<PropertyGroup> SubGroups
		{
			get
			{
				return subGroups;
			}
		}

		/// <summary>
		/// Both public constructors chain here, so every group starts visible.
		/// </summary>
		private PropertyGroup()
		{
			Visible = true;
		}

		public PropertyGroup(IPropertyNotifyTarget notifyTarget, string name)
			: this()
		{
			NotifyTarget = notifyTarget;
			Name = name;
		}

		public PropertyGroup(IPropertyNotifyTarget notifyTarget, string name, string selector)
			: this(notifyTarget, name)
		{
			Selector = selector;
		}

		public StylePropertyItem AddProperty(StylePropertyItem property)
		{
			property.Group = this;
			// The notify target is copied when the item is added. Changing the group's
			// NotifyTarget later does not update items added earlier.
			property.NotifyTarget = NotifyTarget;
			properties.Add(property);
			return property;
		}

		public void RemoveProperty(StylePropertyItem property)
		{
			// Only Group is cleared. The item keeps its NotifyTarget.
			property.Group = null;
			properties.Remove(property);
		}

		public void ClearProperties()
		{
			// Empties the list without resetting each item's Group.
			properties.Clear();
		}

		public void AddSubGroup(PropertyGroup group)
		{
			// No wiring is done here. A subgroup keeps whatever NotifyTarget it was built with.
			subGroups.Add(group);
		}
	}
}
