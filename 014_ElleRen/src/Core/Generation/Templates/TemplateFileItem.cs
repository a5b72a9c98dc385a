/*
 * Describes one output file of a template: its name, an output-name pattern, a file kind, per-file
 * settings, and a filter that selects which model items it applies to. Load reads a "file" element
 * and first builds the filter from the legacy stereotypes and types lists through
 * CompatibilityLoad. It then replaces that filter with the one in a "selector" element when one is
 * present. Save writes only the selector form. The GetOutputNameFor overloads fill the
 * placeholders that match the kind of item given, pass names through the settings' AdjustFileName,
 * and finish with IOUtils.GetCorrectFileName.
 */
using GarreTix.Common;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Generation.Templates.Settings;
using ElleRen.Core.Graphs;
using ElleRen.Core.Helpers;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Templates
{
    public class TemplateFileItem
    {
        /// <summary>
        /// Owning template, fixed at construction and exposed read-only.
        /// </summary>
        private Template template;
        private string name;
        /// <summary>
        /// Pattern containing placeholders such as {Element.Name} or {Diagram.Uid}, which are
        /// filled by GetOutputNameFor.
        /// </summary>
        private string outputName;
        private TemplateFileType type;
        private ElleRen.Core.Filters.Filter filter;
        /// <summary>
        /// Starts as an empty settings object; Load fills it from the setting elements.
        /// </summary>
        private TemplateFileSettings settings = new TemplateFileSettings();

        public Template Template
        {
            get { return template; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string OutputName
        {
            get { return outputName; }
            set { outputName = value; }
        }

        public TemplateFileType Type
        {
            get { return type; }
            set { type = value; }
        }

        public TemplateFileSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        public ElleRen.Core.Filters.Filter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public TemplateFileItem(Template template, string name, string outputName, TemplateFileType type)
        {
            this.template = template;
            this.name = name;
            this.outputName = outputName;
            this.type = type;
        }

        public static TemplateFileItem Load(Template template, XElement elem)
        {
            TemplateFileItem templateFileItem;

            string name = XmlUtils.GetValue(elem.Attribute("name"));
            string outputName = XmlUtils.GetValue(elem.Attribute("outputName"));
            TemplateFileType templateFileType = TemplateFileTypeFromString(XmlUtils.GetValue(elem.Attribute("type")));

            templateFileItem = new TemplateFileItem(template, name, outputName, templateFileType);

            if (elem.Element("settings") != null)
            {
                // Each setting element contributes one name/value pair, applied in document order.
                foreach (XElement setting in elem.Element("settings").Elements("setting"))
                {
                    string key = XmlUtils.GetValue(setting.Attribute("name"));
                    string value = XmlUtils.GetValue(setting.Attribute("value"));

                    templateFileItem.settings.SetSetting(key, value);
                }
            }

            // The legacy conversion always runs, so an element with neither list gets an empty
            // AndFilter. A selector element, when present, overrides that result.
            templateFileItem.filter = CompatibilityLoad(elem, templateFileItem);
            XElement selectorElement = elem.Element("selector");
            if (selectorElement != null)
            {
                templateFileItem.filter = ElleRen.Core.Filters.Filter.Load(selectorElement.Element("filter"));
            }

            return templateFileItem;
        }

        /// <summary>
        /// Matching is case-sensitive, and any unknown or missing value falls back to Element, so
        /// "diagram" also becomes Element.
        /// </summary>
        private static TemplateFileType TemplateFileTypeFromString(string value)
        {
            switch (value)
            {
                case "Diagram":
                    return TemplateFileType.Diagram;
                case "Element":
                    return TemplateFileType.Element;
                case "Model":
                    return TemplateFileType.Model;
                case "Project":
                    return TemplateFileType.Project;
                case "None":
                    return TemplateFileType.None;
                case "EntryPoint":
                    return TemplateFileType.EntryPoint;
                default:
                    return TemplateFileType.Element;
            }
        }

        /// <summary>
        /// Uses the same spellings as TemplateFileTypeFromString, so a saved type reads back as the
        /// same value.
        /// </summary>
        private static string TemplateFileTypeToString(TemplateFileType value)
        {
            switch (value)
            {
                case TemplateFileType.Diagram:
                    return "Diagram";
                case TemplateFileType.Element:
                    return "Element";
                case TemplateFileType.Model:
                    return "Model";
                case TemplateFileType.Project:
                    return "Project";
                case TemplateFileType.None:
                    return "None";
                case TemplateFileType.EntryPoint:
                    return "EntryPoint";
                default:
                    return "Element";
            }
        }

        /// <summary>
        /// Converts the legacy lists into a filter tree. A condition attribute of "without" makes
        /// an entry negative, and any other value, or none at all, makes it positive. Entries named
        /// "*" add no constraint and are skipped.
        /// </summary>
        private static ElleRen.Core.Filters.Filter CompatibilityLoad(XElement elem, TemplateFileItem templateFileItem)
        {
            List<StereotypeCondition> stereotypeConditions = new List<StereotypeCondition>();
            List<TypeCondition> typeConditions = new List<TypeCondition>();

            if (elem.Element("stereotypes") != null)
            {
                foreach (XElement elem2 in elem.Element("stereotypes").Elements("stereotype"))
                {
                    string name = XmlUtils.GetValue(elem2.Attribute("name"));
                    bool isPositive = XmlUtils.GetValue(elem2.Attribute("condition")) != "without";

                    stereotypeConditions.Add(new StereotypeCondition(name, isPositive));
                }
            }

            if (elem.Element("types") != null)
            {
                foreach (XElement elem2 in elem.Element("types").Elements("type"))
                {
                    string name = XmlUtils.GetValue(elem2.Attribute("name"));
                    bool isPositive = XmlUtils.GetValue(elem2.Attribute("condition")) != "without";

                    typeConditions.Add(new TypeCondition(name, isPositive));
                }
            }

                // Positive names in a group are ORed together, and negative names are wrapped in
                // NotFilter and ANDed together. The resulting groups are then ANDed, with empty
                // groups dropped.
                var stereotypeOrFilter = new ElleRen.Core.Filters.OrFilter();
                var stereotypeAndFilter = new ElleRen.Core.Filters.AndFilter();

                var typeOrFilter = new ElleRen.Core.Filters.OrFilter();
                var typeAndFilter = new ElleRen.Core.Filters.AndFilter();

                foreach (var cond in stereotypeConditions)
                {
                    if (cond.Name != "*")
                    {
                        if (cond.IsPositive)
                        {
                            stereotypeOrFilter.Filters.Add(new ElleRen.Core.Filters.StereotypeFilter(cond.Name));
                        }
                        else
                        {
                            stereotypeAndFilter.Filters.Add(new ElleRen.Core.Filters.NotFilter(new ElleRen.Core.Filters.StereotypeFilter(cond.Name)));
                        }

                    }
                }

                foreach (var cond in typeConditions)
                {
                    if (cond.Name != "*")
                    {
                        if (cond.IsPositive)
                        {
                            typeOrFilter.Filters.Add(new ElleRen.Core.Filters.TypeFilter(cond.Name));
                        }
                        else
                        {
                            typeAndFilter.Filters.Add(new ElleRen.Core.Filters.NotFilter(new ElleRen.Core.Filters.TypeFilter(cond.Name)));
                        }
                    }
                }

                ElleRen.Core.Filters.AndFilter andFilter = new ElleRen.Core.Filters.AndFilter();

                if (stereotypeOrFilter.Filters.Count > 0)
                {
                    andFilter.Filters.Add(stereotypeOrFilter);
                }
                if (stereotypeAndFilter.Filters.Count > 0)
                {
                    andFilter.Filters.Add(stereotypeAndFilter);
                }

                if (typeOrFilter.Filters.Count > 0)
                {
                    andFilter.Filters.Add(typeOrFilter);
                }
                if (typeAndFilter.Filters.Count > 0)
                {
                    andFilter.Filters.Add(typeAndFilter);
                }

                // For example, stereotype "entity" (positive) plus "abstract" marked "without"
                // gives two groups, so the AndFilter is returned. "entity" alone returns its
                // OrFilter directly, and no conditions at all return an empty AndFilter.
                if (andFilter.Filters.Count == 1)
                    return andFilter.Filters[0];
                return andFilter;
        }

        public string GetOutputNameFor(string itemName)
        {
            // Only {Element.Name} is filled here; any other placeholder stays in the text passed
            // to GetCorrectFileName.
            return IOUtils.GetCorrectFileName(OutputName.Replace("{Element.Name}", settings.AdjustFileName(itemName)));
        }

        public string GetOutputNameFor(IModelElement item)
        {
            // With the pattern "{Element.Name}_{Element.Uid}.cs", an item named "Order" with Uid
            // "42" gives "Order_42.cs", assuming AdjustFileName keeps "Order" unchanged. Only the
            // name goes through AdjustFileName; the Uid is inserted as it is.
            return IOUtils.GetCorrectFileName(OutputName.Replace("{Element.Name}", settings.AdjustFileName(item.Name)).Replace("{Element.Uid}", item.Uid));
        }

        public string GetOutputNameFor(IConcreteDiagramElement item)
        {
            return IOUtils.GetCorrectFileName(OutputName.Replace("{Element.Name}", settings.AdjustFileName(item.Name)).Replace("{Element.Uid}", item.Uid));
        }

        public string GetOutputNameFor(Diagram diagram)
        {
            // Diagram files use the {Diagram.*} placeholders, so a pattern written with
            // {Element.Name} is left unfilled here.
            return IOUtils.GetCorrectFileName(OutputName.Replace("{Diagram.Name}", settings.AdjustFileName(diagram.Name)).Replace("{Diagram.Uid}", diagram.Uid));
        }

        public string GetOutputNameFor(Project project)
        {
            // Projects fill only {Project.Name}.
            return IOUtils.GetCorrectFileName(OutputName.Replace("{Project.Name}", settings.AdjustFileName(project.Name)));
        }

        public string GetOutputNameFor(Folder folder)
        {
            // {Model.Name} is passed through AdjustFileName but {Folder.Name} is inserted raw, so
            // the two placeholders can yield different text for the same folder.
            return IOUtils.GetCorrectFileName(OutputName.Replace("{Model.Name}", settings.AdjustFileName(folder.Name)).Replace("{Model.Uid}", folder.Uid).Replace("{Folder.Name}", folder.Name).Replace("{Folder.Uid}", folder.Uid));
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// The settings and selector elements are always written, and the selector is left empty
        /// when no filter is set. The legacy stereotypes and types lists are never written, so on
        /// reload the item depends on the selector element.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("file");
            xw.WriteAttributeString("name", name);
            xw.WriteAttributeString("outputName", outputName);
            xw.WriteAttributeString("type", TemplateFileTypeToString(type));
            xw.WriteStartElement("settings");
            settings.Save(xw);
            xw.WriteEndElement();
            xw.WriteStartElement("selector");
            if (filter != null)
            {
                filter.Save(xw);
            }
            xw.WriteEndElement();
            xw.WriteEndElement();
        }
    }

}
