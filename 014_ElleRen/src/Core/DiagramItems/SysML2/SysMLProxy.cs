/*
 * Represents a SysML part usage as a model element, taking its name and full name from that part
 * once one is set. The linked part is saved as a "proxy" element carrying the part's Uid. On load
 * only that id is kept, and BindToEntities must then be called with the project to turn it into
 * the part itself. Diagram shapes for it are ConcreteSysMLProxy instances built from the given
 * bounds.
 */
using GarreTix;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Undo;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class SysMLProxy : ModelElement<ConcreteSysMLProxy>, IBindableFromProject
    {
        public override string TypeName => "sysml2-proxy";

        public override bool HasStereotypes => true;

        public override string Name
        {
            // Falls back to the stored base name while no part is set or its model gives no name.
            get => part?.Model?.Name ?? base.Name;
            set => base.Name = value;
        }

        [ModelPart]
        [Comparable]
        public SysMLPartUsage Part
        {
            get => part?.Model as SysMLPartUsage;
            set
            {
                // Compares by reference, so assigning the same part, or any assignment while
                // locked, marks no change and raises no notification; assigning null clears the
                // link.
                if ((object)part?.Model != (object)value && !IsLocked())
                {
                    MarkAsChanged();
                    part = value?.Base;

                    OnPropertyChanged(value, nameof(Part));
                }
            }
        }

        /// <summary>
        /// Holds the part Uid read from XML until BindToEntities resolves it; it is null once bound
        /// or when the XML had no proxy element.
        /// </summary>
        private string partRef;
        private ModelElementBase part;

        public SysMLProxy()
        {
        }

        public SysMLProxy(Project project, string name) : base(project, name)
        {
        }

        public SysMLProxy(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string FullName
        {
            get => part?.Model?.FullName ?? base.FullName;
            set => base.FullName = value;
        }

        public override ConcreteSysMLProxy CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteSysMLProxy(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // With no part, nothing is written, so a reload leaves partRef null and the proxy
            // unbound.
            if (part is not null)
            {
                xw.WriteStartElement("proxy");
                if (part is not null)
                {
                    xw.WriteAttributeString("part", part.Model.Uid);
                }
                xw.WriteEndElement();
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            if (elem is null)
            {
                return;
            }

            XElement p = elem.Element("proxy");
            if (p is not null)
            {
                partRef = XmlUtils.GetValue(p.Attribute("part"));
            }
        }

        /// <summary>
        /// Returns false only when a pending id matches no element in any repository; partRef is
        /// then kept so a later call can retry.
        /// </summary>
        public bool BindToEntities(Project project)
        {
            bool ret = true;
            if (partRef is not null)
            {
                part = project.FindModelElementInAllRepositories(partRef)?.Base;
                if (part is not null)
                {
                    // Clearing the id makes later calls return true without searching again.
                    partRef = null;
                }
                else
                {
                    ret = false;
                }
            }

            return ret;
        }
    }
}
