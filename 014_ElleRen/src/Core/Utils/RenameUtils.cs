/*
 * Rewrites a name by replacing its whitespace. In each scan, a run of whitespace only sets a flag,
 * and the separator is added at the next non-whitespace character.
 */
using System.Text;

namespace ElleRen.Core.Utils {
public static class RenameUtils
{
	public static string GetUnderscoredName(string name)
	{
		if (name == null) {
			return null;
		}

		var sb = new StringBuilder(name.Length);
		bool nextUnderscore = false;

		// A run of whitespace yields one underscore, a leading run also yields one, and a trailing
		// run yields none: " a  b " becomes "_a_b".
		foreach (char ch in name) {
			if (char.IsWhiteSpace(ch)) {
				nextUnderscore = true;
			} else {
				if (nextUnderscore) {
					sb.Append('_');
					nextUnderscore = false;
				}

				sb.Append(ch);
			}
		}

		return sb.ToString();
	}

	public static string GetCamelCaseName(string name)
	{
		if (name == null) {
			return null;
		}

		var sb = new StringBuilder(name.Length);
		bool nextCamelCaseChar = false;

		foreach (char ch in name) {
			if (char.IsWhiteSpace(ch)) {
				nextCamelCaseChar = true;
			} else if (nextCamelCaseChar) {
				sb.Append(char.ToUpper(ch));
				nextCamelCaseChar = false;
			} else {
				sb.Append(ch);
			}
		}

		return sb.ToString();
	}

	public static string GetNameWithoutSpaces(string name)
	{
		if (name == null) {
			return null;
		}

		// Removes only spaces and tabs, not every whitespace character the other methods detect.
		return name.Replace(" ", "").Replace("\t", "");
	}

	public static string GetHyphenName(string name)
	{
		if (name == null) {
			return null;
		}

		var sb = new StringBuilder(name.Length);
		bool nextHyphen = false;

		foreach (char ch in name) {
			if (char.IsWhiteSpace(ch)) {
				nextHyphen = true;
			} else {
				if (nextHyphen) {
					sb.Append('-');
					nextHyphen = false;
				}

				sb.Append(ch);
			}
		}

		return sb.ToString();
	}
}
}
