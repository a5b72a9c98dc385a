/*
 * Represents a named alias that points at a SysML package, and writes lists of such aliases to XML
 * under their owning element and reads them back. Loading happens in two steps. LoadAliases and
 * FromXElement keep only the package Uid string in packageRef, so Package stays unset until
 * BindFromProject resolves that Uid against the project's repositories. Save writes Package.Uid,
 * which is the same value the later lookup expects.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Model;
using GarreTix.Common.Enumerations;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.SysML2.BuildingBlocks
{
	public class SysMLAlias
	{
		private IElementWithSysMLAliases owner;

		public IElementWithSysMLAliases Owner
		{
			get { return owner; }
			set { owner = value; }
		}
		/// <summary>
		/// Holds the Uid read from XML until BindFromProject turns it into a package; it stays null
		/// for aliases built in code.
		/// </summary>
		private String packageRef;

		private SysMLPackage package;

		[Comparable]
		[ModelPart]
		public SysMLPackage Package
		{
			get { return package; }
			set { package = value; }
		}

		private String name;

		[Comparable]
		[ComparisonName]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public SysMLAlias()
		{
		}

		public SysMLAlias(String name, SysMLPackage package)
		{
			this.name = name;
			this.package = package;
		}

		/// <summary>
		/// Copies name and package only, so owner and packageRef keep their default values.
		/// </summary>
		public SysMLAlias(SysMLAlias alias)
		{
			package = alias.package;
			name = alias.name;
		}

		public override string ToString()
		{
			return name + " for " + package.Name;
		}

		#region XML Loading/Saving

		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("alias");
			xw.WriteAttributeString("name", Name);
			// When there is no package, the package attribute is left out.
			if(Package != null)
				xw.WriteAttributeString("package", Package.Uid);
			xw.WriteEndElement();
		}

		public static SysMLAlias FromXElement(XElement elem)
		{
			if(elem == null)
				return null;

			String name = XmlUtils.GetValue(elem.Attribute("name"));
			String package = XmlUtils.GetValue(elem.Attribute("package"));

			return new SysMLAlias{name = name, packageRef = package};
		}

		public static void SaveAliases(XmlTextWriter xw, IElementWithSysMLAliases element)
		{
			var aliases = element.Aliases;

			// A null or empty list writes no aliases element at all, and LoadAliases treats that
			// as leaving the element's current aliases alone.
			if(aliases is not null && aliases.Count > 0)
			{
				xw.WriteStartElement("aliases");
				foreach(SysMLAlias alias in aliases)
				{
					alias.Save(xw);
				}
				xw.WriteEndElement();
			}
		}

		public static void LoadAliases(IElementWithSysMLAliases element, XElement defElem)
		{
			XElement aliasescontext = defElem.Element("aliases");

			// Existing aliases are cleared only when an aliases element is present. An empty
			// aliases element therefore clears them and adds nothing.
			if(aliasescontext is not null)
			{
				element.ClearAliases();

				foreach(XElement el in aliasescontext.Elements("alias"))
				{
					SysMLAlias alias = FromXElement(el);
					element.AddAlias(alias);
				}
			}
		}

		public bool BindFromProject(Project project)
		{
			// With no stored reference there is nothing to resolve, so this counts as success. A
			// lookup that finds nothing, or finds an element that is not a SysMLPackage, returns
			// false and leaves package unchanged.
			if(packageRef != null)
			{
				SysMLPackage foundPackage = project.FindModelElementInAllRepositories(packageRef) as SysMLPackage;

				if(foundPackage == null)
					return false;

				package = foundPackage;
				return true;
			}
			return true;
		}
		#endregion
	}
}
