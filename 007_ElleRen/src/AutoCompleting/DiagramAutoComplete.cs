/*
 * Supplies autocomplete entries for the diagrams of the current project. Each diagram whose name
 * or description contains the typed text, or matches it by word parts, becomes an item. That item
 * runs the open-diagram dialog command with the diagram's Uid as data. The project can be swapped
 * through the Project property, and a null project gives an empty list.
 */
using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Core.Projecting;
using ElleRen.Core.Searching;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;

namespace ElleRen.AutoCompleting
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class DiagramAutoComplete : AutoCompleteDataSource
    {
        public ElleRen.Core.Projecting.Project Project { get; set; }

        /// <summary>
        /// Built once per instance and shared by every item this source returns.
        /// </summary>
        private AnyImage openDiagramIcon = SvgIcon.FromBytes(Resources.Diagram);

        public DiagramAutoComplete(ElleRen.Core.Projecting.Project project)
        {
            this.Project = project;
        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            var items = new List<AutoCompleteItem>();
            if (this.Project != null)
            {
                foreach (var diagram in this.Project.GetAllDiagrams())
                {
                    // The substring tests ignore case under the current culture. An empty text
                    // matches every diagram with a non-null name, because IndexOf returns 0 for an
                    // empty string.
                    if ((diagram.Name != null && diagram.Name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1)
                        || (diagram.Meta.Description != null && diagram.Meta.Description.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1)
                        || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(diagram.Name, text)
                        || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(diagram.Meta.Description, text))
                    {
                        items.Add(new AutoCompleteItem(diagram.Name, diagram.Meta.Description)
                        {
                            Type = "Diagram",
                            Command = DialogCommandCatalog.OpenDiagram,
                            Data = diagram.Uid,
                            Image = openDiagramIcon,
                        });
                    }
                }
            }

            return items;
        }

    }
}
