/*
 * Contract for template elements that hold children: the list can be replaced whole, and children
 * can be added, removed, inserted at an index or cleared.
 */
using System.Collections.Generic;
using ElleRen.Core.Generation.Documentation.TemplateElements;

namespace ElleRen.Controls.TemplateEditor.Elements
{
    public interface IContainerTemplateElement
    {
        List<TemplateElement> Elements { get; set; }
        void AddElement(TemplateElement element);
        void RemoveElement(TemplateElement element);
        void ClearElements();
        void InsertElement(int index, TemplateElement element);
    }
}
