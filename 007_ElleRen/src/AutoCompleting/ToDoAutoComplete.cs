using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using ElleRen.Actions;

namespace ElleRen.AutoCompleting
{
    public class ToDoAutoComplete : AutoCompleteDataSource
    {
        public Project Project { get; set; }
        private Svg.AnyImage toDoIcon = Svg.SvgIcon.FromBytes(Resources.Properties.Resources.ToDo1);
        public ToDoAutoComplete(Project project)
        {
            this.Project = project;
        }
        public override List<AutoCompleteItem> GetItems(string text)
        {
            List<AutoCompleteItem> items = new List<AutoCompleteItem>();
            if (Project != null)
            {
                // Matching is case-insensitive on trimmed text; text containing only the bare
                // prefix word, with nothing after it, trims away its separator and gets no
                // suggestion.
                string lower = text.Trim().ToLower();
                if (lower.StartsWith("todo ") || lower.StartsWith("to-do ") || lower.StartsWith("to do ") || lower.StartsWith("todo: ") || lower.StartsWith("to-do: ") || lower.StartsWith("to do: ") || lower.StartsWith("todo:") || lower.StartsWith("to-do:") || lower.StartsWith("to do:"))
                {
                    string item = text.Trim();
                    item = item.Substring(item.IndexOfAny(new char[] { ' ', ':' }, 4) + 1).Trim();
                    items.Add(new AutoCompleteItem("TO-DO: " + item, "") { Type = "ToDo", Command = DialogCommandCatalog.AddNewToDo, Data = item, Image = toDoIcon });
                }
            }
            return items;
        }
    }
}
