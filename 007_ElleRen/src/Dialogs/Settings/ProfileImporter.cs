/*
 * Restores a zip made by ProfileExporter into a target folder, extracting only the entries the
 * caller selects. Callers fill ProfileFiles with entry paths and ProfileFolders with top-level
 * archive folder names, may set TargetFolder, and then call Import. A selected userSettings.xml
 * entry is not written to disk. Instead it is parsed into name/value pairs, each value is
 * converted back to its setting's type by ConvertFromString, and the default settings object is
 * saved. Every other selected entry is copied to the target folder under its archive path, unless
 * that path resolves outside the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.IO.Compression;
using System.Drawing;
using ElleRen.Core;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using GarreTix.Common.Gui.Utils;
using System.Drawing.Printing;

namespace ElleRen.Dialogs.Settings
{
    using Properties = ElleRen.Properties;

    public class ProfileImporter
    {
        /// <summary>
        /// Top-level archive folder names such as Macros. They are compared case-insensitively
        /// against the start of each entry path.
        /// </summary>
        public List<string> ProfileFolders { get; } = new List<string>();
        /// <summary>
        /// Entry paths, matched exactly and case-sensitively by List.Contains. They must use the
        /// platform separator, e.g. Macros\a.mac on Windows.
        /// </summary>
        public List<string> ProfileFiles { get; } = new List<string>();

        /// <summary>
        /// Destination for extracted entries. A null value makes Import use the application's
        /// profile path, and an empty string makes ExtractFile use the current directory.
        /// </summary>
        public string TargetFolder { get; set; }

        public ProfileImporter()
        {
        }

        public void Import(string fileName)
        {
            if (TargetFolder == null)
                TargetFolder = ApplicationPaths.Instance.ProfilePath;

            using (var archive = ZipFile.OpenRead(fileName))
            {
                foreach (var entry in archive.Entries)
                {
                    // Zip entry names may use forward slashes. Converting them to the native
                    // separator lets them be compared with the selection lists.
                    string outputPath = entry.FullName.Replace('/', Path.DirectorySeparatorChar);

                    // Check if the entry matches any file or folder
                    if (ProfileFiles.Contains(outputPath))
                    {
                        // This is a file entry, so extract it

                        if (outputPath.Equals("userSettings.xml", StringComparison.OrdinalIgnoreCase) && ProfileFiles.Contains("userSettings.xml"))
                        {
                            using (Stream stream = entry.Open())
                            {
                                LoadSettingsFromStream(stream);
                            }
                        }
                        else
                        {
                            ExtractFile(entry, outputPath);

                        }
                    }
                    else
                    {
                        foreach (var folder in ProfileFolders)
                        {
                            // The trailing separator stops a folder named Macros from matching an
                            // entry such as MacrosOld\x. The first folder that matches extracts
                            // the entry and ends the loop.
                            if (outputPath.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                            {
                                ExtractFile(entry, outputPath);
                                break;
                            }
                        }
                    }
                    
                }
            }
        }

        private void ExtractFile(ZipArchiveEntry entry, string outputPath)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(TargetFolder) ? "." : TargetFolder);
            // basePrefix always ends in a separator, so C:\Profile is not treated as a prefix of
            // C:\ProfileOld\x.
            string basePrefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) || basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, outputPath));
            // Entries that resolve outside the base folder are skipped silently. Example: with
            // base C:\Profile, Macros\a.mac resolves to C:\Profile\Macros\a.mac and is written,
            // while ..\a.mac resolves to C:\a.mac and is skipped.
            if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            string folder = Path.GetDirectoryName(fullPath);
            if (!Directory.Exists(folder))
            {
                // Parent folders are created here because the exporter writes no directory
                // entries.
                Directory.CreateDirectory(folder);
            }

            // FileMode.Create overwrites any existing file at the same path.
            using (Stream stream = entry.Open())
            using (FileStream fileStream = new FileStream(fullPath, FileMode.Create))
            {
                stream.CopyTo(fileStream);
            }
        }

        /// <summary>
        /// Reads the name/value list written by ProfileExporter.SaveSettingsToStream and passes it
        /// to ApplySettings.
        /// </summary>
        private void LoadSettingsFromStream(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<SerializableKeyValuePair>));

            using (StreamReader reader = new StreamReader(stream))
            {
                // Deserialize the XML into the list
                List<SerializableKeyValuePair> loadedSettings = (List<SerializableKeyValuePair>)serializer.Deserialize(reader);

                // Apply values back into the Settings object
                ApplySettings(loadedSettings);
            }
        }

        /// <summary>
        /// Each pair is matched by name to a public instance property of the settings object, and
        /// unknown or read-only names are skipped. Save runs once, after all values are set. If
        /// ConvertFromString throws, the exception propagates, leaving earlier values set in memory
        /// but unsaved.
        /// </summary>
        private void ApplySettings(List<SerializableKeyValuePair> loadedSettings)
        {
            Properties.Settings settings = Properties.Settings.Default;

            foreach (var pair in loadedSettings)
            {
                PropertyInfo property = settings.GetType().GetProperty(pair.Key, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
	                property.SetValue(settings, ConvertFromString(pair.Value, property.PropertyType));
                }
            }

            settings.Save();
        }

        /// <summary>
        /// Turns text written under the invariant culture back into the property's type, choosing
        /// the parser by exact type. An unlisted type throws NotSupportedException. The result can
        /// be null, e.g. for a null string, null Margins text or a Font that fails to parse.
        /// </summary>
        private object? ConvertFromString(string serializedValue, Type propertyType)
        {
            object value = null;
            if (propertyType == typeof(Color))
            {
                value = Color.FromName(serializedValue);            }
            else if (propertyType == typeof(Font))
            {
                try
                {
                    // A null parse result falls back to Arial 10. An exception is swallowed and
                    // leaves value null.
                    value = FontInfo.ParseFontString(serializedValue)?.GetFont() ?? new Font("Arial", 10);
                }
                catch
                {
                }
            }
            else if (propertyType == typeof(Rectangle))
            {
                Rectangle rectangle = DeserializeRectangle(serializedValue);
                value = (Rectangle)rectangle;
            }
            else if (propertyType == typeof(Size))
            {
                Size size = DeserializeSize(serializedValue);
                value = (Size)size;
            }
                              else if (propertyType == typeof(Margins))
            {
	            Margins size = DeserializeMargins(serializedValue);
	            value = (Margins)size;
            }
            else if (propertyType == typeof(bool))
            {
                value = Parsers.ParseBooleanInvariant(serializedValue);
            }
            else if (propertyType == typeof(float))
            {
                value = Parsers.ParseFloatInvariant(serializedValue);
            }
            else if (propertyType == typeof(double))
            {
                value = Parsers.ParseDoubleInvariant(serializedValue);
            }
            else if (propertyType == typeof(int))
            {
                value = Parsers.ParseIntInvariant(serializedValue);
            }
            else if (propertyType == typeof(long))
            {
                value = Parsers.ParseLongInvariant(serializedValue);
            }
            else if (propertyType == typeof(decimal))
            {
                value = Parsers.ParseDecimalInvariant(serializedValue);
            }
            else if (propertyType == typeof(string))
            {
                value = serializedValue;
            }
            else if (propertyType == typeof(DateTime))
            {
                value = Parsers.ParseDateTimeInvariant(serializedValue);
            }
            else if (propertyType.IsEnum)
            {
                // Enum.Parse accepts the names ToString produced, including comma-separated flag
                // combinations. It throws on an unknown name.
                value = Enum.Parse(propertyType, serializedValue);
            }
            else
            {
                throw new NotSupportedException("Type '" + propertyType.FullName + "' is not supported");
            }

            return value;
        }
        /// <summary>
        /// Parses text such as {Left=1, Right=2, Top=3, Bottom=4} and returns null for null input.
        /// The pattern is unanchored, so it can match inside longer text. It has no sign, so a
        /// negative number makes the match fail and ArgumentException is thrown.
        /// </summary>
        static Margins DeserializeMargins(string input)
        {
	        if (input == null)
		        return null;
	        string pattern = @"{Left=(?<left>\d+)\s*,\s*Right=(?<right>\d+)\s*,\s*Top=(?<top>\d+)\s*,\s*Bottom=(?<bottom>\d+)}";
	        Regex regex = new Regex(pattern);
	        Match match = regex.Match(input);

	        if (match.Success)
	        {
		        int left = int.Parse(match.Groups["left"].Value);
		        int right = int.Parse(match.Groups["right"].Value);
		        int top = int.Parse(match.Groups["top"].Value);
		        int bottom = int.Parse(match.Groups["bottom"].Value);

		        return new Margins(left, right, top, bottom);
	        }
	        else
	        {
		        throw new ArgumentException("Input string is not in the correct format.");
	        }
        }
        /// <summary>
        /// Parses the {X=-5,Y=10,Width=200,Height=100} form that Rectangle.ToString produces. X and
        /// Y may be negative but Width and Height may not, and text that does not match throws
        /// ArgumentException.
        /// </summary>
        static Rectangle DeserializeRectangle(string input)
        {
	        string pattern = @"{X=(?<x>-?\d+)\s*,\s*Y=(?<y>-?\d+)\s*,\s*Width=(?<width>\d+)\s*,\s*Height=(?<height>\d+)}";
	        Regex regex = new Regex(pattern);
	        Match match = regex.Match(input);

	        if (match.Success)
	        {
		        int x = Parsers.ParseIntInvariant(match.Groups["x"].Value);
		        int y = Parsers.ParseIntInvariant(match.Groups["y"].Value);
		        int width = Parsers.ParseIntInvariant(match.Groups["width"].Value);
		        int height = Parsers.ParseIntInvariant(match.Groups["height"].Value);

		        return new Rectangle(x, y, width, height);
	        }
	        else
	        {
		        throw new ArgumentException("Input string is not in the correct format.");
	        }
        }

        /// <summary>
        /// Parses the {Width=200, Height=100} form of Size.ToString. The \s* around the comma
        /// accepts it with or without a space.
        /// </summary>
        static Size DeserializeSize(string input)
        {
	        string pattern = @"{Width=(?<width>\d+)\s*,\s*Height=(?<height>\d+)}";
	        Regex regex = new Regex(pattern);
	        Match match = regex.Match(input);

	        if (match.Success)
	        {
		        int width = Parsers.ParseIntInvariant(match.Groups["width"].Value);
		        int height = Parsers.ParseIntInvariant(match.Groups["height"].Value);

		        return new Size(width, height);
	        }
	        else
	        {
		        throw new ArgumentException("Input string is not in the correct format.");
	        }
        }
    }
}
