/*
 * Implements a model element whose kind, container rules and custom property set come from an
 * element definition found by a stored sub-type identifier, not from its class. Property values
 * live in a notifying dictionary that InitializeLists creates, and the get and set helpers, field
 * editing and property text all go through it. Saving writes the sub-type and the values under a
 * "custom-entity" XML element. Loading reads them back, resolves the definition through the custom
 * diagram manager and builds a placeholder definition when none is found. The definition is not
 * serialized, so UpdateAfterDeserialization looks it up again from the sub-type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using ElleRen.Core.Projecting;
using ElleRen.Synchro.Synchronization;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.CustomDiagramming;
using ElleRen.ProjectXml;
using GarreTix.Common.Utils;


namespace ElleRen.Core.DiagramItems.Custom
{
    [Serializable]
    public abstract class CustomEntity<T> : ModelElement<T>, ICustomElement
        where T : IConcreteDiagramElement
    {
        /// <summary>
        /// Not serialized; it is rebuilt from customSubType after deserialization and on XML load.
        /// </summary>
        [NonSerialized]
        private ElementDefinition definition;
        private NotifyingDictionary<string, object> properties;
        /// <summary>
        /// Kept equal to the definition's GlobalUniqueID whenever Definition is set; this
        /// identifier is what gets saved and used to find the definition again.
        /// </summary>
        private string customSubType;


        public ElementDefinition Definition
        {
            get { return definition; }
            set
            {
                // An unchanged value or a locked element leaves everything as it is: no change
                // mark, no notification and no sub-type update.
                if (definition != value && !IsLocked())
                {
                    MarkAsChanged();
                    definition = value;
                    OnPropertyChanged(value, nameof(Definition));
                    customSubType = definition.GlobalUniqueID;
                }
            }
        }


        [Comparable]
        public NotifyingDictionary<string, object> Properties
        {
            get { return properties; }
        }


        public string CustomSubType
        {
            get { return customSubType; }
        }


        #region ModelElement Members

        public override bool IsContainer
        {
            get
            {
                if (definition == null)
                    return false;

                return definition.IsContainer;
            }
        }

        public override bool AllowContainerChange
        {
            get
            {
                if (definition == null)
                    return false;

                return definition.AllowedContainerChange;
            }
        }

        #endregion

        #region Constructors

        protected CustomEntity() { }

        public CustomEntity(Project project, string name)
            : base(project, name)
        {
        }

        public CustomEntity(Project project, string name, string id) : base(project, name, id) { }

        #endregion

        #region Public Methods

        #region Save / Load

        public override void InitializeLists()
        {
            base.InitializeLists();

            // Created only when missing, so calling this again keeps the existing values.
            if(properties == null)
                properties = new NotifyingDictionary<string, object>(this, "Properties");
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("custom-entity");

            xw.WriteAttributeString("sub-type", customSubType);

            // Which values are written, and how, is decided from the current definition's property
            // definitions.
            PropertyDefinition.SavePropertyValues(xw, definition, properties);

            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xelem)
        {
            XElement customEntity = xelem.Element("custom-entity");

            string ct = XmlUtils.GetValue(customEntity.Attribute("sub-type"));
            customSubType = ct;
            definition = CustomDiagramManager.Instance.GetCustomTypeDefinition(Project, customSubType);
            if(definition == null)
            {
                // With no registered definition, an identifier of three dot-separated parts such
                // as "a.b.c" gives a placeholder diagram "b" holding element "c". Any other form
                // uses the whole identifier as the element name under a default diagram.
                string[] split = customSubType.Split('.');
                if(split.Length == 3)
                {
                    CustomDiagramDefinition cd = new CustomDiagramDefinition(split[1], true);
                    definition = new ElementDefinition(cd, split[2], true);
                }
                else
                {
                    CustomDiagramDefinition cd = new CustomDiagramDefinition();
                    definition = new ElementDefinition(cd, customSubType, true);
                }
            }

            var props = PropertyDefinition.LoadPropertyValues(customEntity, definition);

            // Relies on InitializeLists having already created the dictionary.
            properties.Set(props, false);
        }

        public override void UpdateAfterDeserialization(List<IConcreteDiagramElement> items)
        {
            base.UpdateAfterDeserialization(items);

            // Run again after deserialization, because the definition field is not serialized.
            definition = CustomDiagramManager.Instance.GetCustomTypeDefinition(Project, customSubType);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null both for a missing name and for a stored null, and before InitializeLists
        /// has run.
        /// </summary>
        public object GetPropertyValue(string name)
        {
            if (properties == null)
                return null;

            if (properties.ContainsKey(name))
                return properties[name];

            return null;
        }

        /// <summary>
        /// Does nothing until InitializeLists has created the dictionary; after that it adds a new
        /// name or overwrites an existing one.
        /// </summary>
        public void SetPropertyValue(string name, object value)
        {
            if (properties == null)
                return;

            if(properties.ContainsKey(name))
                properties[name] = value;
            else
                properties.Add(name, value);
        }

        #endregion

        #endregion

        #region Overrides from ModelElement

        public override bool SetField(DiagramNavigableField field, string newValue, out Commands.Mementos.BasicMemento dependantChangeMemento)
        {
            if (field.Name == "Name")
            {
                // With no inline editor pattern, the edited text becomes the name unchanged.
                if (string.IsNullOrWhiteSpace(definition.InlineEditorRegex))
                    Name = newValue;
                else
                {
                    // The pattern splits the text into a name and property values. For example,
                    // with (?<Name>[^:]+):(?<Type>.+) the text "Order : int" gives the name
                    // "Order", and if the definition has a property "Type" it is set to " int",
                    // which is not trimmed.
                    var regex = new Regex(definition.InlineEditorRegex);
                    var match = regex.Match(newValue);
                    var nameMatch = match.Groups["Name"].Value.Trim();
                    this.Name = nameMatch;

                    // Only definition properties whose names match a group in the pattern are
                    // updated; the others keep their values.
                    var groups = new HashSet<string>(regex.GetGroupNames().Distinct());

                    foreach (var prop in definition.Properties)
                    {
                        if (groups.Contains(prop.Name))
                        {
                            var group = match.Groups[prop.Name];
                            if (group?.Value != null)
                            {
                                this.SetPropertyValue(prop.Name, group.Value);
                            }
                        }
                    }
                }

                dependantChangeMemento = null;
                // Every diagram instance is re-laid out with the new text.
                InvalidateLayoutOfAllInstances();
                return true;
            }
            else if (definition.Properties.Any(x => x.Name == field.Name))
            {
                SetPropertyValue(field.Name, newValue);
                dependantChangeMemento = null;
                return true;
            }

            // Any other field is handled by the base element.
            return base.SetField(field, newValue, out dependantChangeMemento);
        }

        public override string GetPropertyText(string fieldName)
        {
            var val = GetPropertyValue(fieldName);
            // A missing or null value falls back to the base element's text for that field.
            if (val == null)
                return base.GetPropertyText(fieldName);

            if (val is string)
                return (string)val;

            return val?.ToString();
        }


        #endregion
    }
}
