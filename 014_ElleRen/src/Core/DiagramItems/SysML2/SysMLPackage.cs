using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Comparison;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public abstract class SysMLPackage<T> : SysMLElement<T>,
        IElementWithSysMLAliases, ISysMLElement
        where T : IConcreteDiagramElement
    {
        NotifyingList<SysMLAlias> aliases;

        public override bool HasStereotypes
        {
            get
            {
                return true;
            }
        }

        public override bool IsContainer => true;

        /// <summary>
        /// Gets or sets a list of the aliases for this packageElement.
        /// </summary>
        [Comparable(SetMethod = "SetAliases")]
        [ModelPart(HasCustomEditor = true)]
        public ReadOnlyCollection<SysMLAlias> Aliases
        {
            get
            {
                return this.aliases.AsReadOnly();
            }
            set
            {
                // Setting this property bypasses SetAliases. The second argument is passed as
                // false, and it does not go through MarkAsChanged here.
                this.aliases.Set(value, false);
            }
        }


        /// <summary>
        /// Initializes a new instance of SysMLPackage wih default values only.
        /// </summary>
        protected SysMLPackage()
        {

        }

        /// <summary>
        /// Initializes a new instance of SysMLPackage with the provided Project and Name.
        /// </summary>
        public SysMLPackage(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of SysMLPackage with the provided Project, Name, and Id.
        /// </summary>
        public SysMLPackage(Project project, string name, string id)
            : base(project, name, id)
        {

        }

        public override void InitializeLists()
        {
            base.InitializeLists();

            // The null checks make this method safe to call repeatedly without dropping existing
            // lists.
            if (aliases == null)
            {
                aliases = new NotifyingList<SysMLAlias>(this, nameof(aliases));
            }

        }


        /// <summary>
        /// Save the details of the SysML Package.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("package");

            // Fields are written before the aliases inside the single "package" element, and
            // loading reads them back in that same layout.
            foreach (var sf in sysMLFields)
            {
                sf.Save(xw);
            }

            SysMLAlias.SaveAliases(xw, this);

            xw.WriteEndElement();
        }

        /// <summary>
        /// Retrieve the details of the SysML Package from a provided `XElement`.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement? elem)
        {
            // A null element or a missing "package" child leaves the fields and aliases untouched.
            var packageElement = elem?.Element("package");
            if (packageElement != null)
            {
                // Existing fields are cleared only when a package element is present, so loading
                // XML without one keeps the current fields.
                ClearSysMLFields();
                foreach (var sfe in packageElement.Elements("sysml-field"))
                {
                    var sf = SysMLField.FromXElement(reader.Project, sfe);
                    AddSysMLField(sf);
                }
                SysMLAlias.LoadAliases(this, packageElement);
            }
        }


        #region SysML2 Functions


        /// <summary>
        /// Clears all aliases from this packageElement.
        /// </summary>
        public void ClearAliases()
        {
            // Aliases have no lock check, and an empty clear does not mark the element as changed.
            if (this.aliases.Count > 0)
            {
                MarkAsChanged();
            }
            this.aliases.Clear();
        }

        /// <summary>
        /// Sets the aliases specified by this packageElement, removing all exisitng ones already set.
        /// </summary>
        /// <param name="aliases">The aliases to set on this diagram packageElement.</param>
        public void SetAliases(IEnumerable<SysMLAlias>? aliases)
        {
            ClearAliases();
            if (aliases != null)
            {
                foreach (var alias in aliases)
                {
                    AddAlias(alias);
                }
            }
        }


        /// <summary>
        /// Adds a alias to the packageElement.
        /// </summary>
        /// <param name="alias">The alias to add.</param>
        public void AddAlias(SysMLAlias alias)
        {
            // Every add and remove of an alias marks the element as changed, even when the alias
            // is already absent.
            MarkAsChanged();
            this.aliases.Add(alias);
        }

        /// <summary>
        /// Removes a specified alias instance from the packageElement if already present.
        /// </summary>
        /// <param name="alias">The alias to remove.</param>
        public void RemoveAlias(SysMLAlias alias)
        {
            MarkAsChanged();
            this.aliases.Remove(alias);
        }

        /// <summary>
        /// Gets the SysML2 definition for the packageElement.
        /// </summary>
        public string GetSysMLDefinitionText(int level)
        {
            StringBuilder result = new();
            var sysMLType = this.GetSysMLElementTextDefinitionName();
            // The keyword here is always "package", so this check never skips output for this
            // class. It still guards any path that yields null.
            if (sysMLType != null)
            {
                // Each nesting level adds four spaces of indent, so level 2 gives an 8-space
                // prefix.
                string indent = new(' ', level * 4);
                result.Append(indent);
                result.Append(sysMLType);
                result.Append(" ");
                result.Append(Name);
                // A package with owned items is written as a braced block whose members are
                // rendered one level deeper. An empty package is written as a single statement
                // ending in a semicolon, for example "package P;".
                if (OwnedItems.Any())
                {
                    result.AppendLine(" {");
                    result.Append(GetSysMLNestedDefinitionText(level + 1));
                    // The closing brace carries no indent, so it starts its line at column zero
                    // whatever the level.
                    result.AppendLine("}");
                }
                else
                {
                    result.Append(";");
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Gets the nested parts of the SysML2 textual notation.
        /// </summary>
        protected virtual string GetSysMLNestedDefinitionText(int level = 0)
        {
            StringBuilder result = new();
            string indent = new(' ', level * 4);
            // Fields are always rendered at level 0, so they carry no indentation relative to the
            // package body.
            foreach (var attribute in SysMLFields)
            {
                result.AppendLine(attribute.GetSysMLDefinitionText(0));
            }
            foreach (var item in this.OwnedItems.OfType<ISysMLElement>())
            {
                result.Append(item.GetSysMLDefinitionText(level));
                result.AppendLine();
            }
            // Only relations pointing at this package are rendered, and only memberships from
            // SysML elements. An owned membership emits the member's full definition, and any
            // other membership emits an alias line.
            foreach (var relation in this.Relations)
            {
                if (relation.ToItem == this)
                {
                    if (relation.FromItem is ISysMLElement sysMLElem)
                    {
                        if (relation is SysMLMembership sysMLMembership)
                        {
                            if (sysMLMembership.IsOwnedMember)
                            {
                                result.AppendLine(sysMLElem.GetSysMLDefinitionText(level));
                            }
                            else
                            {
                                // A non-owned membership is written as "alias <membership name>
                                // for <element name>;" at the current indent.
                                result.Append(indent);
                                result.Append("alias ");
                                result.Append(sysMLMembership.Name);
                                result.Append(" for ");
                                result.Append(sysMLElem.Name);
                                result.AppendLine(";");
                            }
                        }
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Gets the keyword for this packageElement for use in textual representation.
        /// </summary>
        public string? GetSysMLElementTextDefinitionName() => "package";

        #endregion


    }
}
