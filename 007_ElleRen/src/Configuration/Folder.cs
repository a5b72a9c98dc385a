/*
 * Represents a folder saved for later access and converts it to and from a "folder" XML element.
 * Save writes each property as an attribute, and FromXElement reads the attributes back by the
 * same names, so any rename must be made in both places.
 */
using GarreTix.Common.Utils;
using ElleRen.Core;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Configuration
{
	//models a folder that has been saved for easy access later
	public class Folder
	{
		#region properties
		public string Name { get; private set; }
		public GarreTixPath Path { get; private set; }
		public FolderType Type { get; private set; }
		public bool IsRecent { get; private set; }
		public bool IsDefault { get; set; }
		public DateTime AddedDate { get; private set; }
		#endregion

		#region ctor
		/// <summary>
		/// FromXElement uses this empty constructor and then fills in the private setters itself.
		/// </summary>
		protected Folder() { }

		public Folder(FolderType type, string name, GarreTixPath path, bool recent = false)
		{
			Type = type;
			Name = name;
			Path = path;
			IsRecent = recent;
			// FromXElement replaces this construction-time stamp with the stored "added" value.
			AddedDate = DateTime.Now;
		}
		#endregion

		#region public methods
		//serialize
		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("folder");
			xw.WriteAttributeString("name", Name.ToString());
			// When Path is null, the "path" attribute is left out of the element.
			if (Path != null) xw.WriteAttributeString("path", Path.ToString());
			xw.WriteAttributeString("type", Type.ToString());
			xw.WriteAttributeString("default", XmlUtils.BooleanToString(IsDefault));
			xw.WriteAttributeString("recent", XmlUtils.BooleanToString(IsRecent));
			// Invariant culture keeps the written date independent of the user's locale, to match
			// the invariant parse in FromXElement.
			xw.WriteAttributeString("added", AddedDate.ToString(System.Globalization.CultureInfo.InvariantCulture));
			xw.WriteEndElement();
		}

		//deserialize
		public static Folder FromXElement(XElement xElem)
		{
			Folder folder = new Folder();
			folder.Name = xElem.Attribute("name").GetValue();
			folder.Path = GarreTixPath.Parse(xElem.Attribute("path").GetValue());

			folder.IsRecent = xElem.Attribute("recent").GetBooleanValue(false);
			folder.IsDefault = xElem.Attribute("default").GetBooleanValue(false);
			// The current time is passed to the parse as its fallback value.
			folder.AddedDate = xElem.Attribute("added").GetValue().ParseDateTimeInvariant(DateTime.Now);

			string type = xElem.Attribute("type").GetValue();
			// The TryParse result is ignored, so an unrecognised "type" string leaves folderType
			// at the enum's zero value.
			Enum.TryParse<FolderType>(type, out FolderType folderType);
			folder.Type = folderType;

			return folder;
		}

		public override string ToString()
		{
			if (Path == null) return "";

			if (string.IsNullOrWhiteSpace(Name))
			{
				return Path.ToString();
			}

			// For example, Name "Docs" with a path printing as "D:\Docs" yields "Docs (D:\Docs)".
			return Name + " (" + Path.ToString() + ")";
		}
		#endregion
	}

}
