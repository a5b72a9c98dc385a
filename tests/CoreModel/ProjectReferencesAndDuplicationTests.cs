/*
 * Builds a small project through commands and checks two features against the project file:
 * copying a diagram into a model version, and using an element from another project.
 * NewProjectWithClass gives each test a project with one folder, one class diagram and one class
 * shape, and SaveAndOpen writes a project and reads it back as a new instance. The duplication
 * test checks the copied model, the version mark, the link back to the original, undo and redo,
 * and saving. The reference test checks the external mark, that the saved file keeps the
 * reference, and that a deleted referenced file is reported as unloaded.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Duplication;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Core.ProjectXml;
using Xunit;

namespace Tests.CoreModel
{
    public class ProjectReferencesAndDuplicationTests
    {
        /// <summary>
        /// Adds the diagram and the shape through project.Execute, the same path the tests later
        /// take for changes they undo. The shape wraps a new UmlClass named "Order", and the tuple
        /// hands back every piece so the tests can check them.
        /// </summary>
        private static (Project, Folder, UmlClassDiagram, ConcreteUmlClass) NewProjectWithClass(string name)
        {
            var project = new Project(name);
            var folder = new Folder(project) { Name = "Orders" };
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            var shape = new ConcreteUmlClass(new UmlClass(project, "Order")) { Bounds = new RectangleF(10, 20, 120, 80) };
            project.Execute(new CreateCommand(shape, diagram, ElementProjectVisibility.Project));
            return (project, folder, diagram, shape);
        }

        /// <summary>
        /// Writes with images embedded, then reads the file back from the local computer into a
        /// separate Project. The caller chooses the path and deletes the file.
        /// </summary>
        private static Project SaveAndOpen(Project project, string path)
        {
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            return new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
        }

        /// <summary>
        /// A new version of a diagram copies its model: the copy shows copies of the classes (shown
        /// on the copy alone) marked with the version, undo takes the copy away, and a saved project
        /// keeps the copied classes.
        /// </summary>
        [Fact]
        public void DiagramCopiedIntoAVersionHasItsOwnModelThatIsUndoneAndSaved()
        {
            var (project, folder, diagram, order) = NewProjectWithClass("Shop");
            var version = new ModelVersion("2.0");
            project.Versions.Add(version);

            // CreateNewVersion with a Version makes the copy get its own model elements marked
            // with that version, rather than sharing the original's.
            var result = new Duplicator { CreateNewVersion = true, Version = version }.DuplicateDiagram(diagram, "Main_2.0", null);

            // The copied diagram must hold exactly one element, the copy of the single "Order"
            // shape.
            var copy = Assert.IsType<ConcreteUmlClass>(Assert.Single(result.DuplicatedDiagram.AllElements));
            Assert.NotSame(order.ModelElement, copy.ModelElement);
            // The copied model element is shown by this copy alone, not by the original shape.
            Assert.Same(copy, Assert.Single(copy.ModelElement.ConcreteElements));
            Assert.Same(version, copy.ModelElement.Version);
            // OriginalUid ties the copied model element back to the Uid of the one it was made
            // from.
            Assert.Equal(order.ModelElement.Uid, copy.ModelElement.OriginalUid);
            // OriginalIids maps each original shape's Iid to its copy.
            Assert.Same(copy, result.OriginalIids[order.Iid]);
            Assert.Equal(2, folder.Diagrams.Count);

            // Undo takes away the copied diagram. Redo brings it back so that the save below
            // contains it.
            project.Undo();
            Assert.Single(folder.Diagrams);
            project.Redo();

            // A GUID in the name keeps parallel or repeated runs from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "duplicate-" + System.Guid.NewGuid() + ".simp");
            Project read = SaveAndOpen(project, path);
            File.Delete(path);
            // The folder now holds two diagrams, so the copy is found by its name.
            var readCopy = read.Folders[0].Diagrams.Single(x => x.Name == "Main_2.0").AllElements.Single();
            Assert.Equal(copy.ModelElement.Uid, readCopy.ModelElement.Uid);
        }

        /// <summary>
        /// An element taken from a referenced project is marked as external, and the project file
        /// keeps the reference and the mark; a reference whose file is gone counts as unloaded.
        /// </summary>
        [Fact]
        public void ExternalElementAndItsProjectReferenceAreSavedAndAMissingProjectIsReported()
        {
            // Both project files go into one fresh directory, so the relative file name in the
            // link below sits next to the saving project.
            string folderPath = Path.Combine(Path.GetTempPath(), "references-" + System.Guid.NewGuid());
            Directory.CreateDirectory(folderPath);
            try
            {
                var (library, _, _, libraryClass) = NewProjectWithClass("Library");
                string libraryPath = Path.Combine(folderPath, "library.simp");
                new SimXmlWriter(library, ImageSaveType.EmbedImage).Save(libraryPath);
                var (project, _, diagram, _) = NewProjectWithClass("Shop");
                // The link below stores only "library.simp", so the project is given the directory
                // where that file was saved.
                project.ProjectDirectory = folderPath;

                var link = new ProjectReferenceLink(library.Uid, library.Name, "library.simp");
                var picked = new ReferencedProjectElement(link, libraryClass.ModelElement.Uid, "Order", "class", libraryClass.ModelElement.Base);
                project.Execute(new AddProjectReferenceCommand(project, link));
                // Moving the picked element's model into the diagram's repository is what turns
                // the library class into an external element.
                project.Execute(new MoveElementsToRepositoryCommand(diagram, new[] { picked.IncludedElement.Model }));
                Assert.True(libraryClass.ModelElement.IsExternalElement());
                Assert.False(project.HasUnloadedExternalProjects);

                Project read = SaveAndOpen(project, Path.Combine(folderPath, "shop.simp"));
                var readLink = Assert.Single(read.ProjectReferences);
                Assert.Equal(library.Uid, readLink.Uid);
                // The diagram is cast to IElementRepository to reach the elements held in its
                // repository.
                var readDiagram = (IElementRepository)read.Folders[0].Diagrams[0];
                var readElement = Assert.Single(readDiagram.Elements);
                // The read element keeps the Uid of the project it came from.
                Assert.Equal(library.Uid, readElement.Base.ExternalReferenceProjectId);

                // The read project reports the reference as unloaded once the referenced file is
                // gone.
                File.Delete(libraryPath);
                Assert.True(read.HasUnloadedExternalProjects);
            }
            finally
            {
                // Runs even when an assertion fails, and removes both saved project files with the
                // directory.
                Directory.Delete(folderPath, true);
            }
        }
    }
}
