/*
 * Records which element definitions may be nested inside one container element definition, either
 * as an explicit set or as an allow-all flag. The public constructor copies a list into the set.
 * Save writes a container-permissions element that refers to definitions by ID, and FromXElement
 * resolves those IDs back to definitions through the diagram. Every referenced definition should
 * therefore be known to the diagram before permissions are read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomDiagramming
{
    [Serializable]
    public class ContainerPermissions
    {
        private bool allElementsAllowed;
        private ElementDefinition container;
        private HashSet<ElementDefinition> allowedElements = new HashSet<ElementDefinition>();

        #region public properties

        public bool AllElementsAllowed
        {
            get { return allElementsAllowed; }
            set { allElementsAllowed = value; }
        }

        public ElementDefinition Container
        {
            get { return container; }
            set { container = value; }
        }

        public HashSet<ElementDefinition> AllowedElements
        {
            get { return allowedElements; }
            set { allowedElements = value; }
        }

        #endregion

        /// <summary>
        /// Used during deserialization.
        /// </summary>
        private ContainerPermissions()
        { }

        /// <summary>
        /// Creates permissions for the container with the given allowed elements.
        /// </summary>
        /// <param name="container">The container element definition.</param>
        /// <param name="elements">The elements allowed inside the container.</param>
        public ContainerPermissions(ElementDefinition container, List<ElementDefinition> elements)
        {
            this.container = container;
            // Copies the list into a new set, so later changes to the caller's list do not affect
            // these permissions and duplicates collapse to one entry. A null list makes the
            // HashSet constructor throw.
            this.allowedElements = new HashSet<ElementDefinition>(elements);
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("container-permissions");
            // Container must be set before saving, since its ID is read here.
            xw.WriteAttributeString("container-ref", this.container.ID);

            // When everything is allowed, only the flag is written and the set's contents are not
            // saved. Otherwise each member becomes an allowed-element child with a ref attribute
            // holding its ID.
            if (this.allElementsAllowed)
            {
                xw.WriteAttributeString("all-allowed", XmlUtils.BooleanToString(this.allElementsAllowed));
            }
            else
            {
                foreach (ElementDefinition ed in this.allowedElements)
                {
                    xw.WriteStartElement("allowed-element");
                    xw.WriteAttributeString("ref", ed.ID);
                    xw.WriteEndElement();
                }
            }
            xw.WriteEndElement();
        }
        #region Deserialization

        public static ContainerPermissions FromXElement(XElement xelem, CustomDiagramDefinition diagram)
        {
            // A missing element gives an empty permissions object with no container and nothing
            // allowed, rather than null as in CapDefinition.GetFromXElement.
            if (xelem == null)
            {
                return new ContainerPermissions();
            }

            var newCP = new ContainerPermissions();


            string containerRef = XmlUtils.GetValue(xelem.Attribute("container-ref"));


            newCP.container = diagram.GetElementDefinition(containerRef);

            // Each ref is looked up in the diagram, and repeated refs collapse into one set entry.
            foreach (XElement xelem2 in xelem.Elements("allowed-element"))
            {
                string elementRef = XmlUtils.GetValue(xelem2.Attribute("ref"));
                ElementDefinition ed = diagram.GetElementDefinition(elementRef);
                newCP.allowedElements.Add(ed);
            }

            return newCP;
        }

        #endregion

        /// <summary>
        /// Checks to see if the element is listed as allowable to be children of the container element.
        /// <param name="element" type="ElementDefinition">
        /// <para>
        /// The element to check.
        /// </para>
        /// </param>
        /// </summary>
        public bool IsAllowedForNesting(ElementDefinition element)
        {
            // The flag wins over the set, so with it on, an element absent from the set is still
            // allowed. Otherwise membership follows the set's equality for ElementDefinition.
            if (this.allElementsAllowed)
                return true;

            return this.allowedElements.Contains(element);
        }
    }
}
