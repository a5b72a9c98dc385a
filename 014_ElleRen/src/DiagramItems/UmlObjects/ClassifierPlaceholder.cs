/*
 * Stands in for a classifier by holding only an id and a name. The Name setter discards any value,
 * so the name stays as it was constructed.
 */
namespace ElleRen.DiagramItems.UmlObjects
{
	public class ClassifierPlaceholder : ElleRen.Core.DiagramItems.IClassifier
	{
		#region IClassifier Members

		public string Uid
		{
			get
			{
				return uid;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
			}
		}
		#endregion

		private string uid;
    	private string name;

    	private ClassifierPlaceholder()
		{
		}

		public ClassifierPlaceholder( string uid, string name )
		{
			this.uid = uid;
			this.name = name;
		}
	}
}
