/*
 * Lets the user pick, from all diagrams of the project, the one a presentation diagram view shows.
 * LoadElement refills the list sorted by name and selects the view's current diagram.
 * GetSaveCommand writes the selection as the "Diagram" property through a SetPropertiesCommand,
 * and only after the page has recorded a change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Presentation;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Presentation
{
    /// <summary>
    /// Property page of a presentation's diagram view: the diagram of the project that the view shows.
    /// </summary>
    public class DiagramViewDefinitionControl : PropertiesEditorPage
    {
        /// <summary>
        /// DisplayMember shows each diagram by its Name property.
        /// </summary>
        private readonly ListBox diagramListBox = new ListBox { Name = "diagramListBox", Dock = DockStyle.Fill, DisplayMember = "Name" };

        public DiagramViewDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            diagramListBox.SelectedIndexChanged += (sender, e) => FieldValueChanged();
            Controls.Add(diagramListBox);
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            if (item is not PresentationDiagramView view) return false;
            diagramListBox.Items.Clear();
            // The list is rebuilt on every load, so any diagram added in the meantime is offered.
            diagramListBox.Items.AddRange(Project.GetAllDiagrams().OrderBy(x => x.Name).Cast<object>().ToArray());
            diagramListBox.SelectedItem = view.Diagram;
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            if (item is not PresentationDiagramView || !WasChanged) return null;
            // With nothing selected, the cast yields null, and Diagram is set to null.
            return new SetPropertiesCommand(item, new PropertiesEditorResult(new Dictionary<string, object> { { "Diagram", diagramListBox.SelectedItem as Diagram } }));
        }
    }
}
