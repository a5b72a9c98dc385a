/*
 * Models a UML interface element that can be linked to a UmlClass and connected to
 * required-interface ends. While a class is linked, the element shows that class's name instead of
 * its own. Saving writes the class's Uid as an attribute and each connected end's Uid as a child
 * element. Loading keeps only those Uid strings in interfaceRef and
 * connectedRequiredInterfaceRefs, and BindToEntities later turns them into real objects. Connect
 * and disconnect keep the list of ends free of nulls and of duplicates added through them.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Drawing;
using System;
using System.Xml.Linq;
using System.Xml;
using System.Collections.ObjectModel;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlInterface : ModelElement<ConcreteUmlInterface>, IBindableFromProject, IInterfaceable, IChangeTrackable, IUmlEntity
    {
        #region Public properties

        public override string TypeName
        {
            get { return "uml-interface"; }
        }

        /// <summary>
        /// A read-only view of the live list, so later connects and disconnects show through it.
        /// </summary>
        public ReadOnlyCollection<UmlRequiredInterfaceEnd> ConnectedRequiredInterfaces
        {
            get { return connectedRequiredInterfaces.AsReadOnly(); }
        }

        /// <summary>
        /// Set directly by BindToEntities without marking a change; the Interface setter marks one
        /// only when the class differs.
        /// </summary>
        private UmlClass _interface;
        public UmlClass Interface
        {
            get { return _interface; }
            set
            {
                if (_interface != value)
                    MarkAsChanged();
                _interface = value;
            }
        }

        /// <summary>
        /// The linked class as IInterfaceable gives and takes it (SetInterfaceCommand): a
        /// classifier that is no UmlClass unlinks the interface.
        /// </summary>
        Uml.Interfaces.IUmlClassifier IInterfaceable.Interface
        {
            get { return Interface as Uml.Interfaces.IUmlClassifier; }
            set { Interface = value as UmlClass; }
        }

        /// <summary>
        /// With linked class "Account" and own name "IAcc", Name returns "Account"; "IAcc" shows
        /// again once the class is unlinked.
        /// </summary>
        public override string Name
        {
            get
            {
                if (Interface != null)
                {
                    return Interface.Name;
                }
                return base.Name;
            }
            set
            {
                // Always stores the element's own name, even while a linked class hides it.
                base.Name = value;
            }
        }

        #endregion

        #region Instance fields

        /// <summary>
        /// Holds the saved class Uid between load and binding; it is cleared once the class is
        /// found.
        /// </summary>
        private string interfaceRef;

        /// <summary>
        /// Uids of required-interface ends read from the file; they are emptied after all of them
        /// bind.
        /// </summary>
        private List<string> connectedRequiredInterfaceRefs = new List<string>();
        private List<UmlRequiredInterfaceEnd> connectedRequiredInterfaces = new List<UmlRequiredInterfaceEnd>();
        #endregion

        #region Constructor and de-serialization constructor

        // default constructor required for xml de-serialization
        protected UmlInterface()
        {
        }

        public UmlInterface(Project project, string name)
            : base(project, name)
        {
        }

        public UmlInterface(Project project, string name, string id)
            : base(project, name, id)
        {
        }


        #endregion

        #region ConcreteDiagramItem factory implementation

        public override ConcreteUmlInterface CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlInterface(this, bounds);
        }

        #endregion

        #region File serialization

        public override void SaveDetail(XmlTextWriter xw)
        {
            // serialize details
            xw.WriteStartElement("interface");
            if (Interface != null)
            {
                xw.WriteAttributeString("interface-ref", Interface.Uid);
            }

            // Each end is written as its own <required-interface-ref> element whose text is the
            // end's Uid.
            if (ConnectedRequiredInterfaces != null)
            {
                foreach (UmlRequiredInterfaceEnd end in ConnectedRequiredInterfaces)
                    xw.WriteElementString("required-interface-ref", end.Uid);
            }
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement detailElem = elem.Element("interface");
            if (detailElem != null)
            {
                // The class Uid is read only from an attribute; the field is set only when the
                // attribute exists.
                if (detailElem.Attribute("interface-ref") != null)
                {
                    // single
                    interfaceRef = SimXmlReader.GetValue(detailElem.Attribute("interface-ref"));
                }

                // A "required-interface-ref" attribute is also accepted alongside the child
                // elements; both forms end up in the same list, which is appended to and not
                // cleared.
                if (detailElem.Attribute("required-interface-ref") != null)
                {
                    connectedRequiredInterfaceRefs.Add(SimXmlReader.GetValue(detailElem.Attribute("required-interface-ref")));
                }

                // many
                foreach (XElement requiredInterfaceRefElem in detailElem.Elements("required-interface-ref"))
                    connectedRequiredInterfaceRefs.Add(requiredInterfaceRefElem.Value);   
            }
        }

        
        #endregion

        #region IBindable implementation

        public bool BindToEntities(Project project)
        {
            // Every stored Uid must resolve to a UmlRequiredInterfaceEnd; an element of another
            // type counts as not found.
            if (connectedRequiredInterfaceRefs != null && connectedRequiredInterfaceRefs.Count > 0)
            {
                foreach (string reqIfReference in connectedRequiredInterfaceRefs)
                {
                    UmlRequiredInterfaceEnd requiredInterface = project.FindModelElementInAllRepositories(reqIfReference) as UmlRequiredInterfaceEnd;
                    // Returns before the Uid list is cleared, so a failed bind leaves the Uids in
                    // place while ends resolved before the failure stay in the connected list.
                    if (requiredInterface == null)
                        return false;
                    else
                    {
                        connectedRequiredInterfaces.Add(requiredInterface);
                    }
                }

                connectedRequiredInterfaceRefs.Clear();
            }


            // Runs only after every required end has bound; null, empty or whitespace references
            // are skipped and leave the link unchanged.
            if (!String.IsNullOrWhiteSpace(interfaceRef))
            {
                UmlClass uClass = project.FindModelElementInAllRepositories(interfaceRef) as UmlClass;
                // The found element must be a UmlClass, or binding fails with the Uid still
                // stored.
                if (uClass == null)
                    return false;
                else
                {
                    _interface = uClass;
                    interfaceRef = null;
                }
            }

            return true;
        }

        #endregion

        #region Others

        /// <summary>
        /// Each list is replaced by a fresh empty one only when it is not null; a null list stays
        /// null.
        /// </summary>
        public override void InitializeLists()
        {
            base.InitializeLists();
            if (connectedRequiredInterfaceRefs != null)
                connectedRequiredInterfaceRefs = new List<string>();
            if (connectedRequiredInterfaces != null)
                connectedRequiredInterfaces = new List<UmlRequiredInterfaceEnd>();
        }

        /// <summary>
        /// Connects interface to provided required interface end.
        /// </summary>
        /// <param name="interfaceEnd">Required interface end, to which interface should be connected.</param>
        public void ConnectRequiredInterface(UmlRequiredInterfaceEnd interfaceEnd)
        {
            // Null ends and ends already in the list are ignored, so this method never adds a
            // duplicate.
            if (interfaceEnd == null) return;

            if (connectedRequiredInterfaces.Contains(interfaceEnd))
                return;

            connectedRequiredInterfaces.Add(interfaceEnd);
        }

        /// <summary>
        /// Disconnects interface from provided required interface end.
        /// </summary>
        /// <param name="interfaceEnd">Required interface end, from which interface end should be disconnected.</param>
        public void DisconnectRequiredInterface(UmlRequiredInterfaceEnd interfaceEnd)
        {
            // Removing an end that is not connected does nothing.
            if (interfaceEnd == null) return;
            if (!connectedRequiredInterfaces.Contains(interfaceEnd))
                return;

            connectedRequiredInterfaces.Remove(interfaceEnd);
        }


        #endregion
    }
}
