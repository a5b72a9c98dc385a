/*
 * Keeps the toolbox group settings and per-context group orders in memory and persists them to one
 * XML file. Default lazily loads the shared instance from the application's toolbox file on first
 * access, and Reset drops it so the next access reloads. Lookups create and store missing entries
 * without saving. The Commit methods store an entry and then rewrite the whole file through Save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElleRen.Core;
using System.IO;
using System.Xml.Linq;
using System.Xml;
using GarreTix.Controls.ExpanderToolbar;

namespace ElleRen.Toolbox
{
    public class ToolboxManager
    {
        
        static ToolboxManager _default;
        public static ToolboxManager Default
        {
            get
            {
                if (_default == null)
                {
                    // Load never returns null, so after the first call _default stays set until
                    // Reset.
                    _default = Load(GetDefaultFileName());
                }
                return _default;
            }
        }

        Dictionary<string, ToolboxGroupSetting> settings = new Dictionary<string, ToolboxGroupSetting>();
        Dictionary<string, ToolboxGroupOrder> groupOrders = new Dictionary<string, ToolboxGroupOrder>();
        /// <summary>
        /// An unknown name yields a new setting that is also added to the dictionary, so the next
        /// save writes it. With a prototype, the expanded state, icon size, name visibility and
        /// style are copied from it; sort type keeps its default.
        /// </summary>
        public ToolboxGroupSetting GetGroupSetting(string name, ExpanderGroup prototype = null)
        {
            if (settings.ContainsKey(name))
            {
                var result= settings[name];
                return result;
            }
            else
            {
                var result = new ToolboxGroupSetting();
                result.Name = name;
                if(prototype != null)
                {
                    result.Expanded = prototype.Expanded;
                    result.IconSize = prototype.IconSize;
                    result.ShowName = prototype.ShowName;
                    result.Style = prototype.Style;
                }
                settings.Add(result.Name, result);
                return result;
            }
        }
        /// <summary>
        /// Set or add item to list of groups.
        /// </summary>
        public void CommitSetting(ToolboxGroupSetting setting)
        {
            // Replaces any entry with the same name and then rewrites the file, so every commit
            // costs a full save.
            if (settings.ContainsKey(setting.Name)) settings[setting.Name] = setting;
            else settings.Add(setting.Name, setting);

            Save();
        }
        public void CommitOrder(ToolboxGroupOrder groupOrder)
        {
            if (groupOrders.ContainsKey(groupOrder.Context)) groupOrders[groupOrder.Context] = groupOrder;
            else groupOrders.Add(groupOrder.Context, groupOrder);

            Save();
        }

        public void Save()
        {
            Save(GetDefaultFileName());
        }

        private static string GetDefaultFileName()
        {
            return ApplicationPaths.Instance.ToolboxFileName;
        }
        private void Save(string fileName)
        {
            // The XML is written to a side file first and swapped in only after the writer is
            // closed, so an exception while writing leaves the previous file untouched.
            // File.Delete does not throw when the target is absent, so a first save works too.
            string tempFile = fileName + ".saving";
            using(XmlTextWriter xw = new XmlTextWriter(tempFile, Encoding.UTF8))
            {
                xw.Formatting = Formatting.Indented;
                xw.WriteStartElement("toolbox");
                foreach(var setting in settings)
                {
                    setting.Value.Save(xw);
                }
                foreach(var groupOrder in groupOrders)
                {
                    groupOrder.Value.Save(xw);
                }
                xw.WriteEndElement();
                xw.Flush();
            }
            File.Delete(fileName);
            File.Move(tempFile, fileName);
        }

        private static ToolboxManager Load(string fileName)
        {
            var result = new ToolboxManager();

            // A missing file gives an empty manager. Any exception inside the try is swallowed,
            // such as malformed XML, a missing toolbox root, an unknown style from FromXElement or
            // a duplicate name hitting Add. Entries read before the failure stay in the result,
            // and the rest are dropped.
            if (File.Exists(fileName))
            {
                try
                {
                    var xdoc = XDocument.Load(fileName);
                    var xelem = xdoc.Element("toolbox");
                    if (xelem != null)
                    {
                        var xsettings = xelem.Elements("group-setting");
                        foreach (var xsetting in xsettings)
                        {
                            var setting = ToolboxGroupSetting.FromXElement(xsetting);
                            if (setting != null && !string.IsNullOrEmpty(setting.Name))
                            {
                                result.settings.Add(setting.Name, setting);
                            }
                        }

                        var xgroups = xelem.Elements("group-order");
                        foreach (var xgroup in xgroups)
                        {
                            var groupOrder = ToolboxGroupOrder.FromXElement(xgroup);
                            result.groupOrders.Add(groupOrder.Context, groupOrder);
                        }
                    }
                    else throw new Exception("Incorrect file format.");
                }
                catch
                {

                }
            }
            return result;
        }

        internal void ApplySettingToGroup(ExpanderGroup item)
        {
            // Passing the group as prototype means a group seen for the first time gets a setting
            // copied from its current look, so applying it changes nothing.
            var setting = GetGroupSetting(item.Name, item);
            item.Expanded = setting.Expanded;
            item.Style = setting.Style;
            // An icon size of 0 means none was stored, so the group keeps its own size.
            if (setting.IconSize != 0) item.IconSize = setting.IconSize;
            item.ShowName = setting.ShowName;
        }

        internal static void Reset()
        {
            _default = null;
        }

        /// <summary>
        /// An unknown context gets a new order registered under it, and the caller receives that
        /// order's Groups.
        /// </summary>
        public List<string> GetGroupOrder(string contextDiagramType)
        {
            if(groupOrders.ContainsKey(contextDiagramType))
            {
                return groupOrders[contextDiagramType].Groups;
            }
            else
            {
                var groupOrder = new ToolboxGroupOrder();
                groupOrder.Context = contextDiagramType;
                groupOrders.Add(groupOrder.Context, groupOrder);
                return groupOrder.Groups;
            }
        }
    }
}
