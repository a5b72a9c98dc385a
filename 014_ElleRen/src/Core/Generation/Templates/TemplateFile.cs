/*
 * Parses template text into an ordered list of parts: each <%==SIM:...==%> tag becomes a command
 * part holding its inner text, and all other matched text is merged into text parts. Loading from
 * a file reads its text through the application profile, then records the path.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElleRen.Core.Generation.Templates {
	public partial class TemplateFile {
		
		GarreTixPath filename;

		private List<ITemplatePart> parts = new List<ITemplatePart>();

		private TemplateFileSettings settings = new TemplateFileSettings();


		private List<string> stereotypes = new List<string>();


		public GarreTixPath Filename {
			get {
				return filename;
			}
			set {
				filename = value;
			}
		}
		public List<ITemplatePart> Parts {
			get {
				return parts;
			}

			private set {
				parts = value;
			}
		}

		public TemplateFileSettings Settings {
			get {
				return settings;
			}

			set {
				settings = value;
			}
		}

		public List<string> Stereotypes {
			get {
				return stereotypes;
			}

			set {
				stereotypes = value;
			}
		}

		public TemplateFile(TemplateFileSettings settings) {
			this.settings = settings;
		}

		public static TemplateFile LoadFromString(string template)
		{

			TemplateFile file = new TemplateFile(new TemplateFileSettings());
			file.Load(template);
			return file;
		}

		public static TemplateFile LoadFromFile(GarreTixPath filename) {
			TemplateFile file = LoadFromString(ApplicationProfile.Default.LoadTextFile(filename, true));
			file.filename = filename;
			return file;
		}
		private void Load(string text)
		{
			MatchCollection matches = TemplateTagRegex().Matches(text);
			foreach (Match match in matches)
			{
				if (true == match.Value.StartsWith("<%==SIM:"))
				{
					string commandText = match.Value;
					// Strips the 8-character "<%==SIM:" prefix and the 4-character "==%>" suffix,
					// so "<%==SIM:x==%>" (13 characters) gives "x".
					commandText = commandText.Substring(8, commandText.Length - 12);
					parts.Add(new CommandPart(commandText));
					continue;
				}
				else
				{
					if (parts.Count > 0)
					{
						// Extending the previous text part keeps the text between two commands as
						// a single part.
						if (parts.Last() is TextPart lastPart)
						{
							parts.RemoveAt(parts.Count - 1);
							parts.Add(new TextPart(lastPart.Text + match.Value));
							continue;
						}
					}
					parts.Add(new TextPart(match.Value));
				}
			}
		}

		/// <summary>
		/// A command tag is tried before a lone "&lt;", so a "&lt;" that does not start a tag
		/// becomes text.
		/// </summary>
		[GeneratedRegex("((<%==SIM:[^>]*==%>)|(<)|(\r\n)|(\n)|([^<]*))", RegexOptions.Multiline)]
		private static partial Regex TemplateTagRegex();
	}
}
