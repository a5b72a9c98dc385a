/*
 * Holds one auto-complete entry: display strings, search tags, an attached command, free-form
 * data, an image, a type string and a priority. Compare tests a search text against the entry and
 * scores the match from a maximum the caller gives.
 */
#region Usings

using System;
using System.Linq;
using ElleRen.Core.CommandProcessing;

#endregion

namespace GarreTix.Controls.AdvancedAutoComplete
{
    public class AutoCompleteItem
    {
        #region Properties

        public string Name { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }

        public string[] Tags { get; set; }

        public CommandDefinition Command { get; set; }

        public object Data { get; set; }

        public ElleRen.Svg.AnyImage Image { get; set; }

        public string Type { get; set; }

        public int Priority { get; set; }

        #endregion

        #region Constructors

        public AutoCompleteItem(string caption, string description)
        {
            Caption = caption;
            Description = description;
        }

        /// <summary>
        /// Passing tags inline fills Tags. The two-argument overload leaves it null, which Compare
        /// treats as having no tags.
        /// </summary>
        public AutoCompleteItem(string caption, string description, params string[] tags)
            : this(caption, description)
        {
            Tags = tags;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks Name, then Description, then Tags, ignoring case in the current culture, and the
        /// first field that contains text wins. With maxPriority 50 this gives 50, 45 or 40. The
        /// float product is truncated, so 7 gives 7, 6 or 5. An empty text matches any non-null
        /// Name, and a null text throws once a searched field is non-null.
        /// </summary>
        public bool Compare(string text, int maxPriority, out int priority)
        {
            if (Name != null && Name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                priority = maxPriority;
                return true;
            }
            else if (Description != null && Description.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                priority = (int)(maxPriority * 0.9f);
                return true;
            }
            else if (Tags != null && Tags.Any(x => x.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1))
            {
                priority = (int)(maxPriority * 0.8f);
                return true;
            }
            // Reached when nothing matched or every searched field is null. The out parameter
            // still has to be assigned.
            priority = 0;
            return false;
        }
        #endregion
    }
}
