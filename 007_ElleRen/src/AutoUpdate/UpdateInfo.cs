/*
 * Holds an update check result: the available releases, each with version, notes, release date and
 * changed or deleted files, plus a flag for unlicensed releases on the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core;
using GarreTix.Common;

namespace ElleRen.AutoUpdate
{
    public class UpdateCheckResult
    {
        public List<SoftwareUpdate> Updates { get; set; }

		public SoftwareUpdate GetLatestUpdate()
		{
			// Picks by release date, not by version, and returns null for an empty list.
			return Updates.OrderByDescending(x => x.ReleaseDate).FirstOrDefault();
		}

        /// <summary>
        /// Gets or sets if there exist unlicensed (not yet released) updates at the server
        /// </summary>
        public bool UnlicensedUpdatesExists { get; set; }
    }

	public class SoftwareUpdate
	{
		public Version Version { get; set; }
		public string Info { get; set; }
		public DateTime ReleaseDate { get; set; }
		public List<FileUpdate> ChangedFiles { get; set; }
		public List<string> DeletedFiles { get; set; }
	}

	public class FileUpdate
	{
        public string Name { get; set; }
		public string Url { get; set; }
	}
}
