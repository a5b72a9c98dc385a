using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The setup that the tests of the ribbon's commands share: the main window with a new class diagram,
    /// elements placed on it and selected, and the project saved and opened again.
    /// </summary>
    internal static class RibbonCommandTest
    {
        /// <summary>
        /// The main window, Standard edition, with a new project and a new class diagram as the context diagram.
        /// </summary>
        internal static MainForm NewClassDiagram()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            return mainForm;
        }

        /// <summary>
        /// The element, as it stands, created on the context diagram through the project's command.
        /// </summary>
        internal static T Place<T>(MainForm mainForm, T element) where T : IConcreteDiagramElement
        {
            mainForm.Project.Execute(new CreateCommand(element, mainForm.ApplicationProcessor.ContextDiagram, ElementProjectVisibility.Project));
            return element;
        }

        /// <summary>
        /// A class of the name placed at the bounds.
        /// </summary>
        internal static ConcreteUmlClass AddClass(MainForm mainForm, string name, RectangleF bounds)
        {
            return Place(mainForm, new ConcreteUmlClass(new UmlClass(mainForm.Project, name)) { Bounds = bounds });
        }

        internal static void Select(MainForm mainForm, params IConcreteDiagramElement[] elements)
        {
            mainForm.ApplicationProcessor.ContextDiagramEditor.Selection.SelectElements(elements.ToList());
        }

        internal static T PlaceSelected<T>(MainForm mainForm, T element) where T : IConcreteDiagramElement
        {
            Select(mainForm, Place(mainForm, element));
            return element;
        }

        /// <summary>
        /// The project saved to a file and opened again by the program's writer and reader: its one diagram.
        /// </summary>
        internal static Diagram SavedAndOpened(Project project)
        {
            string path = Path.Combine(Path.GetTempPath(), "project-" + Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            try
            {
                return Assert.Single(new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load().GetAllDiagrams());
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The one element of the type in the main window's project, saved and opened again.
        /// </summary>
        internal static T Reopened<T>(MainForm mainForm)
        {
            return Assert.Single(SavedAndOpened(mainForm.Project).AllElements.OfType<T>());
        }
    }
}
