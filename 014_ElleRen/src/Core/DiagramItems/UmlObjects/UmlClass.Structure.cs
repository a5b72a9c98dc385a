/*
 * Keeps a class's ports and signal receptions as ordered lists, and adapts the class's own queries
 * to the IUmlClass interface. Each add or insert marks the class changed and sets the field's
 * Owner to this class; a successful remove clears it. Saving writes ports only as uid references
 * and receptions in full. On load, receptions are rebuilt at once, but port uids are held in
 * portRefs until BindPorts resolves them against the project. LoadPortsAndReceptions must
 * therefore run before BindPorts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.ProjectXml;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// The class as IUmlClass: its ports and signal receptions, its behavior, and its super and
    /// sub classes as the class interface names them.
    /// </summary>
    public partial class UmlClass
    {
        /// <summary>
        /// Held in display and save order. A clear assigns a new list rather than emptying this
        /// one.
        /// </summary>
        private List<PortField> ports = new List<PortField>();

        private List<ReceptionField> receptions = new List<ReceptionField>();

        /// <summary>The uids of the port elements read from the file, until BindToEntities finds them.</summary>
        private List<string> portRefs = new List<string>();

        public IUmlBehavior ClassifierBehavior { get; set; }

        #region Ports

        /// <summary>
        /// The view wraps the current list, so views handed out before ClearPorts keep showing the
        /// old ports.
        /// </summary>
        public IList<PortField> Ports => ports.AsReadOnly();

        /// <summary>The own ports, then those of every super class.</summary>
        public IList<PortField> AllPorts => ports.Concat(GetAllSuperClasses().SelectMany(x => x.ports)).ToList();

        public void AddPort(PortField port)
        {
            // The change is marked before the list is touched. Adding the same port twice lists it
            // twice, and ports are not passed to Project.RegisterField.
            MarkAsChanged();
            port.Owner = this;
            ports.Add(port);
        }

        public void RemovePort(PortField port)
        {
            // Remove returns false for an absent port, so no change is marked and the port's Owner
            // is left as it was.
            if (ports.Remove(port))
            {
                MarkAsChanged();
                port.Owner = null;
            }
        }

        public bool InsertPort(int index, PortField port)
        {
            MarkAsChanged();
            port.Owner = this;
            // List.Insert throws if index is below 0 or above Count; the change mark and Owner are
            // already set by then.
            ports.Insert(index, port);
            return true;
        }

        public int GetIndexOf(PortField port) => ports.IndexOf(port);

        public void ClearPorts()
        {
            if (ports.Count > 0)
            {
                MarkAsChanged();
                // The removed ports keep their Owner pointing at this class.
                ports = new List<PortField>();
            }
        }

        public void SetPorts(IEnumerable<PortField> ports)
        {
            // Clearing first means SetPorts(null) on a class with two ports leaves it with none.
            ClearPorts();
            foreach (PortField port in ports ?? Enumerable.Empty<PortField>())
                AddPort(port);
        }

        #endregion

        #region Receptions

        public IList<ReceptionField> Receptions => receptions.AsReadOnly();

        public void AddReception(ReceptionField reception)
        {
            MarkAsChanged();
            reception.Owner = this;
            receptions.Add(reception);
        }

        public void RemoveReception(ReceptionField reception)
        {
            if (receptions.Remove(reception))
            {
                MarkAsChanged();
                reception.Owner = null;
            }
        }

        public bool InsertReception(int index, ReceptionField reception)
        {
            MarkAsChanged();
            reception.Owner = this;
            receptions.Insert(index, reception);
            return true;
        }

        public int GetIndexOf(ReceptionField reception) => receptions.IndexOf(reception);

        public void ClearReceptions()
        {
            if (receptions.Count > 0)
            {
                MarkAsChanged();
                receptions = new List<ReceptionField>();
            }
        }

        public void SetReceptions(IList<ReceptionField> receptions)
        {
            ClearReceptions();
            foreach (ReceptionField reception in receptions ?? new List<ReceptionField>())
                AddReception(reception);
        }

        #endregion

        #region Saving

        /// <summary>
        /// Ports are written as references to their port elements; a reception, which lives in its
        /// class only, is written whole: its identity, name, visibility and signal.
        /// </summary>
        private void SavePortsAndReceptions(XmlTextWriter xw)
        {
            if (ports.Count > 0)
            {
                xw.WriteStartElement("ports");
                // Ports with no Port are skipped, but the element is still opened. A list holding
                // only such ports therefore saves an empty ports element.
                foreach (PortField port in ports.Where(x => x.Port != null))
                    xw.WriteElementString("port-ref", port.Port.Uid);
                xw.WriteEndElement();
            }

            if (receptions.Count > 0)
            {
                xw.WriteStartElement("receptions");
                foreach (ReceptionField reception in receptions)
                {
                    xw.WriteStartElement("reception");
                    // The uid is passed back to the UmlReception constructor on load, so a
                    // reception keeps its identity across a round trip.
                    xw.WriteAttributeString("id", reception.Reception.Uid);
                    xw.WriteAttributeString("name", reception.Name ?? "");
                    xw.WriteAttributeString("visibility", reception.Visibility?.Name ?? "");
                    // Called after the attributes because XmlWriter does not accept attributes
                    // once child content has been written.
                    reception.Reception.SaveDetail(xw);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
        }

        private void LoadPortsAndReceptions(SimXmlReader reader, XElement elem)
        {
            // Each load replaces portRefs; a missing ports element leaves it empty.
            portRefs = elem.Element("ports")?.Elements("port-ref").Select(x => x.Value).ToList() ?? new List<string>();

            foreach (XElement receptionElem in elem.Element("receptions")?.Elements("reception") ?? Enumerable.Empty<XElement>())
            {
                // A missing name becomes an empty string, while a missing id is passed on as null.
                var reception = new UmlReception(Project, (string)receptionElem.Attribute("name") ?? "", (string)receptionElem.Attribute("id"));
                reception.SetDetailsFromXElement(reader, receptionElem);
                // Going through AddReception marks each loaded reception changed and sets its
                // Owner. Public is passed to Parse alongside the visibility text.
                AddReception(new ReceptionField(reception) { Visibility = VisibilityType.Parse((string)receptionElem.Attribute("visibility"), VisibilityTypes.Public) });
            }
        }

        /// <summary>Finds the port elements that the file names; false while one is missing.</summary>
        private bool BindPorts(Project project)
        {
            // The loop walks a copy because it removes uids from portRefs; changing a list while
            // enumerating it would throw.
            foreach (string uid in portRefs.ToList())
            {
                IModelElement port = project.FindModelElementInAllRepositories(uid);
                // An unresolved uid stays for a later call. With refs a and b where only a exists,
                // a is bound, false is returned, and the next call retries only b.
                if (port == null)
                    continue;
                AddPort(new PortField(port));
                portRefs.Remove(uid);
            }
            return portRefs.Count == 0;
        }

        #endregion

        #region IUmlClass

        IDictionary<string, string> IUmlClass.SourceCodeBody
        {
            get => SourceCodeBody;
            // The incoming dictionary is copied, so later edits to the caller's dictionary do not
            // reach the class; null stays null.
            set => SourceCodeBody = value == null ? null : new Dictionary<string, string>(value);
        }

        List<IUmlClass> IUmlClass.GetNestedClasses() => GetNestedClasses().Cast<IUmlClass>().ToList();

        List<IUmlClass> IUmlClass.GetSubClasses() => GetSubClasses().Cast<IUmlClass>().ToList();

        List<IUmlClass> IUmlClass.GetSuperClasses() => GetSuperClasses().Cast<IUmlClass>().ToList();

        void IUmlClass.SetTemplateParameters(IEnumerable<UmlTemplateParameterField> templateParameters) =>
            SetTemplateParameters(templateParameters?.Select(x => x.TemplateParameter));

        /// <summary>Every super class, nearest first, without the given ones.</summary>
        public List<IUmlClass> GetAllSuperClassesRecursively(List<IUmlClass> exceptClasses = null)
        {
            // A null exceptClasses excludes nothing.
            return GetAllSuperClasses().Where(x => exceptClasses == null || !exceptClasses.Contains(x)).Cast<IUmlClass>().ToList();
        }

        public bool IsSubClassOf(IUmlClass umlClass) => GetAllSuperClasses().Contains(umlClass);

        /// <summary>
        /// Only the name is compared, so any super class with that name matches.
        /// </summary>
        public bool IsSubClassOf(string className) => GetAllSuperClasses().Any(x => x.Name == className);

        public bool HasAnyStereotype(bool includeSuperClasses, params Stereotype[] stereotypes)
        {
            IEnumerable<UmlClass> classes = new[] { this };
            if (includeSuperClasses)
                classes = classes.Concat(GetAllSuperClasses());
            // An empty stereotypes array gives false.
            return classes.Any(c => stereotypes.Any(s => c.ContainsStereotype(s)));
        }

        public bool HasInterfaces() => GetInterfaces().Count > 0;

        /// <summary>
        /// Whether an operation of an interface it realizes, or an abstract one of a super class,
        /// has no operation of the same name in this class.
        /// </summary>
        public bool HasOperationsToOverride()
        {
            // Realized elements that are not IElementWithOperations contribute nothing.
            IEnumerable<OperationField> toOverride = GetInterfaces().OfType<IElementWithOperations>().SelectMany(x => x.Operations)
                .Concat(GetInheritedOperations().Where(x => x.IsAbstract));
            // Matching is by name only. An interface operation Run(int) counts as overridden by an
            // own Run(), so it is not reported.
            return toOverride.Any(x => !operations.Any(own => own.Name == x.Name));
        }

        #endregion
    }
}
