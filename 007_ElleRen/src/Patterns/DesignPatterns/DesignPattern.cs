/*
 * Holds a design pattern, made of a name, a catalog name, a description, roles keyed by name and
 * extra diagram elements, and stores it as a "design-pattern" XML file. Save writes everything to
 * a sibling ".saving" file and only then replaces the target, so an exception while writing leaves
 * the old file untouched. Load rebuilds the pattern inside a throwaway project, folder and mixed
 * UML diagram, which give roles and items a diagram and repository to attach to. Model elements
 * are added to that repository before the diagram items that follow them, and entity binding runs
 * last.
 */
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagrams;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Diagrams.UmlDiagrams;
using GarreTix.Common.Utils;
namespace ElleRen.Patterns.DesignPatterns;
public class DesignPattern
{
    private string name;
    private string description;
    private string catalogName;
    /// <summary>
    /// Keyed by role name, so role names must be unique: Dictionary.Add throws on a repeated key,
    /// both in AddRole and when Load meets two roles with the same Name.
    /// </summary>
    private Dictionary<string, DesignPatternRole> roles = new Dictionary<string, DesignPatternRole>();
    /// <summary>
    /// Items are held as their BaseElement; the AdditionalItems property converts them with
    /// GetSpecifications on read and GetBases on write.
    /// </summary>
    private List<ConcreteDiagramElementBase> additionalItems = new List<ConcreteDiagramElementBase>();

    public string FileName { get; set; }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string Description
    {
        get { return description; }
        set { description = value; }
    }

    public string CatalogName
    {
        get { return catalogName; }
        set { catalogName = value; }
    }

    public Dictionary<string, DesignPatternRole> Roles
    {
        get { return roles; }
        private set { roles = value; }
    }

    /// <summary>
    /// A null role is silently ignored, but a null roleName makes Dictionary.Add throw
    /// ArgumentNullException and an existing name throws ArgumentException.
    /// </summary>
    public void AddRole(string roleName, DesignPatternRole role)
    {
        if (role == null)
            return;

        roles.Add(roleName, role);
    }

    public void RemoveRole(string roleName)
    {
        // Guarded because Dictionary.Remove throws on a null key; a name that is not present is
        // simply a no-op.
        if (roleName == null)
            return;

        roles.Remove(roleName);
    }

    public void ClearRoles()
    {
        roles.Clear();
    }

    public IReadOnlyList<IConcreteDiagramElement> AdditionalItems 
    {
        // Wrapped with AsReadOnly so callers go through AddAdditionalItem and RemoveAdditionalItem
        // instead of editing the list.
        get { return additionalItems.GetSpecifications().AsReadOnly(); }
        private set { additionalItems = value.GetBases(); }
    }

    public void AddAdditionalItem(IConcreteDiagramElement element)
    {
        if (element == null)
            return;

        additionalItems.Add(element.BaseElement);
    }

    public void RemoveAdditionalItem(IConcreteDiagramElement element)
    {
        if (element == null)
            return;

        // Removal matches on the element's BaseElement, so the element passed must wrap the same
        // base that was added.
        additionalItems.Remove(element.BaseElement);
    }

    public void ClearAdditionalItems()
    {
        additionalItems.Clear();
    }

    /// <summary>
    /// Save a pattern to disk
    /// </summary>
    public void Save(string filename)
    {
        // Set before writing, so FileName points at the new path even if the save then throws.
        FileName = filename;

        string saveFilename = filename + ".saving";

        using (XmlTextWriter writer = new XmlTextWriter(saveFilename, Encoding.UTF8))
        {
            // Roles and items serialize through this wrapper around the same XmlTextWriter, so
            // their output lands inside the elements opened here.
            SimXmlWriter simXmlWriter = SimXmlWriter.GetWriter(writer);
            // use indenting for readability
            writer.Formatting = Formatting.Indented;

            // always write an XML header, standalone="yes" is by
            // default
            writer.WriteStartDocument(true);
            // write elements
            writer.WriteStartElement("design-pattern");
            writer.WriteAttributeString("name", name);
            writer.WriteAttributeString("catalog-name", catalogName);
            writer.WriteElementString("description", description);
            //save roles
            writer.WriteStartElement("roles");
            foreach (var roleKeyValuePair in roles)
            {
                // Each role writes its own element; Load reads them back as "role" children of
                // "roles".
                roleKeyValuePair.Value.Save(writer, simXmlWriter);
            }
            writer.WriteEndElement();// roles element

            // save items - they need diagrams to be attached to

            writer.WriteStartElement("additional-items");

            // all model elements first
            writer.WriteStartElement("model");
            foreach (var element in additionalItems)
            {
                // The model block is read first by Load, which puts every model element into the
                // temporary repository before the diagram items in the next loop are loaded.
                element.ModelElement.Base.Save(simXmlWriter, true);
            }
            writer.WriteEndElement();// model element
            
            foreach (var element in additionalItems)
            {
                // Diagram items are written as direct children of "additional-items", after the
                // "model" block.
                element.Save(simXmlWriter);
            }
            writer.WriteEndElement();// additional-items element

            writer.WriteEndElement();// design-pattern element
            writer.WriteEndDocument();
            writer.Flush();
        }

        // File.Delete does nothing if the target does not exist yet; between the delete and the
        // move the target is briefly absent.
        File.Delete(filename);
        File.Move(saveFilename, filename);
    }

    public static DesignPattern Load(string filename)
    {
        SimXmlReader simReader = new SimXmlReader(null);
        DesignPattern pattern = new DesignPattern();
        pattern.FileName = filename;

        // Temporary containers exist only during loading; roles and items keep references to them,
        // but the method returns just the pattern.
        Project tempProject = new Project("", Core.ApplicationProfile.Default.DefaultCommonDataRepository);
        Folder tempFolder = new Folder(tempProject);
        tempProject.AddFolder(tempFolder);

        UmlMixedDiagram tempDiagram = new UmlMixedDiagram(tempFolder);
        tempFolder.AddDiagram(tempDiagram);

        XDocument doc = XDocument.Load(filename);
        XElement element = doc.Element("design-pattern");
        // Save writes name and catalog name as attributes and description as a child element; this
        // helper accepts the value in either form.
        pattern.name = XmlUtils.GetAttributeOrElementValue(element, "name");
        pattern.catalogName = XmlUtils.GetAttributeOrElementValue(element, "catalog-name");
        pattern.description = XmlUtils.GetAttributeOrElementValue(element, "description");

        XElement rolesElement = element.Element("roles");
        if (rolesElement != null)
        {
            foreach (XElement roleElement in rolesElement.Elements("role"))
            {
                DesignPatternRole role = DesignPatternRole.FromXElement(simReader, tempDiagram, roleElement);
                // Roles are keyed by the name read from their own XML, not by any attribute of the
                // wrapper.
                pattern.roles.Add(role.Name, role);
            }
        }

        XElement additionalItemsElement = element.Element("additional-items");
        if (additionalItemsElement != null)
        {
            XElement modelElement = additionalItemsElement.Element("model");
            // A "model" child is expected whenever "additional-items" is present, as Save always
            // writes one.
            foreach (XElement elementElement in modelElement.Elements("item"))
            {
                IModelElement item = SimXmlReader.LoadModelElement(simReader, tempProject, elementElement);
                tempProject.AddElementToRepository(item);
            }

            // Only direct "item" children are taken here, so the model items nested under "model"
            // are not loaded twice.
            foreach (XElement elementElement in additionalItemsElement.Elements("item"))
            {
                ConcreteDiagramElementBase item = ConcreteDiagramElementBase.Load(simReader, tempDiagram, elementElement);
                pattern.additionalItems.Add(item);
                // Each item is also placed on the temporary diagram, the same one roles were
                // loaded against.
                tempDiagram.AddElement(item.Specification, true);
            }
        }

        // Runs after all model elements and diagram items are in the temporary project, so binding
        // can resolve references among them.
        tempProject.BindEntities();

        return pattern;
    }
}
