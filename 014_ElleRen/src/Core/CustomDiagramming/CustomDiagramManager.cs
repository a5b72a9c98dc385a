/*
 * Keeps the installed custom diagram definitions read from the application's custom-diagram
 * folder, with an index of all their element definitions keyed by GlobalUniqueID. Instance builds
 * the single manager and loads the folder on first access, and each reload raises ChangeVersion.
 * Lookups that take a Project first check that project's temporary diagrams and elements, then
 * fall back to the installed ones. InstallNewDefinitions saves a project's temporary definitions
 * into the folder, removes them from the project and reloads.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ElleRen.Core.Projecting;
using System.Collections.ObjectModel;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomDiagramming
{
	public class CustomDiagramManager
	{
		/// <summary>
		/// Goes up by one on each reload, so a caller can compare a value it saved earlier to tell
		/// whether the list was rebuilt.
		/// </summary>
		private int changeVersion = 0;

		public int ChangeVersion
		{
			get { return changeVersion; }
		}

		private Dictionary<string, ElementDefinition> allElements = new Dictionary<string, ElementDefinition> ();

		public Dictionary<string, ElementDefinition> AllElements
		{
			get { return allElements; }
		}

		private List<CustomDiagramDefinition> customDiagrams = new List<CustomDiagramDefinition> ();

		public ReadOnlyCollection<CustomDiagramDefinition> CustomDiagrams
		{
			get { return customDiagrams.AsReadOnly (); }
		}

		static CustomDiagramManager instance;

		/// <summary>
		/// The first access creates the manager and loads the folder. Later accesses return the
		/// same object.
		/// </summary>
		public static CustomDiagramManager Instance
		{
			get 
			{
				if (instance == null)
				{
					instance = new CustomDiagramManager ();
					instance.LoadFromPath (ApplicationPaths.Instance.CustomDiagramsPath);
				}
				return instance;
			}
		}
		
		/// <summary>
		/// Clears both collections first, then loads every .simcd file. Any exception skips the
		/// rest of that file. For example, if a diagram reuses another diagram's element
		/// GlobalUniqueID, it is still listed, but that element and the ones after it are not
		/// indexed.
		/// </summary>
		private void LoadFromPath (string path)
		{
			string[] files = Directory.GetFiles (path, "*.simcd");
			allElements.Clear ();
			customDiagrams.Clear ();
			foreach (string fn in files)
			{
				try
				{
					CustomDiagramDefinition cd = CustomDiagramDefinition.Load (fn);
					customDiagrams.Add (cd);
					RegisterElementTypes (cd);
				}
				catch 
				{
				}
			}
			changeVersion++;
		}
		

		/// <summary>
		/// Dictionary.Add throws on a GlobalUniqueID that is already present, and LoadFromPath
		/// catches that.
		/// </summary>
		private void RegisterElementTypes (CustomDiagramDefinition customDiagram)
		{
			foreach (ElementDefinition et in customDiagram.ElementDefinitions)
			{
				this.allElements.Add (et.GlobalUniqueID, et);
			}
		}

		public void RefreshList ()
		{
			LoadFromPath (ApplicationPaths.Instance.CustomDiagramsPath);
		}

		public CustomDiagramDefinition GetDiagramDefinitionByID (string id)
		{
			return customDiagrams.FirstOrDefault(x => x.Id == id);
		}

		public CustomDiagramDefinition GetDiagramDefinitionByID (Project forProject, string id)
		{
			var temporary = forProject.TemporaryCustomDiagrams.FirstOrDefault(x => x.Id == id);
			if (temporary != null)
			{
				return temporary;
			}
			return this.GetDiagramDefinitionByID (id);
		}

		public ElementDefinition GetCustomTypeDefinition (string globalUniqueID)
		{
			if (globalUniqueID == null)
			{
				return null;
			}

			if (allElements.ContainsKey (globalUniqueID))
			{
				return allElements[globalUniqueID];
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// A project's temporary elements take precedence over installed elements with the same
		/// GlobalUniqueID.
		/// </summary>
		public ElementDefinition GetCustomTypeDefinition (Project forProject, string globalUniqueID)
		{
			if (globalUniqueID == null)
			{
				return null;
			}

			if (forProject.AllTemporaryElements.ContainsKey (globalUniqueID))
			{
				return forProject.AllTemporaryElements[globalUniqueID];
			}
			return this.GetCustomTypeDefinition (globalUniqueID);
		}

		/// <summary>
		/// Returns false for a diagram id the project already has. Elements are registered before
		/// the diagram is added, so an element key that is already taken throws and leaves the
		/// diagram out.
		/// </summary>
		public bool AddTemporaryDefinition (Project forProject, CustomDiagramDefinition definition)
		{
			if (forProject.TemporaryCustomDiagrams.Any (x => x.Id == definition.Id))
			{
				return false;
			}
			else
			{
				this.RegisterTemporaryElementTypes (forProject, definition);
				forProject.TemporaryCustomDiagrams.Add (definition);
				return true;
			}
		}

		public void RemoveTemporaryDefinition (Project forProject, CustomDiagramDefinition definition)
		{
			this.UnregisterTemporaryElementTypes (forProject, definition);
			forProject.TemporaryCustomDiagrams.Remove (definition);
		}

		/// <summary>
		/// Clears the diagrams and the element index together, without walking each diagram the way
		/// RemoveTemporaryDefinition does.
		/// </summary>
		public void ClearTemporaryDefinitions (Project forProject)
		{
			forProject.TemporaryCustomDiagrams.Clear ();
			forProject.AllTemporaryElements.Clear ();
		}
		
		private void RegisterTemporaryElementTypes (Project forProject, CustomDiagramDefinition customDiagram)
		{
			foreach (ElementDefinition et in customDiagram.ElementDefinitions)
			{
				forProject.AllTemporaryElements.Add (et.GlobalUniqueID, et);
			}
		}
		
		private void UnregisterTemporaryElementTypes (Project forProject, CustomDiagramDefinition customDiagram)
		{
			foreach (ElementDefinition et in customDiagram.ElementDefinitions)
			{
				forProject.AllTemporaryElements.Remove (et.GlobalUniqueID);
			}
		}

		/// <summary>
		/// Each Save here raises the definition's revision and sets its FileName before the
		/// definition leaves the project. A single reload at the end picks up all the new files.
		/// </summary>
		public void InstallNewDefinitions (Project installingDefinitionOwner, List<CustomDiagramDefinition> definitions)
		{
			foreach (CustomDiagramDefinition definition in definitions)
			{
				string fileName = IOUtils.GetCorrectFileName (definition.Name) + ".simcd";
				string path = IOUtils.GetFreeFileName (Path.Combine (ApplicationPaths.Instance.CustomDiagramsPath, fileName));
				definition.Save (path);
				this.RemoveTemporaryDefinition (installingDefinitionOwner, definition);
			}
			CustomDiagramManager.Instance.RefreshList ();
		}

		/// <summary>
		/// Only drops the diagram from the in-memory list. Its indexed elements, its file and
		/// ChangeVersion are left unchanged.
		/// </summary>
		public void RemoveCustomDiagram (CustomDiagramDefinition diagram)
		{
			customDiagrams.Remove (diagram);
		}
	}
}
