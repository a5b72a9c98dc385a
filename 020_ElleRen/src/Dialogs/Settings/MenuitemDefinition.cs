/*
 * Holds a menu tree that is read from an XML file of nested menu and separator elements and
 * written back to one. Each node keeps its name, caption, shortcut key, modifier flags, removed
 * flag, parent link and children. Load creates an unnamed root and fills it through the recursive
 * LoadSubMenus, which sets each node's parent as it goes. GetAllSubItems flattens a tree into a
 * name-keyed dictionary, and AddMissingItems uses two such dictionaries to graft nodes from
 * another tree under the parent of the same name.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Dialogs.Settings {
  public class MenuItemDefinition {
    /// <summary>
    /// Null for the root returned by Load; LoadSubMenus and AddItem set it on every other node.
    /// </summary>
    private MenuItemDefinition parent = null;
    private string name = "";
    private string caption;
    private Keys key;
    private bool controlModifier, shiftModifier, altModifier;

    private bool isRemoved;

    private List<MenuItemDefinition> items = new List<MenuItemDefinition>();

    public MenuItemDefinition Parent {
      get => this.parent;
      set => this.parent = value;
    }

    public string Name {
      get => this.name;
      set => this.name = value;
    }
    public string Caption {
      get => this.caption;
      set => this.caption = value;
    }

    public Keys Key {
      get => this.key;
      set => this.key = value;
    }
    public bool ControlModifier {
      get => this.controlModifier;
      set => this.controlModifier = value;
    }
    public bool ShiftModifier {
      get => this.shiftModifier;
      set => this.shiftModifier = value;
    }
    public bool AltModifier {
      get => this.altModifier;
      set => this.altModifier = value;
    }
    public bool IsRemoved {
      get => this.isRemoved;
      set => this.isRemoved = value;
    }

    public List<MenuItemDefinition> Items {
      get => this.items;
      set => this.items = value;
    }

    /// <summary>
    /// Caption starts equal to the name, and the four flags default to false when their attribute
    /// is absent.
    /// </summary>
    public static MenuItemDefinition FromXElement(XElement xElem) {
      //	<menu name="File">
      //	    <menu name="New..." key="N" control="true">

      var result = new MenuItemDefinition();
      result.name = xElem.Attribute("name").GetValue();
      result.caption = result.name;
      result.key = KeysUtils.GetKeyFromString(xElem.Attribute("key").GetValue());
      result.altModifier = xElem.Attribute("alt").GetBooleanValue(false);
      result.controlModifier = xElem.Attribute("control").GetBooleanValue(false);
      result.shiftModifier = xElem.Attribute("shift").GetBooleanValue(false);
      result.isRemoved = xElem.Attribute("removed").GetBooleanValue(false);
      return result;
    }

    public override string ToString() => this.caption;

    public static MenuItemDefinition Load(string filename) {
      var result = new MenuItemDefinition();
      XDocument doc;
      // DTDs cause the reader to throw, and with no resolver no external resources are fetched.
      var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
      using (var reader = XmlReader.Create(filename, settings)) {
        doc = XDocument.Load(reader);
      }

      // The root element itself gives no name or key; only its children are read, so the root
      // keeps the empty name.
      result.items = LoadSubMenus(result, doc.Root);
      return result;
    }

    private static List<MenuItemDefinition> LoadSubMenus(MenuItemDefinition parent, XElement parentElem) {
      List<MenuItemDefinition> result = new List<MenuItemDefinition>();
      foreach (var elem in parentElem.Elements()) {
        if (elem.Name == "menu") {
          var itemdef = FromXElement(elem);
          itemdef.parent = parent;
          itemdef.items = LoadSubMenus(itemdef, elem);
          result.Add(itemdef);
        } else if (elem.Name == "separator") {
          // Separators become nodes named "-", which GetAllSubItems and AddMissingItems treat as
          // markers and skip.
          result.Add(new MenuItemDefinition() { name = "-", parent = parent });
        }

      }
      return result;
    }

    public void Save(string menuFileName) {
      using (XmlTextWriter xw = new XmlTextWriter(menuFileName, Encoding.UTF8)) {
        xw.Formatting = Formatting.Indented;
        // The outer element carries no attributes, matching the root that Load reads back.
        xw.WriteStartElement("menu");
        foreach (var item in this.items) {
          SaveNode(xw, item);

        }
        xw.WriteEndElement();
      }
    }

    private void SaveNode(XmlTextWriter xw, MenuItemDefinition menuItem) {
      xw.WriteStartElement("menu");
      xw.WriteAttributeString("name", menuItem.Name);
      // Child nodes are written inside their parent's element, so the nesting matches what
      // LoadSubMenus expects.
      xw.WriteAttributeString("key", Enum.GetName(typeof(Keys), menuItem.Key));
      if (menuItem.ControlModifier) {
        xw.WriteAttributeString("control", "true");
      }
      if (menuItem.ShiftModifier) {
        xw.WriteAttributeString("shift", "true");
      }
      if (menuItem.AltModifier) {
        xw.WriteAttributeString("alt", "true");
      }
      foreach (var item in menuItem.items) {
        SaveNode(xw, item);

      }
      xw.WriteEndElement();

    }

    /// <summary>
    /// The starting node is always added, so a root from Load appears under the empty name. When
    /// names repeat, the first node met depth-first wins.
    /// </summary>
    public Dictionary<string, MenuItemDefinition> GetAllSubItems() {
      Dictionary<string, MenuItemDefinition> result = new Dictionary<string, MenuItemDefinition>();
      if (!result.ContainsKey(this.name)) {
        result.Add(this.name, this);
      }
      foreach (var item in this.items) {
        item.GetAllSubItems(result);
      }
      return result;
    }
    private void GetAllSubItems(Dictionary<string, MenuItemDefinition> result) {
      // Returning early also skips anything below a separator.
      if (this.name == "-")
        return;
      if (!result.ContainsKey(this.name)) {
        result.Add(this.name, this);
      }

      foreach (var item in this.items) {
        item.GetAllSubItems(result);
      }
    }

    public void AddMissingItems(MenuItemDefinition fromMenu, Dictionary<string, MenuItemDefinition> ignoreItems) {
      Dictionary<string, MenuItemDefinition> this_MenuItem_dict = this.GetAllSubItems();
      this.AddMissingItems(fromMenu, ignoreItems, this_MenuItem_dict);
    }

    /// <summary>
    /// Example: if fromMenu has File &gt; Export and this tree has File without Export, and Export
    /// is not ignored, that Export node is appended to this tree's File node along with its own
    /// children. The dictionary is not updated after an add, so nodes below Export are not added a
    /// second time, because their parent's name is still unknown to it.
    /// </summary>
    private void AddMissingItems(MenuItemDefinition fromMenu, Dictionary<string, MenuItemDefinition> ignoreItems, Dictionary<string, MenuItemDefinition> this_MenuItem_dict) {
      var thisAllMenus = fromMenu.GetAllSubItems();
      foreach (MenuItemDefinition menu in thisAllMenus.Values) {
        if (menu.Name != "-" && !ignoreItems.ContainsKey(menu.name) && !this_MenuItem_dict.ContainsKey(menu.name)) {
          if (this_MenuItem_dict.ContainsKey(menu.parent.Name)) {
            // The same object is moved rather than copied: AddItem points its parent at this
            // tree's node.
            this_MenuItem_dict[menu.parent.Name].AddItem(menu);
          }
        }
      }
    }

    public void AddItem(MenuItemDefinition item) {
      // Attaching never removes the item from a list it already belongs to.
      item.parent = this;
      this.items.Add(item);
    }
  }
}
