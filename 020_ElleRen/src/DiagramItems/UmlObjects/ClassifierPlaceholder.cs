using ElleRen.Exceptions;
using ElleRen.Logic;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents a placeholder for a classifier, used when importing XML models that references non-existing classifiers.
	/// </summary>
	public class ClassifierPlaceholder : IClassifier
	{
		// Private Members
		private string uid;
		private string name;

		// Accessors
		public string Uid
		{
			get { return uid; }
		}

		public string Name
		{
			get { return name; }
			// The setter ignores the value, so the name given to the constructor is always the one
			// returned.
			set {  }
		}

		private ClassifierPlaceholder()
		{
		}

		/// <summary>
		/// Both values are kept as given; no lookup or check is made against existing classifiers.
		/// </summary>
		public ClassifierPlaceholder(string uid, string name)
		{
			this.uid = uid;
			this.name = name;
		}
	}
}
