namespace ElleRen.Diagrams.UmlDiagrams {
	public class UmlObjectDiagram : UmlDiagram {
		#region Overriden Members

		/// <summary>
		/// Fixed type key reported by every object diagram; editing this literal changes the key
		/// for all instances.
		/// </summary>
		public override string TypeName {
			get { return "uml-object"; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Constructs a new instance of the UmlObjectDiagram class.
		/// </summary>
		public UmlObjectDiagram(Projecting.Model model) : base(model) {
		}

		/// <summary>
		/// Constructs a new instance of the UmlObjectDiagram class.
		/// </summary>
		public UmlObjectDiagram(Projecting.Model model, string id) : base(model, id) {
		}

		#endregion
	}
}
