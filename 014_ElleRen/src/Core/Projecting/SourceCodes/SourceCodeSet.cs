/*
 * Holds named scripts for one language, keyed by script name, together with a unique id. Property
 * changes report to the owner's change notifier, and they are dropped while the owner's project
 * lock manager has this set locked. Static helpers write a group of sets into one "source-codes"
 * XML element and read them back into a dictionary keyed by language. Empty scripts are left out
 * of the saved output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Synchro.Synchronization;
using ElleRen.Core;
using System.Xml;
using GarreTix.Common.Cloning;
using System.Runtime.CompilerServices;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting.SourceCodes
{
	[Serializable]
	public class SourceCodeSet : IChangeNotifiable, ISynchronizable
	{
		private ISourceCodeOwner owner = null;
		[UniqueIdField]
		private string uid;

		public ISourceCodeOwner Owner
		{
			get { return owner; }
			set 
			{
				if (owner != value)
				{
					// A locked set ignores the assignment silently and raises no notification, so
					// callers can't tell the value was refused.
					if (!this.IsLocked())
					{
						owner = value;
						OnPropertyChanged(value);
					}
				}
			}
		}

		public string Uid
		{
			get { return uid; }
			set { uid = value; }
		}
		
		/// <summary>
		/// Borrowed from the owner, so it is null when there is no owner, and then
		/// OnPropertyChanged does nothing.
		/// </summary>
		public ObjectChangeNotifier ChangeNotifier
		{
			get
			{
				if (owner != null)
					return owner.ChangeNotifier;
				return null;
			}
		}

		public string ObjectUniqueID
		{
			get
			{
				return uid;
			}
			set
			{
				uid = value;
			}
		}
		
		private string language;
		public string Language
		{
			get
			{
				return language;
			}
			set
			{
				if (language != value)
				{
					if (!this.IsLocked())
					{
						language = value;
						OnPropertyChanged(value);
					}
				}
			}
		}

		private NotifyingDictionary<string, string> sourceCodes;
		public NotifyingDictionary<string, string> SourceCodes
		{
			get { return sourceCodes; }
		}

		private SourceCodeSet()
		{
			// Each new set gets an id such as "scs-" followed by a fresh GUID. Load later replaces
			// it with the saved id.
			uid = "scs-" + System.Guid.NewGuid().ToString();
			sourceCodes = new NotifyingDictionary<string, string>(this, "sourceCodes");
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceCodeSet" /> class.
        /// </summary>
		public SourceCodeSet(string language) : this()
		{
            this.language = language;
		}

		public SourceCodeSet(ISourceCodeOwner owner, string language) : this(language)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Copies the language and every entry of value into this set, which keeps its own new uid
		/// rather than value's.
		/// </summary>
		public SourceCodeSet(ISourceCodeOwner owner, SourceCodeSet value) : this(owner, value.language)
		{
			this.sourceCodes.Set(value.sourceCodes, false);
		}

		public bool IsLocked()
		{
			// Without an owner, project or lock manager the set counts as unlocked, so edits are
			// allowed.
			if (owner?.Project?.LockManager == null)
				return false;
			return owner.Project.LockManager.IsObjectLocked(ObjectUniqueID);
		}
		
		/// <summary>
		/// CallerMemberName fills in the calling property's name, for example "Language" when
		/// called from that setter.
		/// </summary>
		public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
		{
			if (ChangeNotifier != null)
				ChangeNotifier.NotifyPropertyChange(this, propertyName, newValue);
		}

		public string GetSourceCode(string name)
		{
			if (name == null)
				return null;
			string sc = null;
			sourceCodes.TryGetValue(name, out sc);
			return sc;
		}

		/// <summary>
		/// Inserts the script or replaces it under the same name. A null name is ignored, just as
		/// GetSourceCode returns null for a null or unknown name.
		/// </summary>
		public void SetSourceCode(string name, string sourceCode)
		{
			if (name == null)
				return;
			if (this.sourceCodes.ContainsKey(name))
				this.sourceCodes[name] = sourceCode;
			else
				sourceCodes.Add(name, sourceCode);
		}

		public static void SaveSourceCodeSets(XmlTextWriter xw, NotifyingDictionary<string, SourceCodeSet> sourceCodeSets)
		{
			if (sourceCodeSets.Count > 0)
			{
				// The wrapper element is written only when some set has at least one non-empty
				// script. For example, two sets whose scripts are all empty produce no output at
				// all.
				if (sourceCodeSets.Any(x => x.Value.SourceCodes.Count(y => !string.IsNullOrEmpty(y.Value)) > 0))
				{
					xw.WriteStartElement("source-codes");
					foreach (var kvp in sourceCodeSets)
					{
						if (kvp.Value.SourceCodes.Any(x => !string.IsNullOrEmpty(x.Value)))
							kvp.Value.Save(xw);
					}
					xw.WriteEndElement();
				}
			}
		}

		private void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("source-code");

			xw.WriteAttributeString("language", language);
			xw.WriteAttributeString("uid", uid);

			foreach (var kvp in sourceCodes)
			{
				if (!string.IsNullOrEmpty(kvp.Value))
				{
					xw.WriteStartElement("script");
					xw.WriteAttributeString("name", kvp.Key);
					xw.WriteString(kvp.Value);
					xw.WriteEndElement();
				}
			}

			xw.WriteEndElement();
		}

		public static IDictionary<string, SourceCodeSet> LoadSourceCodeSets(XElement elem, ISourceCodeOwner owner)
		{
            Dictionary<string, SourceCodeSet> sets = new Dictionary<string, SourceCodeSet>();

            XElement psourcecodes = elem.Element("source-codes");
			if (psourcecodes != null)
			{
				XElement[] sourcecodes = psourcecodes.Elements("source-code").ToArray();
				for (int i = 0; i < sourcecodes.Length; i++)
				{
					// Sets are keyed by their language attribute. When two elements share a
					// language, both are parsed but only the first is kept.
					var p = GarreTix.Common.Utils.XmlUtils.GetValue(sourcecodes[i].Attribute("language"));
                    SourceCodeSet sourceCodeSet = SourceCodeSet.Load(sourcecodes[i], owner);
                    if (!sets.ContainsKey(p))
                    {
                        sets.Add(p, sourceCodeSet);
                    }
				}
			}

			return sets;
		}

		private static SourceCodeSet Load(XElement elem, ISourceCodeOwner owner)
		{

			// The empty language is only a placeholder that the attribute overwrites. Fields are
			// assigned directly, so no lock check or change notification happens while loading.
			SourceCodeSet scs = new SourceCodeSet(owner, "");
			scs.uid = GarreTix.Common.Utils.XmlUtils.GetValue(elem.Attribute("uid"));
			scs.language = XmlUtils.GetValue(elem.Attribute("language"));

			XElement[] scripts = elem.Elements("script").ToArray();
			for (int i = 0; i < scripts.Length; i++)
			{
				string x = GarreTix.Common.Utils.XmlUtils.GetValue(scripts[i].Attribute("name"));
				string y = GarreTix.Common.Utils.XmlUtils.GetValue(scripts[i]);
				scs.sourceCodes.Add(x,y);
			}

			return scs;
		}

	}
}
