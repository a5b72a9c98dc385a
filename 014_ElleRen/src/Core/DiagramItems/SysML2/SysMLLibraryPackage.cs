/*
 * Models a SysML library package whose one extra property is a flag marking it as standard. The
 * flag can be changed through its property, which respects the lock and raises change
 * notifications. It is written to and read from a "library-package" child element alongside the
 * base package detail. Diagram elements for it are built as ConcreteSysMLLibraryPackage instances.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Design;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class SysMLLibraryPackage : SysMLPackage<ConcreteSysMLLibraryPackage>
    {
        #region Constructors

        public SysMLLibraryPackage()
        {
        }

        public SysMLLibraryPackage(Project project, string name) : base(project, name)
        {
        }

        public SysMLLibraryPackage(Project project, string name, string id) : base(project, name, id)
        {
        }

        #endregion

        #region IModelElement Members

        /// <summary>
        /// Fixed type name returned for every instance of this class.
        /// </summary>
        public override string TypeName => "sysml2-library-package";

        #endregion

        #region Fields

        /// <summary>
        /// Backing field for IsStandard; loading assigns it directly, so no lock check, change mark
        /// or notification happens on load.
        /// </summary>
        private bool isStandard;

        #endregion

        #region Properties

        [Comparable]
        [ModelPart]
        public bool IsStandard
        {
            get { return isStandard; }
            set
            {
                // A value equal to the current one, or a locked element, leaves the flag untouched
                // with no change mark or event; setting true when already true does nothing.
                if (isStandard != value && !IsLocked())
                {
                    // The element is marked as changed before the new value is stored, then the
                    // notification carries that new value.
                    MarkAsChanged();
                    this.isStandard = value;
                    OnPropertyChanged(value, "IsStandard");
                }
            }
        }

        #endregion

        #region INonEditableDiagramItem Members

        public override ConcreteSysMLLibraryPackage CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteSysMLLibraryPackage(this, bounds);
        }

        #endregion

        #region Methods

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Base detail is written first, so the library-package element follows it in the
            // output.
            base.SaveDetail(xw);

            xw.WriteStartElement("library-package");

            // Only true is written; for false the library-package element is empty, and loading
            // reads that back as false through its default.
            if (isStandard)
            {
                xw.WriteAttributeString("standard", XmlUtils.BooleanToString(isStandard));
            }

            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            base.SetDetailsFromXElement(reader, xElem);

            var libraryElem = xElem.Element("library-package");
            // A missing attribute yields false, matching the save side, which omits it for false.
            isStandard = XmlUtils.GetBooleanValue(libraryElem.Attribute("standard"), false);
        }
        #endregion
    }
}
