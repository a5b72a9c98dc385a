using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// What the program reads from a project beside its items: its macros, where a shared
	/// project came from, new ids and the element whose name is nearest to a mistyped one.
	/// </summary>
	public partial class Project
	{
		/// <summary>The reports kept in the project.</summary>
		public List<Reports.Report> Reports { get; } = new List<Reports.Report>();

		/// <summary>The documentation themes that the project's documents may take: those of the user's profile.</summary>
		public IEnumerable<Generation.DocumentThemes.DocumentTheme> DocumentThemes => ElleRen.Core.DocumentThemes.GlobalThemes;

		/// <summary>The windows that were open on the project when it was last saved with them.</summary>
		public List<OpenWindow> OpenWindows { get; } = new List<OpenWindow>();

		/// <summary>The macros recorded in the project.</summary>
		public List<MacroProgram> Macros { get; } = new List<MacroProgram>();

		/// <summary>A project of the team server opened without a connection to it.</summary>
		public bool IsOffline { get; set; }

		/// <summary>The team server's version of a shared project that this copy was loaded from.</summary>
		public Guid RepositoryVersion { get; set; }

		/// <summary>The path of a project loaded from a version-control repository; null for a local one.</summary>
		public string RepositoryPath { get; set; }

		/// <summary>The model elements of the project and its folders, as the element repository holds them.</summary>
		public ICollection<ModelElementBase> ElementBases => ((IElementRepository)this).ElementBases;

		public string GenerateUniqueIdForModelElement()
		{
			return GenerateUniqueId(false);
		}

		/// <summary>The fields of the elements that GetElements gives for the same arguments.</summary>
		public List<IIdentifiableProjectItem> GetAllFields(bool includeProjectElements, bool includeFolderElements, bool includeNested)
		{
			HashSet<IModelElement> owners = new HashSet<IModelElement>(GetElements(includeProjectElements, includeFolderElements, includeNested));
			return fields.Values.Where(x => x.OwnerElement?.Model != null && owners.Contains(x.OwnerElement.Model)).OfType<IIdentifiableProjectItem>().ToList();
		}

		/// <summary>
		/// The element of the type (any type when null) whose name is nearest to the given one, ignoring
		/// case; null when the project has none.
		/// </summary>
		public IModelElement FindMostSimilarElement(string name, Type type)
		{
			if (name == null) return null;
			return AllModelElements
				.Where(x => x.Name != null && (type == null || type.IsInstanceOfType(x)))
				.OrderBy(x => StringComparisonUtils.LevenshteinDistance(x.Name.ToLowerInvariant(), name.ToLowerInvariant()))
				.FirstOrDefault();
		}

		/// <summary>
		/// Keeps a copy of the picture for the project (a PNG file in the temporary folder, which
		/// SimXmlWriter embeds or copies beside the project when it is saved) and returns it.
		/// </summary>
		public ProjectImage AddImage(System.Drawing.Image image)
		{
			string fileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "i" + Guid.NewGuid().ToString("N") + ".png");
			image.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
			return new ProjectImage(this, new GarreTixPath(PathKind.LocalComputer, fileName), ProjectImageType.Embedded);
		}

		/// <summary>Puts the diagram elements that lie off the canvas (at a negative X or Y) back on it.</summary>
		public void CheckPositions()
		{
			foreach (IConcreteDiagramElement element in GetAllDiagramElements())
				if (element.Container == null && !(element is DiagramItems.Concrete.ConcreteRelation) && (element.Bounds.X < 0 || element.Bounds.Y < 0))
				{
					element.Location = new System.Drawing.PointF(Math.Max(0, element.Bounds.X), Math.Max(0, element.Bounds.Y));
					element.UpdateNestedItemsLocation();
				}
		}
	}
}
