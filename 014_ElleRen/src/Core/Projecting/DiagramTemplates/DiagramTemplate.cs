/*
 * Turns a diagram into a reusable template and back by passing its whole project through temporary
 * XML files. CreateTemplateFor and Load both hand a project element to ReadProject, which writes
 * it to a temporary file, reads it into a new Project with its file name cleared, and picks the
 * diagram out by its id. Save puts the saved project's XML inside the template element, after the
 * active-field list, and Load reads it back from the "sim-project" child. Each temporary file is
 * deleted in a finally block, even when reading or writing throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.Projecting.DiagramTemplates
{
    /// <summary>
    /// A diagram that new diagrams are made from, with the fields the user fills in first. Its file
    /// (.simdgt) holds a "diagram-template" element: its id, name, the diagram's id and type, the
    /// active fields, and the project that holds the diagram, as a project file writes it.
    /// </summary>
    public class DiagramTemplate
    {
        /// <summary>
        /// Each new template gets a fresh id; Load overwrites it with the saved one.
        /// </summary>
        public string Uid { get; set; } = Guid.NewGuid().ToString();

        public string Name { get; set; }

        public Diagram Diagram { get; set; }

        public List<ActiveField> ActiveFields { get; } = new List<ActiveField>();

        /// <summary>The template's diagram, made from a copy of the diagram's project (saved and read again).</summary>
        public static DiagramTemplate CreateTemplateFor(string name, Diagram diagram)
        {
            string file = Path.GetTempFileName();
            try
            {
                new SimXmlWriter(diagram.Project, ImageSaveType.EmbedImage).Save(file);
                // Reading the saved copy back gives the template its own Project and Diagram
                // objects, separate from the source diagram's.
                return new DiagramTemplate { Name = name, Diagram = ReadProject(XElement.Load(file), diagram.Uid) };
            }
            finally
            {
                File.Delete(file);
            }
        }

        public bool IsActiveFieldElement(IConcreteDiagramElement element)
        {
            return element != null && ActiveFields.Any(x => x.ElementIid == element.Iid);
        }

        public int IndexOfActiveField(ActiveField field)
        {
            // ActiveField does not override Equals, so this finds only the same instance; a copy
            // made with the copy constructor gives -1.
            return ActiveFields.IndexOf(field);
        }

        public void Save(GarreTixPath fileName)
        {
            Save(fileName.Path);
        }

        public void Save(string fileName)
        {
            string file = Path.GetTempFileName();
            try
            {
                new SimXmlWriter(Diagram.Project, ImageSaveType.EmbedImage).Save(file);
                // Null name and field values are written as empty strings, because XAttribute does
                // not accept a null value; Load turns an empty field back into null.
                new XElement("diagram-template",
                    new XAttribute("uid", Uid),
                    new XAttribute("name", Name ?? ""),
                    new XAttribute("diagram", Diagram.Uid),
                    new XAttribute("diagram-type", Diagram.TypeName),
                    new XElement("active-fields", ActiveFields.Select(x => new XElement("active-field",
                        new XAttribute("element", x.ElementIid ?? ""), new XAttribute("field", x.FieldId ?? "")))),
                    XElement.Load(file)).Save(fileName);
            }
            finally
            {
                File.Delete(file);
            }
        }

        public static DiagramTemplate Load(string fileName)
        {
            XElement root = XElement.Load(fileName);
            var template = new DiagramTemplate
            {
                Uid = (string)root.Attribute("uid"),
                Name = (string)root.Attribute("name"),
                Diagram = ReadProject(root.Element("sim-project"), (string)root.Attribute("diagram"))
            };
            // A file without an active-fields element gives a template with no active fields.
            foreach (XElement field in root.Element("active-fields")?.Elements("active-field") ?? Enumerable.Empty<XElement>())
                template.ActiveFields.Add(new ActiveField((string)field.Attribute("element"), NullIfEmpty((string)field.Attribute("field"))));
            return template;
        }

        private static string NullIfEmpty(string value) => string.IsNullOrEmpty(value) ? null : value;

        private static Diagram ReadProject(XElement projectElement, string diagramUid)
        {
            string file = Path.GetTempFileName();
            try
            {
                projectElement.Save(file);
                Project project = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, file)).Load();
                // The project was read from a temporary file that is deleted below, so its file
                // name is cleared.
                project.Filename = null;
                return project.GetDiagramById(diagramUid);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
