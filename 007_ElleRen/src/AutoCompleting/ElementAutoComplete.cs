/*
 * Turns element search results into autocomplete entries. GetItems hands the project's diagram
 * elements to an ElementSearcher, and each hit becomes an item that selects the element by its
 * Iid. The item is labelled with the element's described name and with the matched text and its
 * part. GetPriority ranks the hits by which part matched and how far into the text the match
 * starts.
 */
using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Core.Projecting;
using ElleRen.Core.Searching;
using ElleRen.RibbonDefinition;
using System;
using System.Collections.Generic;
using System.Linq;
using ElementSearcher = ElleRen.Core.Projecting.Searching.ElementSearcher;

namespace ElleRen.AutoCompleting
{
    public class ElementAutoComplete : AutoCompleteDataSource
    {
        public ElleRen.Core.Projecting.Project Project { get; set; }

        public ElementAutoComplete(ElleRen.Core.Projecting.Project project)
        {
            this.Project = project;
        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            var items = new List<AutoCompleteItem>();
            if (this.Project != null)
            {
                var searcher = new ElementSearcher(new List<IConcreteDiagramElement>());
                var req = new SearchRequest(text);
                // The searcher is given the project's elements again on every call, so results
                // reflect the project as it is at lookup time.
                searcher.Items = Project.GetAllDiagramElements();
                var results = searcher.SearchAll(req);
                
                if (results != null)
                {
                    foreach (var result in results)
                    {
                        items.Add(new AutoCompleteItem(result.FoundElement.GetDescribedName(), result.FoundPart.Text + " (" + result.FoundPart.ToString() + ")")
                        {
                            Type = "Element",
                            Command = UIActionCatalog.SelectElement.Command,
                            Data = result.FoundElement.Iid,
                            Priority = (int)GetPriority(result.StartTextIndex, result.FoundPart),
                        });
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// The weight falls from described name (1) to description (0.8), then attribute name or
        /// enumeration member (0.6), then anything else (0.4), and is divided by the start index
        /// with 0 counted as 1. The caller truncates the result to int. A name match at index 0 or
        /// 1 therefore gives priority 1, while a name match at index 3 (0.33) or a description
        /// match at index 0 (0.8) gives 0.
        /// </summary>
        private float GetPriority(int startTextIndex, FoundPart foundPart)
        {
            if (foundPart.Type == PartType.DescribedName)
                return 1f / Math.Max(startTextIndex, 1);
            if (foundPart.Type == PartType.Description)
                return 0.8f / Math.Max(startTextIndex, 1);
            if (foundPart.Type == PartType.AttributeName || foundPart.Type == PartType.AttributeEnumerationMember)
                return 0.6f / Math.Max(startTextIndex, 1);

            return 0.4f / Math.Max(startTextIndex, 1);
        }
    }
}
