using GarreTix.Common.Utils;
using ElleRen.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Configuration
{
	/// <summary>
	/// The folders kept for easy access: the default ones of each folder type, set in the options,
	/// and the recently used ones, which the dialogs offer again. They are stored in the user's
	/// application data folder.
	/// </summary>
	public class FolderManager
	{
		/// <summary>The number of recent folders kept for each folder type.</summary>
		private const int RecentFoldersPerType = 10;

		private static FolderManager defaultManager;
		private readonly List<Folder> folders = new List<Folder>();
		private readonly string fileName;

		public static FolderManager Default => defaultManager ??= new FolderManager(Path.Combine(Application.UserAppDataPath, "folders.xml"));

		public FolderManager(string fileName)
		{
			this.fileName = fileName;
			Load();
		}

		public IReadOnlyList<Folder> Folders => folders;

		/// <summary>The folders of that type, the default ones first, then the recent ones from the newest.</summary>
		public IEnumerable<Folder> GetFolders(FolderType type) =>
			folders.Where(x => x.Type == type).OrderByDescending(x => x.IsDefault).ThenByDescending(x => x.AddedDate);

		/// <summary>Remembers a folder just used; a folder already kept for the type is not added again.</summary>
		public void AddRecentFolder(string path, FolderType type)
		{
			if (string.IsNullOrWhiteSpace(path))
				return;
			if (folders.Any(x => x.Type == type && string.Equals(x.Path?.ToString(), path, StringComparison.OrdinalIgnoreCase)))
				return;
			folders.Add(new Folder(type, "", GarreTixPath.Parse(path), true));
			foreach (var old in folders.Where(x => x.Type == type && x.IsRecent).OrderByDescending(x => x.AddedDate).Skip(RecentFoldersPerType).ToList())
				folders.Remove(old);
		}

		/// <summary>Replaces all the folders kept.</summary>
		public void Set(IEnumerable<Folder> newFolders)
		{
			folders.Clear();
			folders.AddRange(newFolders);
		}

		public void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			using var writer = new XmlTextWriter(fileName, Encoding.UTF8) { Formatting = Formatting.Indented };
			writer.WriteStartDocument();
			writer.WriteStartElement("folders");
			foreach (var folder in folders)
				folder.Save(writer);
			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		private void Load()
		{
			if (!File.Exists(fileName))
				return;
			try
			{
				folders.AddRange(XDocument.Load(fileName).Root?.Elements("folder").Select(Folder.FromXElement) ?? Enumerable.Empty<Folder>());
			}
			catch (XmlException)
			{
				// An unreadable file starts an empty list; the next Save writes it again.
			}
		}
	}
}
