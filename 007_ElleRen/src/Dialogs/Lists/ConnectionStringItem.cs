/*
 * Wraps a ConnectionString as a list entry whose text, set once at construction, shows the name
 * and then the full string in parentheses.
 */
using ElleRen.Core.CustomLists;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Dialogs.Lists
{
	public class ConnectionStringItem : EnhancedListItem
	{
		public ConnectionString ConnectionString
		{
			get; set;
		}

		public ConnectionStringItem(ConnectionString connectionString)
		{
			ConnectionString = connectionString;
			Text = ConnectionString.Name + " (" + connectionString.FullString + ")";
		}
	}
}
