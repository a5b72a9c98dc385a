/*
 * Imports an XMI file and its included files into a project, turning profiles, models and packages
 * into folders. Each file goes through a fixed sequence: its elements are indexed by base id,
 * profiles and models become folders, and elements created along the way are gathered in
 * newElements and flushed into the current folder. After that, type names, owner links and queued
 * late bindings are resolved. Stereotypes are applied only after the project binds its entities,
 * because they look up elements and fields by id, and a second late-binding pass runs for bindings
 * queued while doing so. Included files are processed before the file that includes them.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Labelling;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Behaviors;
using ElleRen.Core.Projecting.Interaction.Interactions;
using ElleRen.Core.Projecting.StateMachines;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Structures.Classes;
using ElleRen.Core.Projecting.UseCases;
using ElleRen.Core.Utilities;
using ElleRen.Core.Xmi.Elements.Uml;
using ElleRen.Resources.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Xmi
{
    public partial class NewXmiImporter : IXmiImporter
    {
        private Projecting.Project project;
        /// <summary>
        /// BindStereotypes searches this project by name for unrecognized XML elements, so it must
        /// be set before importing a file that contains any.
        /// </summary>
        private Projecting.Project stereotypeProject;
        private XmiFile file;

        /// <summary>
        /// Maps an XMI id to the project type it stands for; ProcessModel fills it from the data
        /// types of files this program wrote.
        /// </summary>
        private Dictionary<string, ElleRen.Core.Projecting.Types.UmlType> types = new Dictionary<string, Projecting.Types.UmlType>();
        /// <summary>
        /// Every element created so far; late bindings and owner lookups search this list and the
        /// field list, so an element missing here cannot be resolved by id.
        /// </summary>
        private List<IModelElement> allCreatedElements = new List<IModelElement>();
        private List<BaseField> allCreatedFields = new List<BaseField>();
        /// <summary>
        /// XMI elements keyed by base id; when ids repeat, the first one registered is kept, and
        /// included files are registered before the file that includes them.
        /// </summary>
        private Dictionary<string, Elements.IXmiElement> stereotypeElements = new Dictionary<string, Elements.IXmiElement>();
        private Folder defaultFolder;

        /// <summary>
        /// Elements created but not yet placed in a folder; each step that finishes a folder adds
        /// these to it and clears the list, so leftovers go to whichever folder is flushed next.
        /// </summary>
        private List<ElleRen.Core.Projecting.ModelElement> newElements = new List<ModelElement>();
        /// <summary>
        /// Element to the uid of its owner, resolved in AddElementsToContainers once all folders of
        /// a file exist.
        /// </summary>
        private Dictionary<ElleRen.Core.Projecting.ModelElement, string> containerReferences = new Dictionary<ModelElement, string>();
        /// <summary>
        /// Bindings queued through AddLateBinding; DoLateBindings runs them and then clears the
        /// list, so each binding runs once.
        /// </summary>
        private List<ILateBinding> lateBindings = new List<ILateBinding>();
        private Dictionary<string, List<DiagramItems.Common.StereotypeInstance>> identifiedStereotypes = new Dictionary<string, List<DiagramItems.Common.StereotypeInstance>>();

        public Projecting.Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public Projecting.Project StereotypeProject
        {
            get { return stereotypeProject; }
            set { stereotypeProject = value; }
        }

        public NewXmiImporter(Projecting.Project project)
        {
            this.project = project;
        }

        public List<Folder> ImportFile(String fileName)
        {
            // Included files are processed first, so the main file's references can resolve
            // against what they created.
            file = XmiFile.Load(fileName, "");
            List<Folder> newFolders = new List<Folder>();
            // A load that returns null yields an empty list rather than an exception.
            if (file != null)
            {
                foreach (XmiFile includeFile in file.IncludedFiles)
                {
                    newFolders.AddRange(ProcessFile(includeFile));
                }
                newFolders.AddRange(ProcessFile(file));
            }
            return newFolders;
        }

        private List<Folder> ProcessFile(XmiFile file)
        {
            List<Folder> newFolders = new List<Folder>();
            // Elements are indexed first; profiles become folders before models, and the default
            // folder is chosen last.
            ProcessFileElements(file);
            newFolders.AddRange(ProcessFileProfiles(file));
            newFolders.AddRange(ProcessFileModels(file));
            newFolders.AddRange(ProcessFilePackages(file));

            // References are resolved only after all folders of the file exist, since owners and
            // type targets may sit anywhere in it.
            BindClassReferenceTypes();
            AddElementsToContainers();
            DoLateBindings();

            // Stereotypes are applied after entities are bound, and the second late-binding pass
            // handles bindings queued while stereotype instances are created.
            project.BindEntities();

            BindStereotypes(file);
            DoLateBindings();
            return newFolders;
        }

        private void AddElementsToContainers()
        {
            foreach (KeyValuePair<ModelElement, string> containerReference in containerReferences)
            {
                // The owner is looked up linearly over all created elements; an owner uid that
                // matches none leaves the element where it is.
                IModelElement parent = allCreatedElements.FirstOrDefault(x => x.Uid == containerReference.Value);
                if (parent != null)
                {
                    parent.AddOwnedItem(containerReference.Key, ModelElementRole.None, true);
                }
            }
        }

        private void BindClassReferenceTypes()
        {
            foreach (ElleRen.Core.Projecting.Types.UmlType uType in project.TypeManager.CustomTypes.Types)
            {
                // Until this step a custom type's name holds an element id; when the id resolves,
                // for example to a class, the type points at that class and takes its name, or an
                // empty name if the class has none.
                IModelElement element = project.GetModelElementById(uType.Name, false);
                if (element != null)
                {
                    uType.ReferencedElement = element;
                    uType.Name = element.Name ?? "";
                }
            }
        }

        private List<Folder> ProcessFilePackages(XmiFile file)
        {
            List<Folder> newFolders = new List<Folder>();
            // The project's first folder becomes the default target; only when the project has no
            // folder is a "Model" folder created, returned as new and given the elements still
            // pending.
            defaultFolder = project.Folders.FirstOrDefault();
            if (defaultFolder == null)
            {
                defaultFolder = new Folder(project)
                {
                    Name = "Model"
                };
                project.AddFolder(defaultFolder);
                newFolders.Add(defaultFolder);

                AddElementsToFolder(defaultFolder, newElements);
                newElements.Clear();
            }
            return newFolders;
        }

        private List<Folder> ProcessFileModels(XmiFile file)
        {
            List<Folder> newFolders = new List<Folder>();
            // packages at the file's top level come back as folders of their own, as a model does
            foreach (IPackage model in file.Models.Concat(file.Packages))
            {
                // Whether this program wrote the file decides how ProcessModel reads data types
                // and nested packages.
                Folder newFolder = ProcessModel(model, file.Exporter == ApplicationInfo.AppName);
                newFolders.Add(newFolder);
                AddElementsToFolder(newFolder, newElements);
                newElements.Clear();
            }
            return newFolders;
        }

        private List<Folder> ProcessFileProfiles(XmiFile file)
        {
            List<Folder> newFolders = new List<Folder>();
            foreach (Profile profile in file.Profiles)
            {
                Folder newFolder = ProcessProfile(profile);
                newFolders.Add(newFolder);
                AddElementsToFolder(newFolder, newElements);
                newElements.Clear();
            }
            return newFolders;
        }

        private void ProcessFileElements(XmiFile file)
        {
            if (file == null)
            {
                return;
            }
            foreach (Elements.IXmiElement element in file.Elements)
            {
                if (element != null)
                {
                    // Only the first element per base id is kept; later duplicates are ignored.
                    if (!stereotypeElements.ContainsKey(element.GetBaseId()))
                    {
                        stereotypeElements.Add(element.GetBaseId(), element);
                    }
                }
            }
        }

        private void BindStereotypes(XmiFile file)
        {
            // Stereotypes of the directly included files are gathered along with the file's own.
            List<Elements.XmiStereotype> stereotypes = file.Elements.OfType<Elements.XmiStereotype>().ToList();
            foreach (XmiFile includeFile in file.IncludedFiles)
            {
                stereotypes.AddRange(includeFile.Elements.OfType<Elements.XmiStereotype>());
            }

            List<DiagramItems.Common.StereotypeInstance> instances = new List<DiagramItems.Common.StereotypeInstance>();

            foreach (Elements.XmiStereotype xStereo in stereotypes)
            {
                DiagramItems.Common.StereotypeInstance instance = xStereo.CreateStereotypeInstance(this);
                if (instance != null)
                {
                    // Each instance keeps the XMI id of its stereotype element.
                    instance.Uid = xStereo.Id;
                    instances.Add(instance);
                    foreach (Elements.XmiElementValue extension in xStereo.Extensions)
                    {
                        // Each extension value is the id of an element or field the stereotype
                        // applies to; a null value is skipped.
                        String extensionValue = extension.Value?.ToString();
                        if (extensionValue != null)
                        {
                            AddStereotypeToReference(extensionValue, xStereo.StereotypeName, instance);
                        }
                    }
                }
            }

            //complete binding after we process all the elements
            AddElementsToFolder(defaultFolder, newElements);
            newElements.Clear();
            // All instances bind their references again once every instance exists and the pending
            // elements sit in the default folder.
            foreach (DiagramItems.Common.StereotypeInstance instance in instances)
            {
                instance.BindReferences();
            }

            foreach (Elements.XmiUnknownElement unknown in file.Elements.OfType<Elements.XmiUnknownElement>())
            {
                // An unrecognized element is matched by its XML local name against element names
                // in the stereotype project; the first match, if any, is the stereotype to apply.
                String elementType = unknown.Element?.Name?.LocalName;
                ElleRen.Core.Projecting.IModelElement extendable = StereotypeProject.FindModelElements(x => x.Name == elementType).FirstOrDefault();
                if (extendable != null)
                {
                    foreach (DiagramItems.UmlObjects.UmlExtension extension in extendable.Relations.OfType<DiagramItems.UmlObjects.UmlExtension>())
                    {
                        if (extension.EndRole.Attribute != null)
                        {
                            // The extension's end-role attribute name says which attribute of the
                            // XML element holds the id of the element to stereotype.
                            String extensionValue = Elements.XmiElement.GetValue(file, unknown.Element, extension.EndRole?.Attribute?.Name)?.ToString();
                            if (extensionValue != null)
                            {
                                AddStereotypeToReference(extensionValue, extendable.Name);
                            }
                        }
                    }
                }
            }
        }

        private DiagramItems.Stereotyping.IStereotypable AddStereotypeToReference(String reference, String stereotype, DiagramItems.Common.StereotypeInstance instance = null)
        {
            // The reference is tried as a model element id first, then as a field id; anything
            // that isn't stereotypable is ignored and null is returned.
            DiagramItems.Stereotyping.IStereotypable stereotypable = project.GetModelElementById(reference, false) as DiagramItems.Stereotyping.IStereotypable;
            if (stereotypable == null)
            {
                stereotypable = project.GetFieldById(reference) as DiagramItems.Stereotyping.IStereotypable;
            }
            if (stereotypable != null)
            {
                if (instance != null)
                {
                    // A given instance is attached and its references bound at once; without an
                    // instance, the stereotype is added by name only.
                    stereotypable.AddStereotype(instance);
                    instance.BindReferences();
                }
                else
                {
                    stereotypable.AddStereotype(stereotype);
                }
            }
            return stereotypable;
        }

        public void AddLateBinding(ILateBinding lateBinding)
        {
            // The binding waits until DoLateBindings, when every element and field created so far
            // can be searched.
            this.lateBindings.Add(lateBinding);
        }

        private void AddElementsToFolder(Folder folder, List<ModelElement> newElements)
        {
            foreach (Projecting.ModelElement element in newElements)
            {
                folder.AddElementToRepository(element);
            }
        }

        private Folder ProcessProfile(Profile xmiProfile)
        {
            // A profile folder keeps its default name, and its elements are processed with no
            // parent element.
            Folder profileFolder = new Folder(project);
            project.AddFolder(profileFolder);
            foreach (ElleRen.Core.Xmi.Elements.Uml.IPackageableElement packageElement in xmiProfile.PackagedElement)
            {
                Process(profileFolder, null, xmiProfile, packageElement);
            }
            // Late bindings run before the folder binds its references, so those references can
            // find late-bound targets.
            DoLateBindings();
            profileFolder.BindReferences();
            return profileFolder;
        }

        private void DoLateBindings()
        {
            foreach (ILateBinding lateBinding in lateBindings)
            {
                lateBinding.Bind(allCreatedElements, allCreatedFields);
            }
            lateBindings.Clear();
        }

        /// <summary>
        /// The program's own export writes a folder's diagrams as packages of what they show and the
        /// project's types as data types: a diagram's package comes back as a folder of its own,
        /// which the import draws on a diagram of its own, and the data types as types again.
        /// </summary>
        private Folder ProcessModel(IPackage xmiModel, bool writtenByThisProgram)
        {
            Folder folder = new Folder(project);
            // An empty or missing model name leaves the folder's default name.
            if (!string.IsNullOrEmpty(xmiModel.Name)) folder.Name = xmiModel.Name;
            project.AddFolder(folder);
            foreach (IComment comment in xmiModel.OwnedComment)
            {
                Process(folder, null, xmiModel, comment);
            }
            // Enumerations stay ordinary packaged elements; other data types are mapped by id to
            // project types and are left out of the loop below.
            List<IDataType> projectTypes = writtenByThisProgram ? xmiModel.PackagedElement.OfType<IDataType>().Where(x => !(x is IEnumeration)).ToList() : new List<IDataType>();
            foreach (IDataType dataType in projectTypes)
            {
                types[dataType.Id] = project.TypeManager.GetTypeByName(dataType.Name, true);
            }
            foreach (IPackageableElement packageElement in xmiModel.PackagedElement.Where(x => !projectTypes.Contains(x)))
            {
                if (writtenByThisProgram && packageElement is IPackage diagram)
                {
                    // Pending elements go to the outer folder first, so they don't end up in the
                    // diagram's folder.
                    AddElementsToFolder(folder, newElements);
                    newElements.Clear();
                    Folder diagramFolder = new Folder(project) { Name = diagram.Name };
                    folder.AddNestedFolder(diagramFolder);
                    foreach (IPackageableElement shown in diagram.PackagedElement)
                    {
                        Process(diagramFolder, null, diagram, shown);
                    }
                    AddElementsToFolder(diagramFolder, newElements);
                    newElements.Clear();
                    continue;
                }
                // Packages from other exporters, and every non-package element, are processed in
                // the model's own folder.
                Process(folder, null, xmiModel, packageElement);
            }
            DoLateBindings();
            folder.BindReferences();
            return folder;
        }
    }
}
