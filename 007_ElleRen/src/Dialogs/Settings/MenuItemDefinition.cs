using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Dialogs.Settings
{
	/// <summary>
	/// Represents a menu item. For the collectionof Menueitems that are loaded, saved, and shown
	/// in the menu editor.
	/// </summary>
	
	public class MenuItemDefinition
	{
		#region ctor
		
		
		
		public MenuItemDefinition()
		{
		
		}
		#endregion
		#region properties
		/// <summary>
		/// The item that is the parent of this one - ie the Menu item that was the parent of this one 
		/// </summary>
		private MenuItemDefinition parent;
		/// <summary>
		/// Each item holds a Parent link. AddItem and LoadSubMenus set this link, and
		/// AddMissingItems uses it to find where to insert an item.
		/// </summary>
		public MenuItemDefinition Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}
		/// <summary>
		/// This is the name. The unique name that is used to refer to the item. Separators are called -
		/// </summary>
		private string name = "";
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		/// <summary>
		/// This is the caption - what shows up in the editor
		/// stored in the file under the name attribute
		/// </summary>
		private string caption;
		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				this.caption = value;
			}
		}
		
		
		/// <summary>
		/// The key - this is used to generate keys labels like Ctrl-X
		/// </summary>
		private System.Windows.Forms.Keys key;
		public System.Windows.Forms.Keys Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value;
			}
		}

		/// <summary>
		/// the control modifier - if true the key is the Control-Key
		/// </summary>
		private bool controlModifier;
		public bool ControlModifier
		{
			get
			{
				return this.controlModifier;
			}
			set
			{
				this.controlModifier = value;
			}
		}
		
		/// <summary>
		/// the shift modifier - if true the key is the Shift-Key
		/// </summary>
		private bool shiftModifier;
		public bool ShiftModifier
		{
			get
			{
				return this.shiftModifier;
			}
			set
			{
				this.shiftModifier = value;
			}
		}
		
		/// <summary>
		/// the Alt modifier - if true the key is the Alt-Key
		/// </summary>
		private bool altModifier;
		public bool AltModifier
		{
			get
			{
				return this.altModifier;
			}
			set
			{
				this.altModifier = value;
			}
		}
		
		
		/// <summary>
		/// If this option is set then this will be removed - and not shown in the editor
		/// </summary>
		private bool isRemoved = false;
		public bool IsRemoved
		{
			get
			{
				return isRemoved;
			}
			set
			{
				isRemoved = value;
			}
		}
		
		
		/// <summary>
		/// The sub items - the items within the menu 
		/// </summary>
		private List<MenuItemDefinition> items = new List<MenuItemDefinition>();
		public List<MenuItemDefinition> Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		#endregion
		#region utils
		public static MenuItemDefinition FromXElement(XElement xElem)
		{
			MenuItemDefinition mi = new MenuItemDefinition();

			mi.name = XmlUtils.GetValue(xElem.Attribute("name"));
			// The file holds no separate caption, so the name is shown as the caption.
			mi.caption = mi.name;
			
			// Children are not read here; LoadSubMenus fills Items and sets Parent.
			mi.key = KeysUtils.GetKeyFromString(XmlUtils.GetValue(xElem.Attribute("key")));
			
			
			mi.altModifier = XmlUtils.GetBooleanValue(xElem.Attribute("alt"), false);
			mi.controlModifier = XmlUtils.GetBooleanValue(xElem.Attribute("control"), false);
			mi.shiftModifier = XmlUtils.GetBooleanValue(xElem.Attribute("shift"), false);
			mi.isRemoved = XmlUtils.GetBooleanValue(xElem.Attribute("removed"), false);;
			

			return mi;
		}
		
		
		/// <summary>
		/// the string value - for display in the item editing combo - same as name
		/// </summary>
		public override string ToString()
		{
			return this.caption;
		}
	
		
		/// <summary>
		/// Load the menu
		/// </summary>
		public static MenuItemDefinition Load(string filename)
		{
			MenuItemDefinition rootMI = new MenuItemDefinition();		
			XDocument doc = XDocument.Load(filename);
			
			// The document root element becomes an unnamed root item. Only its children are loaded
			// as menus.
			rootMI.items = LoadSubMenus(rootMI, doc.Root);
			
			return rootMI;

		}
		private static List<MenuItemDefinition> LoadSubMenus(MenuItemDefinition parent, XElement parentElem)
		{
			List<MenuItemDefinition> result = new List<MenuItemDefinition>();
			
			IEnumerable<XElement> xMenus = parentElem.Elements();
				
			foreach(XElement xMenu in xMenus)
			{
				// Only "menu" and "separator" elements become items; any other element and its
				// content are ignored.
				if(xMenu.Name == "menu")
				{
					MenuItemDefinition newMenu = FromXElement(xMenu);
					newMenu.parent = parent;
					
					newMenu.items = LoadSubMenus(newMenu, xMenu);
					
					result.Add(newMenu);
				}
				else if(xMenu.Name == "separator")
				{
					// A separator gets no caption, so ToString returns null for it.
					result.Add(new MenuItemDefinition(){ name = "-", parent = parent});
				}
			}
			return result;
		}

		
		/// <summary>
		/// Save this menu - to the filename (the complete path) as a menu xml file 
		/// </summary>
		public void Save(string menuFileName)
		{

			// The menu is written to a side file first, so an exception while writing leaves the
			// existing menu file untouched. Only a complete document replaces it.
			string tempFile = menuFileName + ".saving";
				
			using (XmlTextWriter xw = new XmlTextWriter(tempFile, Encoding.UTF8))
			{
				xw.Formatting = Formatting.Indented;
				
				xw.WriteStartElement("menu");
				
				// The root item itself is not written; the "menu" element opened above stands for
				// it.
				foreach(MenuItemDefinition topMenuItem in this.items)
				{
					SaveNode(xw, topMenuItem);
				}
				
				xw.WriteEndElement();
				xw.Flush();
			}
			
			// File.Move will not overwrite an existing target, so the old file is deleted first.
			// File.Delete does not throw when the file does not exist, so a first save also works.
			File.Delete(menuFileName);
			File.Move(tempFile,menuFileName);
		}

		private void SaveNode(XmlTextWriter xw, MenuItemDefinition menuItem)
		{
			xw.WriteStartElement("menu");
			xw.WriteAttributeString("name", menuItem.Name);
			
			// save the key data if present
			xw.WriteAttributeString("key",System.Enum.GetName(typeof(System.Windows.Forms.Keys), menuItem.Key));
			// Modifiers are written only when set. On load a missing attribute is read as false,
			// so the result round-trips.
			if(menuItem.ControlModifier)
				xw.WriteAttributeString("control", "true");
			if(menuItem.ShiftModifier)
				xw.WriteAttributeString("shift", "true");
			if(menuItem.AltModifier)
				xw.WriteAttributeString("alt", "true");
			
			foreach(MenuItemDefinition subItem in menuItem.items)
			{
				SaveNode(xw, subItem);
			}
			
			xw.WriteEndElement();
		}
		
		#endregion
		#region sub things
		
		/// <summary>
		/// Forget about the name of this guy - get sub items - a flattened list 
		/// 
		/// Including this guy if there is a name string
		/// </summary>
		public Dictionary<string, MenuItemDefinition> GetAllSubItems()
		{
			Dictionary<string, MenuItemDefinition> result = new Dictionary<string, MenuItemDefinition>();
			
			// Unlike the private overload, this adds the starting item itself under its own name,
			// even when it is a separator.
			if(!result.ContainsKey(this.name))
				result.Add(this.name, this);
			
			foreach(MenuItemDefinition mi in this.items)
				mi.GetAllSubItems(result);
			
			return result;
		}
		private void GetAllSubItems(Dictionary<string, MenuItemDefinition> result)
		{
			// Separators all share the name "-", so they are left out of the lookup by name, along
			// with everything below them.
			if(this.name == "-")
				return;
			if(!result.ContainsKey(this.name))
				result.Add(this.name, this);
				
			foreach(MenuItemDefinition mi in this.items)
				mi.GetAllSubItems(result);
		}
		public void AddMissingItems(MenuItemDefinition fromMenu, Dictionary<string, MenuItemDefinition> ignoreItems)
		{
			Dictionary<string, MenuItemDefinition> allItems = this.GetAllSubItems();
			AddMissingItems(fromMenu, ignoreItems, allItems);
		}
		private void AddMissingItems(MenuItemDefinition fromMenu, Dictionary<string, MenuItemDefinition> ignoreItems, Dictionary<string,MenuItemDefinition> allItems)
		{
			// The lookup is by name only. If a name appears twice, the first one met in
			// depth-first order is the one kept.
			Dictionary<string, MenuItemDefinition> theirItems = fromMenu.GetAllSubItems();

			Dictionary<string, MenuItemDefinition>.ValueCollection values = theirItems.Values;
			foreach(MenuItemDefinition mi in values)
			{
				// if it's there, fine, if it's in the ignore list - fine
				if(mi.name != "-" 
				   &&!ignoreItems.ContainsKey(mi.name) 
				   &&!allItems.ContainsKey(mi.name))
				{
					// add to where the parent is - the same parent 
					if(allItems.ContainsKey(mi.parent.name))
					{
						// AddItem re-points mi.parent to the item found here. The whole subtree of
						// mi comes along with it.
						allItems[mi.parent.name].AddItem(mi);
					}					
				}
			}
		}
		public void AddItem(MenuItemDefinition item)
		{
			item.parent = this;
			this.items.Add(item);
		}
		#endregion		
		
	}
}
