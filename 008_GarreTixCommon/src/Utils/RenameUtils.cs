using System.Text;

namespace GarreTix.Common.Utils
{
    ///	<summary>
    ///	Static class that can convert strings to different standards, camel case, underscored, etc.
    ///	</summary>
    public static class RenameUtils
    {
        ///	<summary>
        ///	Converts a name with spaces to one using underscores instead of spaces.
        ///	</summary>
        ///
        ///	<param name="name">	The name. </param>
        ///
        ///	<returns>	The underscored name. </returns>
        public static string GetUnderscoredName(string name)
        {
            if (name == null)
                return null;
            var sb = new StringBuilder(name.Length);
            // The flag marks a run of whitespace that is still pending; several spaces in a row
            // still give a single underscore.
            bool first = false;
            foreach (char c in name)
            {
                if (char.IsWhiteSpace(c))
                {
                    first = true;
                }
                else
                {
                    // The underscore is written only when the next non-space character arrives, so
                    // leading and trailing whitespace disappear. For example, " a  b " becomes
                    // "a_b".
                    if (first)
                    {
                        sb.Append('_');
                        first = false;
                    }

                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        ///	<summary>
        ///	Converts a name with spaces to one using camel case (ex. SomeName) instead of spaces.
        ///	</summary>
        ///
        ///	<param name="name">	The name. </param>
        ///
        ///	<returns>	The camel cased name. </returns>
        public static string GetCamelCaseName(string name)
        {
            if (name == null)
                return null;
            var sb = new StringBuilder(name.Length);
            // This is set after whitespace, so the next character is upper-cased. The first
            // character is left as it is, so "some name" gives "someName".
            bool first = false;
            foreach (char c in name)
            {
                if (char.IsWhiteSpace(c))
                {
                    first = true;
                }
                else if (first)
                {
                    sb.Append(char.ToUpper(c));
                    first = false;
                }
                else
                {
                    sb.Append(c);
                }
                
            }
            return sb.ToString();
        }

        ///	<summary>
        ///	Converts a name with whitespace to one with the whitespace removed.
        ///	</summary>
        ///
        ///	<param name="name">	The name. </param>
        ///
        ///	<returns>	The name without spaces. </returns>
        public static string GetNameWithoutSpaces(string name)
        {
            if (name == null)
                return null;
            // Only spaces and tabs are removed here; other whitespace such as newlines stays,
            // unlike the char.IsWhiteSpace test used by the other methods.
            return name.Replace(" ", "").Replace("\t", "");
        }

        ///	<summary>
        ///	Converts a name with spaces to one using dashes instead of spaces.
        ///	</summary>
        ///
        ///	<param name="name">	The name. </param>
        ///
        ///	<returns>	The hyphenated name. </returns>
        public static string GetHyphenName(string name)
        {
            if (name == null)
                return null;
            var sb = new StringBuilder(name.Length);
            // The flag holds one pending dash per run of whitespace, which is written before the
            // next visible character; leading and trailing whitespace are dropped.
            bool first = false;
            foreach (char c in name)
            {
                if (char.IsWhiteSpace(c))
                {
                    first = true; // Mark that we need to add a dash
                }
                else
                {
                    if (first)
                    {
                        sb.Append('-');
                        first = false;
                    }

                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        ///	<summary>
        ///	Get a safe version of the given string that can be used as an identifier.
        ///	</summary>
        ///
        ///	<param name="name">	The name. </param>
        ///
        ///	<returns>	The safe name. </returns>
        public static string GetSafeName(string name)
        {
            // A null name throws here, unlike the other methods, which return null.
            StringBuilder sb = new StringBuilder(name.Length);

            for (int t = 0; t < name.Length; t++)
            {
                // Every character that is not a letter, digit or underscore is dropped. For
                // example, "my-name 2" becomes "myname2".
                if (char.IsLetterOrDigit(name[t]) || name[t] == '_')
                {
                    sb.Append(name[t]);
                }
            }

            // A leading digit gets an underscore in front, so "3d" becomes "_3d". An input with no
            // kept characters gives an empty string.
            if (sb.Length > 0 && char.IsNumber(sb[0]))
            {
                sb.Insert(0, "_");
            }

            return sb.ToString();
        }


    }
}
