/*
 * Small helper types: a file filter entry that derives its extension from the filter, and event
 * data that carries a folder.
 */
#region Using Directives

using System;
using ElleRen.Core.Client;
using GarreTix;
using System.Drawing.Imaging;
using ElleRen.Core.GarreTixServiceReference;
using Microsoft.Win32;

#endregion

namespace EvnoRio.Gui.Forms.Repository
{	
	public class FileFilterItem
	{
		#region Properties

		public string Name { get; set; }
		public string Filter { get; set; }
		public string Extension { get; set; }

		#endregion

		#region Constructors

		public FileFilterItem(string name, string filter)
		{
			Name = name;
			Filter = filter;

			if (filter != null)
			{
				// Extension is the filter from its first dot onward, so "*.txt" gives ".txt"; with
				// no dot or a null filter it stays null.
				int index = filter.IndexOf(".");
				if (index >= 0)
				{
					Extension = filter.Substring(index);
				}
			}
		}

		#endregion

		#region Methods

		public override string ToString()
		{
			// For "Text" and "*.txt" this yields "Text (*.txt)".
			return Name + " (" + Filter + ")";
		}

		#endregion
	}

	#region Event Handler

	public class FolderEventArgs : EventArgs
	{
		private readonly ListedFolder folder;

		public FolderEventArgs(ListedFolder folder)
		{
			this.folder = folder;
		}

		public ListedFolder Folder
		{
			get { return folder; }
		}
	}

	#endregion
}
